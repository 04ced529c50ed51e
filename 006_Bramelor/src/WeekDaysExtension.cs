/*
 * Converts a WeekDays flag set to and from text made of the culture's abbreviated day names,
 * ordered from the culture's first day of the week. Formatting lays the chosen days out in that
 * order and collapses runs of consecutive days: three or more become "first-last", and two are
 * joined by the culture's list separator. Parsing reads single days and dash ranges, then accepts
 * the input only if formatting the result gives the same text, ignoring case. The list overload
 * normalises separators, rejects repeated or overlapping items and returns the canonical text.
 * Small helpers map single-day flags to DayOfWeek and back.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Bramelor
{
    public static class WeekDaysExtension
    {
        #region Private Fields
        /// <summary>
        /// Joins the first and last caption of a run of three or more consecutive days; TryParse
        /// reads the same character as a range marker.
        /// </summary>
        private const string multiSeparator = "-";
        #endregion
        #region Public Methods
        /// <summary>
        /// Formats with the current culture; see the overload that takes a culture.
        /// </summary>
        public static string ToWeekDaysString(this WeekDays value)
        {
            return ToWeekDaysString(value, CultureInfo.CurrentCulture);
        }
        public static string ToWeekDaysString(this WeekDays value, CultureInfo curCulture)
        {
            string result = string.Empty;
            WeekDays[] arrWeekDays = ToWeekDaysArray(value, curCulture);
            string[] daysCaptions = DaysCaptions(curCulture);
            // DaysCaptions returns a new array, so overwriting entries with the "!!" marker leaves
            // the culture untouched; ParsePeriod later skips the marked entries.
            for (int i = 0; i < arrWeekDays.Length; i++) if (arrWeekDays[i] == WeekDays.None) daysCaptions[i] = "!!";
            foreach (string s in daysCaptions)
            {
                string sDC = s;
                result += sDC + "@";
            }
            result = Regex.Replace(result, "!!@*", curCulture.TextInfo.ListSeparator).Trim();

            string strPeriodResult = string.Empty;
            StringCollection sc = new StringCollection();
            // Each match is a stretch between separators; the next line skips empty matches and
            // lone "@" matches.
            foreach (Match m in Regex.Matches(result, "[^" + curCulture.TextInfo.ListSeparator + "]*"))
            {
                if ((m.Value.Trim().Length == 0) || ((m.Value.Trim().Length == 1) && (m.Value.Trim() == "@"))) continue;
                string str = string.Empty;
                str = m.Value.Trim();
                sc.Add(ParsePeriod(str, daysCaptions, curCulture.TextInfo.ListSeparator));
            }
            foreach (string s in sc)
            {
                string sDC = s;
                strPeriodResult += sDC + curCulture.TextInfo.ListSeparator;
            }


            // Removes the separator appended after the last period.
            return Regex.Replace(strPeriodResult, curCulture.TextInfo.ListSeparator + "$", string.Empty); ;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Finds the first unmarked caption that begins str and is followed by "@". From there it
        /// finds the first caption that ends str and is followed by "@". The index distance between
        /// the two picks the form. Example: "Mon@Tue@" gives from 0 and to 1, and returns "Mon" +
        /// groupSeparator + "Tue". If no start or no end caption is found, it returns an empty
        /// string.
        /// </summary>
        private static string ParsePeriod(string str, string[] daysCaptions, string groupSeparator)
        {
            string result = string.Empty;
            int from = -1, to = -1;
            for (int i = 0; i < daysCaptions.Length; i++)
            {
                if (daysCaptions[i] == "!!") continue;
                // The length check keeps Substring inside str, which must hold the caption plus
                // its "@".
                if ((str.Length <= daysCaptions[i].Length) || (!Regex.IsMatch(str.Substring(0, daysCaptions[i].Length + 1), "^" + daysCaptions[i] + "@"))) continue;
                from = i;
                for (int j = i; j < daysCaptions.Length; j++)
                {
                    if (Regex.IsMatch(str, daysCaptions[j] + "@$"))
                    {
                        to = j;
                        break;
                    }
                }
                break;
            }

            if ((from > -1) && (to > -1))
            {

                if (to - from == 0) result = daysCaptions[from];
                else
                    if (to - from == 1) result = daysCaptions[from] + groupSeparator + daysCaptions[to];
                    else
                        if (to - from > 1) result = daysCaptions[from] + multiSeparator + daysCaptions[to];
            }

            return result;
        }
        /// <summary>
        /// Parses with the current culture.
        /// </summary>
        public static bool TryParse(string input, out WeekDays output)
        {
            return TryParse(input, CultureInfo.CurrentCulture, out output);
        }
        /// <summary>
        /// Returns true only when the parsed flags format back to the input, compared ignoring
        /// case, so only the canonical form produced by ToWeekDaysString is accepted. Any
        /// exception, such as one from a null input, gives false and None. On a round-trip
        /// mismatch, output keeps the flags that were parsed.
        /// </summary>
        public static bool TryParse(string input, CultureInfo curCulture, out WeekDays output)
        {
            output = WeekDays.None;
            bool result = true;
            try
            {
                input = input.ToLower();
                // arrWeekDays holds every day in culture order, so index i maps caption i to its
                // flag.
                WeekDays[] arrWeekDays = ToWeekDaysArray(WeekDays.AllDays, curCulture);
                string[] daysCaptions = DaysCaptionsLower(curCulture);
                for (int i = 0; i < daysCaptions.Length; i++)
                {
                    if (daysCaptions[i] == string.Empty) continue;
                    // A caption counts only when it is bounded by whitespace, the start or end of
                    // the text, the list separator or a dash, and only if it occurs exactly once.
                    // A repeated day is not set, so the round-trip check below rejects the input.
                    MatchCollection matches = Regex.Matches(input, "(\\s|^|" + curCulture.TextInfo.ListSeparator + "|-)" + daysCaptions[i] + "(\\s|$|" + curCulture.TextInfo.ListSeparator + "|-)");
                    if (matches.Count == 1)
                    {
                        output |= arrWeekDays[i];
                        // A match ending in "-" starts a range: the text after the dash, up to the
                        // next separator, is compared with each later caption, and every day up to
                        // and including the matching one is set.
                        if (matches[0].Value.Substring(matches[0].Value.Length - 1, 1) == "-")
                        {
                            string s = input.Substring(matches[0].Index + matches[0].Value.Length, input.Length - (matches[0].Index + matches[0].Value.Length));
                            for (int j = i + 1; j < daysCaptions.Length; j++)
                            {
                                bool bl = false;
                                if (Regex.IsMatch(s, "^" + Regex.Escape(daysCaptions[j]) + "(\\s|$|" + curCulture.TextInfo.ListSeparator + ")")) bl = true;
                                // When no later caption matches, the loop runs to the end and sets
                                // every remaining day.
                                output |= arrWeekDays[j];
                                // Clearing the caption stops the outer loop from matching a day
                                // this range already covers.
                                daysCaptions[j] = string.Empty;
                                if (bl) break;
                            }
                        }
                    }
                }
            }
            catch
            {
                result = false;
                output = WeekDays.None;
            }

            if (result)
                if (ToWeekDaysString(output, curCulture).Trim().ToUpper() != input.ToUpper()) result = false;
            return result;
        }
        /// <summary>
        /// Accepts a list whose items are separated by \, /, ; or , with all spaces removed. It
        /// rejects repeated items and items that share a day, and on success returns the combined
        /// canonical text in strValue. Example, Monday-first culture: "Mon, Tue-Thu" splits into
        /// "Mon" and "Tue-Thu", which combine to Mon through Thu, and strValue becomes "Mon-Thu".
        /// </summary>
        public static bool TryParse(string input, CultureInfo curCulture, out WeekDays output, out string strValue, out string strError)
        {
            input = input.Replace(" ", string.Empty);
            input = input.Replace("\\", curCulture.TextInfo.ListSeparator);
            input = Regex.Replace(input, "[/;,]", curCulture.TextInfo.ListSeparator);
            string[] sArr = input.Split(new string[] { curCulture.TextInfo.ListSeparator }, StringSplitOptions.RemoveEmptyEntries);
            StringCollection scTemp = new StringCollection();
            scTemp.AddRange(sArr);
            StringCollection upperSC = new StringCollection();
            for (int i = 0; i < sArr.Length; i++) upperSC.Add(sArr[i].ToUpper());
            StringCollection sc = new StringCollection();
            bool isErrorInput = false;
            // Each outer pass moves the first remaining item to sc, followed by all of its repeats
            // ignoring case. i also advances once per repeat, so every item is counted once.
            // upperSC stays aligned with scTemp by index because both drop the same positions.
            int icount = scTemp.Count;
            for (int i = 0; i < icount; i++)
            {
                string temp = scTemp[0];
                sc.Add(temp);
                scTemp.RemoveAt(0);
                upperSC.RemoveAt(0);
                while (upperSC.Contains(temp.ToUpper()))
                {
                    int index = upperSC.IndexOf(temp.ToUpper());
                    sc.Add(scTemp[index]);
                    scTemp.RemoveAt(index);
                    upperSC.RemoveAt(index);
                    i++;
                    isErrorInput = true;
                }
            }
            strValue = string.Empty;
            output = WeekDays.None;
            strError = string.Empty;
            for (int i = 0; i < sc.Count; i++)
            {
                strValue += sc[i];
                if (i == sc.Count - 1) continue;
                strValue += curCulture.TextInfo.ListSeparator;
            }
            // When there are duplicates, strValue lists the items regrouped so that repeats sit
            // together.
            if (isErrorInput)
            {
                strError = "Field contains duplicate values.";
                return false;
            }

            foreach (string s in sc)
            {
                isErrorInput = !TryParse(s, curCulture, out WeekDays wd);
                if (isErrorInput)
                {
                    strError = "String was not recognized.";
                    break;
                }
                // Items must not share a day; a shared day is reported as an unrecognised string.
                if ((wd & output) != 0)
                {
                    strError = "String was not recognized.";
                    isErrorInput = true;
                    break;
                }
                output |= wd;
            }
            if (!isErrorInput) strValue = ToWeekDaysString(output, curCulture);
            return !isErrorInput;
        }
        /// <summary>
        /// Values outside the seven DayOfWeek members give None.
        /// </summary>
        public static WeekDays ToWeekDays(DayOfWeek value)
        {
            WeekDays result;
            switch (value)
            {
                case DayOfWeek.Friday:
                    result = WeekDays.Friday;
                    break;
                case DayOfWeek.Monday:
                    result = WeekDays.Monday;
                    break;
                case DayOfWeek.Saturday:
                    result = WeekDays.Saturday;
                    break;
                case DayOfWeek.Sunday:
                    result = WeekDays.Sunday;
                    break;
                case DayOfWeek.Thursday:
                    result = WeekDays.Thursday;
                    break;
                case DayOfWeek.Tuesday:
                    result = WeekDays.Tuesday;
                    break;
                case DayOfWeek.Wednesday:
                    result = WeekDays.Wednesday;
                    break;
                default:
                    result = WeekDays.None;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Succeeds only for a single-day flag. None or a combination returns false, with output
        /// set to the current culture's first day of the week.
        /// </summary>
        public static bool TryToDayOfWeek(WeekDays input, out DayOfWeek output)
        {
            bool result = false;
            output = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            switch (input)
            {
                case WeekDays.Monday:
                    output = DayOfWeek.Monday;
                    result = true;
                    break;
                case WeekDays.Tuesday:
                    output = DayOfWeek.Tuesday;
                    result = true;
                    break;
                case WeekDays.Wednesday:
                    output = DayOfWeek.Wednesday;
                    result = true;
                    break;
                case WeekDays.Thursday:
                    output = DayOfWeek.Thursday;
                    result = true;
                    break;
                case WeekDays.Friday:
                    output = DayOfWeek.Friday;
                    result = true;
                    break;
                case WeekDays.Saturday:
                    output = DayOfWeek.Saturday;
                    result = true;
                    break;
                case WeekDays.Sunday:
                    output = DayOfWeek.Sunday;
                    result = true;
                    break;
            }
            return result;
        }
        public static WeekDays[] ToWeekDaysArray(this WeekDays value)
        {
            return ToWeekDaysArray(value, CultureInfo.CurrentCulture);
        }
        /// <summary>
        /// Walks the seven days with NextDay, starting from the culture's first day, and places the
        /// k-th day at index k if value contains it. Slots for absent days keep the enum's default
        /// value. The walk ends when it wraps back to the start day.
        /// </summary>
        public static WeekDays[] ToWeekDaysArray(this WeekDays value, CultureInfo curCulture)
        {
            WeekDays[] result = new WeekDays[7];

            WeekDays startDayOfWeek = ToWeekDays(curCulture.DateTimeFormat.FirstDayOfWeek);

            WeekDays tempWD = startDayOfWeek;
            int tempInt = 0;
            do
            {
                WeekDays intbool = tempWD & value;
                if (tempWD == intbool) result[tempInt] = tempWD;
                tempWD = NextDay(tempWD);
                tempInt++;
            } while (tempWD != startDayOfWeek);

            return result;
        }
        public static string[] DaysCaptions()
        {
            return DaysCaptions(CultureInfo.CurrentCulture);
        }
        /// <summary>
        /// AbbreviatedDayNames is indexed by DayOfWeek, Sunday first, so the result is rotated to
        /// start at the culture's first day. Example, FirstDayOfWeek Monday (1): indexes 0 to 5 get
        /// Mon to Sat from source indexes 1 to 6, and index 6 gets Sun from source 0. Every call
        /// returns a new array, so callers may change it.
        /// </summary>
        public static string[] DaysCaptions(CultureInfo curCulture)
        {
            string[] result = curCulture.DateTimeFormat.AbbreviatedDayNames;
            string[] result1 = new string[7];
            int firstDay = (int)curCulture.DateTimeFormat.FirstDayOfWeek;
            for (int i = firstDay; i < 7; i++) result1[i - firstDay] = result[i];
            // The days before firstDay fill the tail in weekday order.
            for (int i = 0; i < firstDay; i++) result1[7 - firstDay + i] = result[i];
            return result1;
        }
        private static string[] DaysCaptionsLower()
        {
            return DaysCaptionsLower(CultureInfo.CurrentCulture);
        }
        /// <summary>
        /// Lower-case captions for TryParse, which lowers its input before matching.
        /// </summary>
        private static string[] DaysCaptionsLower(CultureInfo curCulture)
        {
            string[] result = DaysCaptions(curCulture);
            for (int i = 0; i < result.Length; i++) result[i] = result[i].ToLower();
            return result;
        }
        /// <summary>
        /// Returns the flag one bit higher, with Sunday wrapping to Monday; any value other than a
        /// single day is returned unchanged.
        /// </summary>
        private static WeekDays NextDay(WeekDays value)
        {
            WeekDays result;
            if (value == WeekDays.Monday || value == WeekDays.Tuesday || value == WeekDays.Wednesday ||
                value == WeekDays.Thursday || value == WeekDays.Friday || value == WeekDays.Saturday ||
                value == WeekDays.Sunday)
            {
                if (value == WeekDays.Sunday) result = WeekDays.Monday;
                else result = (WeekDays)((int)value << 1);
            }
            else result = value;
            return result;
        }
        #endregion

    }

}
