using System;
using System.ComponentModel;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// Edits the hours of a day as a DayTimeCell, written as ranges such as "08-12, 14-18:30" in
    /// the culture's separators. The drop button opens the hour bar.
    /// </summary>
    public class HoursBehavior : BehaviorBase
    {
        public HoursBehavior()
            : base(typeof(DayTimeCell))
        {
            ShowDropButton = true;
        }

        public override string DefaultStringForValue(object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            return ((DayTimeCell)value).ToString(null, new CDayTimeFormatProvider(CurrentCulture));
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

        /// <summary>
        /// Empty text clears the value; other text is parsed, and an error is shown when it does
        /// not parse.
        /// </summary>
        public override void OnValidating(ComboEdit comboEdit, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(comboEdit.Text.Trim()))
            {
                comboEdit.SetValue(null, true);
                return;
            }
            DayTimeCell cell;
            string text, error;
            if (DayTimeCell.TryParse(comboEdit.Text, CurrentCulture, out cell, out text, out error))
                comboEdit.SetValue(cell, true);
            else
                comboEdit.SetErrorString(error);
        }

        public override void OnValidated(ComboEdit comboEdit, EventArgs e)
        {
        }

        protected internal override void OnClickDropDown(ComboEdit comboEdit)
        {
            comboEdit.ShowDropControl<HoursBarPopupControl>(false, true, CurrentCulture);
        }

        protected override void OnBehaviorChanged(ComboEdit sender, PropertyChangedEventArgs e)
        {
        }
    }
}
