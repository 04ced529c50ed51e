using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// Edits a set of week days, written as runs such as "Mon-Fri,Sun" in the culture's day names
    /// and list separator. The drop button opens a week bar whose days are clicked or dragged.
    /// </summary>
    public class WeekDaysBehavior : BehaviorBase
    {
        public WeekDaysBehavior()
            : base(typeof(WeekDays))
        {
            ShowDropButton = true;
        }

        public override string DefaultStringForValue(object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            return ((WeekDays)value).ToWeekDaysString(CurrentCulture);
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
            WeekDays days;
            string text, error;
            if (WeekDaysExtension.TryParse(comboEdit.Text, CurrentCulture, out days, out text, out error))
                comboEdit.SetValue(days, true);
            else
                comboEdit.SetErrorString(error);
        }

        public override void OnValidated(ComboEdit comboEdit, EventArgs e)
        {
        }

        protected internal override void OnClickDropDown(ComboEdit comboEdit)
        {
            comboEdit.ShowDropControl<WeekBarPopupControl>(false, true, CurrentCulture);
        }

        protected override void OnBehaviorChanged(ComboEdit sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Drop-down holding a week bar. Each change is written to the editor at once and kept
        /// when the bar closes; Escape goes back to the days held before.
        /// </summary>
        private class WeekBarPopupControl : PopupControlBase
        {
            private readonly WeekBar _weekBar = new WeekBar();
            private CultureInfo _culture;

            public WeekBarPopupControl()
            {
                _weekBar.Location = new Point(0, 0);
                _weekBar.ValueChanged += WeekBar_ValueChanged;
                Controls.Add(_weekBar);
            }

            protected internal override void Initialize(ComboEdit comboEdit, params object[] @params)
            {
                base.Initialize(comboEdit, @params);
                _culture = @params[0] as CultureInfo;
                _weekBar.CurrentCulture = _culture;
                object value;
                base.Value = comboEdit.TryGetValue(out value) && value != null ? (WeekDays)value : WeekDays.None;
                _weekBar.Value = (WeekDays)base.Value;
                DialogResult = DialogResult.OK;
                Size = new Size(_weekBar.Width + 2, _weekBar.Height + 2);
            }

            protected override bool ProcessDialogKey(Keys keyData)
            {
                switch (keyData)
                {
                    case Keys.Return:
                        ParentComboEdit.HideDropControl();
                        return true;
                    case Keys.Escape:
                        DialogResult = DialogResult.Cancel;
                        break;
                }
                return base.ProcessDialogKey(keyData);
            }

            private void WeekBar_ValueChanged(object sender, EventArgs e)
            {
                Value = _weekBar.Value;
                ParentComboEdit.SetText(_weekBar.Value.ToWeekDaysString(_culture), false);
            }
        }
    }
}
