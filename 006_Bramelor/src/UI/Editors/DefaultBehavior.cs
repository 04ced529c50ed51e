/*
 * A fallback combo-editor behavior for values of type object: only the text-changing hook has a
 * body, and it copies each text edit straight into the editor's Value, so the value stays the raw
 * typed string. Every other hook is empty, so no parsing, formatting or validation takes place.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Bramelor.UI.Editors
{
    [ToolboxItem(false)]
    public class DefaultBehavior : BehaviorBase 
    {
        #region Constructors 
        public DefaultBehavior() : base(typeof(object)) { }
        #endregion Constructors 

        #region BehaviorBase Members 

        protected override void OnBehaviorChanged(ComboEdit sender, PropertyChangedEventArgs e) { }

        public override void OnTextChanging(ComboEdit comboEdit, TextChangingEventArgs e)
        {
            // Uses the incoming text rather than the current text, so Value follows the edit as it
            // is made; typing "ab" sets Value to the string "ab" with no conversion.
            comboEdit.Value = e.NewText; 
        }

        public override void OnTextChanged(ComboEdit comboEdit, EventArgs e) { }
        
        public override void OnValueChanging(ComboEdit comboEdit, ValueChangingEventArgs e) { }

        public override void OnValueChanged(ComboEdit comboEdit, EventArgs e) { }

        public override void OnValidating(ComboEdit comboEdit, CancelEventArgs e) { }

        public override void OnValidated(ComboEdit comboEdit, EventArgs e) { }
        #endregion BehaviorBase Members

        #region Unused
        /// <summary>
        /// Left empty, so a dropdown click does nothing under this behavior.
        /// </summary>
        protected internal override void OnClickDropDown(ComboEdit comboedit) { }
        #endregion Unused
    }
}
