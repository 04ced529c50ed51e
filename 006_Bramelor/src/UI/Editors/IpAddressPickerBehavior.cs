/*
 * A ComboEdit behavior for values of type IpAddresses. It ignores typed characters other than
 * digits, spaces, slashes and dots, and formats values with ToString(false). On validation it
 * strips spaces and parses the text, then either stores the parsed value or shows the parser's
 * error message. The text, value, drop-down and behavior-change hooks are all left empty, so
 * validation is the only point where text becomes a value.
 */
using System;
using System.ComponentModel;

namespace Bramelor.UI.Editors
{
    public class IpAddressPickerBehavior : BehaviorBase
    {
        public IpAddressPickerBehavior()
            : base(typeof(IpAddresses))
        {
            SetIgnoreCharPattern();
            MaxLength = 21;
        }

        /// <summary>
        /// Casts without a check, so a value of any other type throws InvalidCastException.
        /// </summary>
        public override string DefaultStringForValue(object value)
        {
            IpAddresses ipAddresses = (IpAddresses)value;
            return ipAddresses.ToString(false);
        }


        public override void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs e)
        {

        }

        public override void OnTextChanged(ComboEdit comboEdit, EventArgs e)
        {

        }

        public override void OnValueChanging(ComboEdit comboEdit, ValueChangingEventArgs e)
        {

        }

        public override void OnValueChanged(ComboEdit comboEdit, EventArgs e)
        {

        }

        public override void OnValidating(ComboEdit comboEdit, CancelEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("1");
            // Spaces are removed before the emptiness check, so text made only of spaces counts as
            // empty and leaves both the value and the error untouched.
            string tx = comboEdit.Text.Replace(" ", "");
            if (!String.IsNullOrEmpty(tx))
            {
                IpAddresses address = null;
                string error = null;
                // On success the parsed value is stored through SetValue(address, true). On
                // failure the message produced by TryParse is shown and the previous value is
                // kept.
                if (IpAddresses.TryParse(tx, out address, out error))
                {
                    comboEdit.SetValue(address, true);
                }
                else
                {
                    comboEdit.SetErrorString(error);
                }
            }
        }

        public override void OnValidated(ComboEdit comboEdit, EventArgs e)
        {
        }
        private void SetIgnoreCharPattern()
        {
           string _excludePattern = string.Empty;
           // The character class [^ 0-9/.] matches every character except space, digits, '/' and
           // '.', which is the set of characters the editor ignores.
           _excludePattern = @"[^ 0-9/." + @"]";
           if (IgnoreCharPattern != _excludePattern) IgnoreCharPattern = _excludePattern; // change only if it vont be equal 
        }
        protected internal override void OnClickDropDown(ComboEdit comboedit)
        {

        }
        protected override void OnBehaviorChanged(ComboEdit sender, PropertyChangedEventArgs e)
        {

        }
    }
}
