using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// Drop-down calendar of a DateTimeBehavior. Picking a day takes that date, keeping the time
    /// of day the editor held, and closes the calendar; the week starts on the culture's first
    /// day.
    /// </summary>
    [ToolboxItem(false)]
    public class CalendarPopupControl : PopupControlBase
    {
        private readonly MonthCalendar _calendar;

        public CalendarPopupControl()
        {
            _calendar = new MonthCalendar
            {
                Location = new Point(0, 0),
                MaxSelectionCount = 1,
            };
            _calendar.DateSelected += Calendar_DateSelected;
            Controls.Add(_calendar);
        }

        public override object Value
        {
            get { return base.Value; }
            set
            {
                base.Value = value;
                if (value is DateTime)
                    _calendar.SetDate((DateTime)value);
            }
        }

        protected internal override void Initialize(ComboEdit comboEdit, params object[] @params)
        {
            base.Initialize(comboEdit, @params);
            CultureInfo culture = @params.Length > 0 ? @params[0] as CultureInfo : null;
            if (culture != null)
                _calendar.FirstDayOfWeek = (Day)(((int)culture.DateTimeFormat.FirstDayOfWeek + 6) % 7);
            object value;
            if (comboEdit.TryGetValue(out value) && value is DateTime)
                Value = value;
            // The calendar has its final size once the pop-up is scaled to its font.
            Size = new Size(_calendar.Width + Width - ClientSize.Width, _calendar.Height + Height - ClientSize.Height);
        }

        private void Calendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            TimeSpan time = base.Value is DateTime ? ((DateTime)base.Value).TimeOfDay : TimeSpan.Zero;
            base.Value = e.Start.Date + time;
            DialogResult = DialogResult.OK;
            ParentComboEdit.HideDropControl();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                ParentComboEdit.HideDropControl();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
