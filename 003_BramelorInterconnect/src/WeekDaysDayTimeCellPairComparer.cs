/*
 * Orders weekday/time-cell pairs by their weekdays, compared position by position in the culture's
 * day array, and then, for equal weekdays, by time-cell bits from bit 0 upward.
 */
#region Using Directives
using System.Collections.Generic;
using System.Globalization;
#endregion

namespace Bramelor.Interconnect
{
    public class WeekDaysDayTimeCellPairComparer : IComparer<WeekDaysDayTimeCellPair>
    {
        private CultureInfo _culture = null;

        public CultureInfo Culture
        {
            get
            {
                if (_culture == null)
                    return CultureInfo.CurrentCulture;
                else
                    return _culture;
            }

            set
            {
                _culture = value;
            }
        }

        private int CompareWeekDays(WeekDays x, WeekDays y)
        {
            if (x == y) return 0;

            WeekDays[] w1 = x.ToWeekDaysArray(Culture);
            WeekDays[] w2 = y.ToWeekDaysArray(Culture);

            for (int i = 0; i < w1.Length; i++)
            {
                if (w1[i] == w2[i]) continue;
                // The first differing position decides, and the larger enum value there sorts
                // first.
                return (int)w1[i] > (int)w2[i] ? -1 : 1;
            }

            return 0;
        }

        public int Compare(WeekDaysDayTimeCellPair x, WeekDaysDayTimeCellPair y)
        {
            int weekDaysOrder = CompareWeekDays(x.WeekDays, y.WeekDays);
            if (weekDaysOrder != 0) return weekDaysOrder;

            ulong data1 = (ulong)x.DayTimeCell.ToInt64();
            ulong data2 = (ulong)y.DayTimeCell.ToInt64();
            if (data1 == data2) return 0;

            // The lowest differing bit decides and the pair that has it set comes first, e.g. a
            // cell whose first slot is bit 16 precedes one starting at bit 18; cells differing
            // only above bit 47 compare equal.
            for (int i = 0; i < 48; i++)
            {
                if (data1.GetBit(i) == data2.GetBit(i)) continue;
                return data1.GetBit(i) ? -1 : 1;
            }

            return 0;
        }
    }
}
