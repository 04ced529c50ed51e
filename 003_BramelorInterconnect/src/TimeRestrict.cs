/*
 * Checks how a list of weekday/time-cell pairs covers the week: ValidateCoverageWeek builds a 7 by
 * 48 matrix counting how many pairs set each day position's slot, then three queries turn counts
 * that pass a predicate back into pairs, merging days with matching masks. The matrix must exist
 * before a query reads it.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
#endregion

namespace Bramelor.Interconnect
{
    public class TimeRestrict
    {
        private CultureInfo _culture = null;

        private List<WeekDaysDayTimeCellPair> _list = new List<WeekDaysDayTimeCellPair>();
        public List<WeekDaysDayTimeCellPair> List
        {
            get
            {
                return _list;
            }
        }

        /// <summary>
        /// Null until MakeCoverageWeekMatrix runs, and rebuilt from the current list on each
        /// validation.
        /// </summary>
        private int[,] _matrix = null;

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

        private void MakeCoverageWeekMatrix()
        {
            int[,] matrix = new int[7, 48];

            foreach (WeekDaysDayTimeCellPair pair in _list)
            {
                if (pair.WeekDays == WeekDays.None)
                    continue;
                // Read by position: the index is the matrix row and a None entry means that
                // position isn't in the pair, so the array may hold at most 7 entries.
                WeekDays[] days = pair.WeekDays.ToWeekDaysArray(Culture);
                for (int weekIndex = 0; weekIndex < days.Length; weekIndex++)
                {
                    if (days[weekIndex] == WeekDays.None)
                        continue;
                    ulong dayTimeData = (ulong)pair.DayTimeCell.ToInt64();
                    if (dayTimeData == 0)
                        continue;
                    for (int dayTimeIndex = 0; dayTimeIndex < 48; dayTimeIndex++)
                    {
                        if (!dayTimeData.GetBit(dayTimeIndex))
                            continue;

                        // Counts, not flags: two pairs covering the same day and slot leave 2,
                        // which the intersect query reports.
                        matrix[weekIndex, dayTimeIndex]++;
                    }
                }
            }

            _matrix = matrix;
        }

        /// <summary>
        /// Bit j of a day's mask is set when the predicate accepts its count, matching
        /// DayTimeCell's layout; days with identical nonzero masks then merge into one pair whose
        /// WeekDays ORs them, and empty days are dropped, e.g. two days with only bits 16 to 19
        /// give one pair.
        /// </summary>
        private IEnumerable<WeekDaysDayTimeCellPair> QueryToCoverageWeekMatrix(Func<int, bool> predicate)
        {
            WeekDays[] days = WeekDays.All.ToWeekDaysArray(Culture);
            WeekDaysDayTimeCellPair[] coveraged = new WeekDaysDayTimeCellPair[days.Length];
            for (int i = 0; i < coveraged.Length; i++) coveraged[i] = new WeekDaysDayTimeCellPair(days[i]);

            for (int i = 0; i < 7; i++)
            {
                ulong data = 0;

                ulong bit = (ulong)1;
                for (int j = 0; j < 48; j++)
                {
                    // Doubling from 1 keeps bit equal to 1 << j.
                    if (j != 0) bit *= 2;

                    if (predicate(_matrix[i, j]))
                    {
                        data |= bit;
                    }

                }
                coveraged[i].DayTimeCell = DayTimeCell.FromInt64((long)data);
            }

            List<WeekDaysDayTimeCellPair> result = new List<WeekDaysDayTimeCellPair>();

            foreach (DayTimeCell dtc in coveraged.Select(x => x.DayTimeCell).Where(x => x.ToInt64() != 0).Distinct())
            {
                IEnumerable<WeekDays> wds = coveraged.Where(x => x.DayTimeCell.ToInt64() == dtc.ToInt64()).Select(x => x.WeekDays);
                WeekDays wdSum = WeekDays.None;
                foreach (WeekDays wd in wds) wdSum |= wd;

                result.Add(new WeekDaysDayTimeCellPair(wdSum) { DayTimeCell = dtc });
            }
            return result;
        }

        /// <summary>
        /// Returns true and a null error in every case; only the three lists report gaps and
        /// overlaps.
        /// </summary>
        public bool ValidateCoverageWeek(out IEnumerable<WeekDaysDayTimeCellPair> notCovered, out IEnumerable<WeekDaysDayTimeCellPair> intersect, out IEnumerable<WeekDaysDayTimeCellPair> successed, out string error)
        {
            MakeCoverageWeekMatrix();

            notCovered = this.QueryToCoverageWeekMatrix(delegate(int x) { return x == 0; });
            intersect = this.QueryToCoverageWeekMatrix(delegate(int x) { return x > 1; });
            successed = this.QueryToCoverageWeekMatrix(delegate(int x) { return x > 0; });

            error = null;
            return true;
        }
    }
}
