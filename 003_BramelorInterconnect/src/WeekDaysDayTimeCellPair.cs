#region Using Directives
using System;
using System.Globalization;
#endregion

namespace Bramelor.Interconnect
{
    /// <summary>
    /// Weekday flags with a half-hour cell mask; the weekdays are fixed at construction, while the
    /// cell can change.
    /// </summary>
    public class WeekDaysDayTimeCellPair : IFormattable
    {
        private readonly WeekDays _weekDays = WeekDays.None;
        /// <summary>
        /// Empty until assigned.
        /// </summary>
        private DayTimeCell _dayTimeCell = DayTimeCell.Empty;

        public WeekDaysDayTimeCellPair(WeekDays weekDays)
        {
            _weekDays = weekDays;
        }

        public WeekDays WeekDays
        {
            get
            {
                return _weekDays;
            }
        }

        public DayTimeCell DayTimeCell
        {
            get
            {
                return _dayTimeCell;
            }

            set
            {
                _dayTimeCell = value;
            }
        }

        public override string ToString()
        {
            return ToString(null, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// A null or empty format becomes "{0}", which inserts the whole text.
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (string.IsNullOrEmpty(format))
                format = "{0}";

            ICustomFormatter formatter = formatProvider.GetFormat(typeof(ICustomFormatter)) as ICustomFormatter;

            // A provider whose custom formatter writes this type gets this object passed to
            // String.Format, so the formatter decides the text. A formatter that returns null
            // for it would make String.Format call back in here, so such a provider falls through.
            if (formatter != null && formatter.Format(null, this, formatProvider) != null)
            {
                return String.Format(formatProvider, format, this);
            }
            else if (formatProvider is CultureInfo)
            {
                // The culture is passed to the weekday text, and the time text is built with a
                // CDayTimeFormatProvider for that culture.
                return String.Format(format, _weekDays.ToWeekDaysString(formatProvider as CultureInfo) + ", " +
                    _dayTimeCell.ToString(null, new CDayTimeFormatProvider(formatProvider as CultureInfo)));
            }
            else
            {
                return _weekDays.ToWeekDaysString() + ", " + _dayTimeCell;
            }
        }
    }
}
