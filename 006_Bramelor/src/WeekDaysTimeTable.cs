/*
 * Holds a weekly rate schedule as a 336-character string: 48 half-hour slots for each of seven
 * days, where each character names the rate in force. Each rate has a digit form and a letter
 * form, and the letter marks the rate as blocked; a rate may appear in only one form at a time.
 * Each constructor and each setter of the string goes through OnValueChanged, which verifies the
 * data and throws before raising ValueChanged. Formatting turns each rate's slots into day ranges
 * with time ranges, labelled by rate name, and parsing reads that text back or accepts a raw
 * 336-character string. Days are captioned and separated using CurrentCulture, in the order
 * WeekDaysExtension.DaysCaptions gives.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Bramelor
{
    public class WeekDaysTimeTable
    {
        /// <summary>
        /// A newly constructed CultureInfo is writable, so its list, date and number-group
        /// separators can be replaced here.
        /// </summary>
        static WeekDaysTimeTable()
        {
            _recommendCulture = new CultureInfo("en-gb");
            _recommendCulture.TextInfo.ListSeparator = ";";
            _recommendCulture.DateTimeFormat.DateSeparator = ".";
            _recommendCulture.NumberFormat.NumberGroupSeparator = " ";
        }

        private string _weekDaysTimeTableString;
        private string[] _rateNames;
        /// <summary>
        /// Maps each rate's letter (blocked form) to its digit (normal form). An entry's position
        /// in enumeration is its rate number, and it is paired with _rateNames at the same index.
        /// </summary>
        private Dictionary<char, char> _symbolDictionary = new Dictionary<char, char>();
        /// <summary>
        /// Starts with every slot at rate 0 and six default names; verification requires _rateNames
        /// to hold one non-empty name per dictionary entry.
        /// </summary>
        public WeekDaysTimeTable()
        {
            _symbolDictionary.Add('X', '0');//Not covered
            _symbolDictionary.Add('A', '1');//Peak
            _symbolDictionary.Add('B', '2');//OFF-Peak
            _symbolDictionary.Add('C', '3');//Special1
            _symbolDictionary.Add('D', '4');//Special2
            _symbolDictionary.Add('E', '5');//Special3

            _weekDaysTimeTableString = new string('0', 336);
            _rateNames = new string[] { "Non-covered", "Peak", "Off-Peak", "Special1", "Special2", "Special3" };
            _currentCulture = Thread.CurrentThread.CurrentCulture;
            OnValueChanged();
        }
        /// <summary>
        /// Chains to the default constructor, then replaces the string and verifies again, so an
        /// invalid string makes the constructor throw.
        /// </summary>
        public WeekDaysTimeTable(string weekDaysTimeTableString) : this()
        {
            _weekDaysTimeTableString = weekDaysTimeTableString;
            OnValueChanged();
        }
        public WeekDaysTimeTable(string[] rateNames) : this()
        {
            _rateNames = rateNames;
            OnValueChanged();
        }
        public WeekDaysTimeTable(string weekDaysTimeTableString, string[] rateNames) : this()
        {
            _weekDaysTimeTableString = weekDaysTimeTableString;
            _rateNames = rateNames;
            OnValueChanged();
        }
        #region Public Properties and Events
        /// <summary>
        /// Raw string including blocked letters. If verification fails, the previous string is
        /// restored before the exception is rethrown.
        /// </summary>
        public string WeekDaysTimeTableFullString
        {
            get { return _weekDaysTimeTableString; }
            set
            {
                string oldStringValue = _weekDaysTimeTableString;
                _weekDaysTimeTableString = value;
                try
                {
                    OnValueChanged();
                }
                catch
                {
                    _weekDaysTimeTableString = oldStringValue;
                    throw;
                }
            }
        }
        /// <summary>
        /// The getter shows every rate in digit form. The setter keeps blocked state: for each rate
        /// currently present as a letter, it turns that rate's digits in the new value into the
        /// letter, then assigns through WeekDaysTimeTableFullString.
        /// </summary>
        public string WeekDaysTimeTableShortString
        {
            get
            {
                string s = _weekDaysTimeTableString;
                foreach (var item in _symbolDictionary) s = s.Replace(item.Key, item.Value);
                return s;
            }
            set
            {
                string s = value;
                foreach (var item in _symbolDictionary)
                    if (_weekDaysTimeTableString.Contains(item.Key)) s = s.Replace(item.Value, item.Key);
                WeekDaysTimeTableFullString = s;
            }
        }
        public string[] RateNames
        {
            get { return _rateNames; }
        }
        public event EventHandler ValueChanged;
        /// <summary>
        /// Verification runs first, so subscribers only ever see a valid state.
        /// </summary>
        protected void OnValueChanged()
        {
            VerifyWeekDaysTimeTableString();
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Rotates the string by hoursCont characters, each one a half-hour slot, wrapping across
        /// the end of the week. A positive value moves content later: for 2, the last two
        /// characters move to the front. A negative value moves the first characters to the end.
        /// Zero leaves the string unchanged and raises no event. Values beyond ±336 throw
        /// InvalidTimeZoneException.
        /// </summary>
        public void MoveTimeZone(int hoursCont)
        {
            if (hoursCont < -336 || hoursCont > 336) throw new InvalidTimeZoneException();
            hoursCont = -hoursCont;
            if (hoursCont > 0)
            {
                _weekDaysTimeTableString = _weekDaysTimeTableString.Substring(hoursCont, _weekDaysTimeTableString.Length - hoursCont) +
                                     _weekDaysTimeTableString.Substring(0, hoursCont);
                OnValueChanged();
            }
            if (hoursCont < 0)
            {
                hoursCont = -hoursCont;
                _weekDaysTimeTableString = _weekDaysTimeTableString.Substring(_weekDaysTimeTableString.Length - hoursCont, hoursCont) +
                     _weekDaysTimeTableString.Substring(0, _weekDaysTimeTableString.Length - hoursCont);
                OnValueChanged();
            }
        }

        /// <summary>
        /// True when the rate's letter form occurs, that is, when the rate is blocked.
        /// </summary>
        public bool GetBlockedValue(int rateNumber)
        {
            if (rateNumber < 0 || rateNumber > _symbolDictionary.Count) throw new ArgumentException();

            return _weekDaysTimeTableString.Contains(_symbolDictionary.ToArray()[rateNumber].Key);
        }
        /// <summary>
        /// Switches a rate between its digit and letter forms; it neither verifies the string nor
        /// raises ValueChanged.
        /// </summary>
        public void SetBlockedValue(int rateNumber, bool blockValue)
        {
            KeyValuePair<char, char> kvp = _symbolDictionary.ToArray()[rateNumber];
            if (blockValue) _weekDaysTimeTableString = _weekDaysTimeTableString.Replace(kvp.Value, kvp.Key);
            else _weekDaysTimeTableString = _weekDaysTimeTableString.Replace(kvp.Key, kvp.Value);
        }
        /// <summary>
        /// Lists rates from 1 onward, one per line as "name: schedule", skipping rate 0 and rates
        /// with no slots; the final newline is trimmed.
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;
            for (int i = 1; i < _symbolDictionary.Count; i++)
            {
                string s = ToString(i);
                if (!string.IsNullOrEmpty(s))
                {
                    if (_rateNames[i].Length > 0)
                    {
                        result += _rateNames[i] + ": " + s + Environment.NewLine;
                    }
                    else result += s + Environment.NewLine;
                }
            }
            return result.Trim();
        }
        /// <summary>
        /// Groups consecutive days with identical slot patterns into one entry, "first-last times",
        /// or "day times" for a single day; entries are separated by the culture's list separator.
        /// Example, Monday-first culture: Mon to Fri 9:00-17:00 and Sat 10:00-14:00 give "Mon-Fri
        /// 9-17" and then "Sat 10-14".
        /// </summary>
        public string ToString(int rateNumber)
        {
            string result = string.Empty;
            string strTmb = GetWeekDaysTimeTableString(rateNumber);

            List<string> dayHourString = new List<string>();
            // dayHourString[d] is the 48-slot mask for day d, with '1' where the rate applies in
            // either form.
            for (int i = 0; i < 7; i++) dayHourString.Add(strTmb.Substring(i * 48, 48));

            List<string> daysCaptions = new List<string>(WeekDaysExtension.DaysCaptions(CurrentCulture));
            List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
            string tmp = string.Empty;
            int begin = -1;
            int last = -1;
            // list collects (first day, day count) pairs. While begin is -1, the inner scan skips
            // days without the rate; after that, each step compares day i with day i-1 and extends
            // the group while they match.
            for (int i = 0; i < 7; i++)
            {
                if (begin == -1)
                {
                    while (i < 7)
                    {
                        if (dayHourString[i].Contains('1'))
                        {
                            begin = i;
                            break;
                        }
                        i++;
                    }
                    if (i != 6) continue;
                }
                if (last == -1)
                {
                    // At a mismatch, last counts days begin to i-1, and i is stepped back so day i
                    // can start the next group. At index 6, a match extends the group to include
                    // that day.
                    if (dayHourString[i] == dayHourString[i - 1] && i != 6) continue;
                    last = i - begin;
                    if (dayHourString[i] == dayHourString[i - 1]) last = i - begin + 1;
                    if (i != 6) i--;
                }
                if (last != 0) list.Add(new KeyValuePair<int, int>(begin, last));
                begin = -1;
                last = -1;
                // The loop never revisits index 6, so when it differs from index 5 and carries the
                // rate, it is added here as a group of its own.
                if ((i == 6) && (dayHourString[i] != dayHourString[i - 1]) && dayHourString[i].Contains('1')) list.Add(new KeyValuePair<int, int>(6, 1));
            }
            for (int i = 0; i < list.Count; i++)
            {
                result += daysCaptions[list[i].Key];
                if (list[i].Value > 1) result += "-" + daysCaptions[list[i].Key + list[i].Value - 1];
                result += " " + GetTimeString(dayHourString[list[i].Key]) + CurrentCulture.TextInfo.ListSeparator;
            }
            if (!string.IsNullOrEmpty(result) && result.Substring(result.Length - 1, 1) == CurrentCulture.TextInfo.ListSeparator)
                result = result.Substring(0, result.Length - 1);
            return result;
        }
        /// <summary>
        /// Each run of '1' becomes "start-end", where end is the slot after the run, both converted
        /// by GetHourParts; runs are separated by spaces. Example: slots 19 to 33 give "9:30-17".
        /// </summary>
        private string GetTimeString(string hourParts)
        {
            if (hourParts.Length != 48) throw new ArgumentException();
            string result = string.Empty;
            MatchCollection matches = Regex.Matches(hourParts, "(1+)");
            if (matches != null && matches.Count > 0)
            {
                for (int i = 0; i < matches.Count; i++)
                {
                    int beginInt = matches[i].Index;
                    int endInt = beginInt + matches[i].Value.ToCharArray().Count(p => p == '1');
                    result += GetHourParts(beginInt) + "-" + GetHourParts(endInt) + " ";
                }
            }
            return result.Trim();
        }
        /// <summary>
        /// Converts a slot index to clock text: whole hours come from index/2, and odd indexes add
        /// ":30"; slot 48 gives "24".
        /// </summary>
        private string GetHourParts(int hoursPart)
        {
            string result = string.Empty;
            int hours = hoursPart / 2;
            result += hours.ToString();
            int minit = hoursPart % 2;
            if (minit != 0) result += ":30";
            return result;
        }
        /// <summary>
        /// Builds the mask of all 336 slots, with '1' where the rate appears in either its letter
        /// or its digit form.
        /// </summary>
        public string GetWeekDaysTimeTableString(int rateNumber)
        {
            StringBuilder sb = new StringBuilder();
            KeyValuePair<char, char> cc = _symbolDictionary.ToArray()[rateNumber];
            for (int i = 0; i < 336; i++)
            {
                if (_weekDaysTimeTableString[i] == cc.Key || _weekDaysTimeTableString[i] == cc.Value) sb.Append('1');
                else sb.Append('0');
            }
            return sb.ToString();
        }
        public static bool TryParse(string inputFullString)
        {
            return TryParse(inputFullString, new WeekDaysTimeTable());
        }
        /// <summary>
        /// First accepts a raw 336-character string that passes verification. Otherwise it parses
        /// text lines: if every non-empty line contains ": ", each line is "name: schedule";
        /// otherwise line k is the schedule of rate k+1. The merged result is written through
        /// WeekDaysTimeTableShortString, which keeps blocked rates blocked. Any exception, such as
        /// an unknown or repeated name, overlapping slots or bad syntax, gives false and leaves the
        /// table as it was.
        /// </summary>
        public static bool TryParse(string inputFullString, WeekDaysTimeTable weekDaysTimeTableValue)
        {
            inputFullString = inputFullString.Trim();
            if (weekDaysTimeTableValue.VerifyWeekDaysTimeTableString(inputFullString))
            {
                weekDaysTimeTableValue.WeekDaysTimeTableFullString = inputFullString;
                return true;
            }
            try
            {
                StringReader sr = new StringReader(inputFullString);
                List<string> splittedString = new List<string>();
                string oneLine = sr.ReadLine();
                while (oneLine != null)
                {
                    if (oneLine.Length > 0) splittedString.Add(oneLine);
                    oneLine = sr.ReadLine();
                }
                Dictionary<string, string> parsedTimeTables = new Dictionary<string, string>();

                bool twoColumns = true;



                if (splittedString.Count < 1 && splittedString.Count >= weekDaysTimeTableValue.RateNames.Length) throw new ArgumentException("Input string is corrupted");

                foreach (string s in splittedString) 
                    if (!s.Contains(": ")) { 
                        twoColumns = false; 
                        break; 
                    }

                if (twoColumns)
                {
                    foreach (string s in splittedString)
                        if (s.Contains(":"))
                        {
                            // Splits at the first colon; the times after it may contain colons of
                            // their own.
                            int ind = s.IndexOf(':');
                            string parseString = ParseToWeekDaysTimeTableString(s.Substring(ind + 1, s.Length - (ind + 1)), weekDaysTimeTableValue.CurrentCulture);
                            parsedTimeTables.Add(s.Substring(0, ind), parseString);
                        }
                }
                else
                {
                    for (int i = 0; i < splittedString.Count; i++)
                    {
                        string parseString = ParseToWeekDaysTimeTableString(splittedString[i], weekDaysTimeTableValue.CurrentCulture);
                        // If there are more lines than rates after rate 0, the index runs past
                        // _rateNames and the parse returns false.
                        parsedTimeTables.Add(weekDaysTimeTableValue.RateNames[i+1], parseString);
                    }
                }

                // Starts from all rate 0, so rates not mentioned in the input end up at rate 0.
                StringBuilder WeekDaysTimeTableValue = new StringBuilder(new string('0', 336));

                foreach (KeyValuePair<string, string> pair in parsedTimeTables)
                {
                    if (!weekDaysTimeTableValue._rateNames.Contains(pair.Key)) throw new ArgumentException("Input string is corrupted");
                    
                    int index = -1;
                    for (int i = 0; i < weekDaysTimeTableValue._rateNames.Length; i++)
                        if (weekDaysTimeTableValue._rateNames[i] == pair.Key)
                        {
                            index = i;
                            break;
                        }
                    // Rate 0 is the fill value, so its slots are not written.
                    if (index == 0) continue;
                    KeyValuePair<char, char> kvp = weekDaysTimeTableValue._symbolDictionary.ToArray()[index];
                    for (int i = 0; i < WeekDaysTimeTableValue.Length; i++)
                    {
                        // A slot claimed by two rates makes the input invalid.
                        if (pair.Value[i] == '1' && WeekDaysTimeTableValue[i] != '0') throw new ArgumentException("Input string is corrupted");
                        if (pair.Value[i] == '1') WeekDaysTimeTableValue.Replace(WeekDaysTimeTableValue[i], kvp.Value, i, 1);
                    }
                }

                // Assigns only when the content differs, so an unchanged table raises no
                // ValueChanged.
                if (weekDaysTimeTableValue.WeekDaysTimeTableShortString != WeekDaysTimeTableValue.ToString())
                    weekDaysTimeTableValue.WeekDaysTimeTableShortString = WeekDaysTimeTableValue.ToString();
                return  true;
            }

            catch
            { return false; }
        }
        /// <summary>
        /// Every path returns false; the out table is a new default instance whose culture is set
        /// to the argument.
        /// </summary>
        [Obsolete("Устарел!")]
        public static bool TryParse(string inputFullString, CultureInfo cultute, out WeekDaysTimeTable WeekDaysTimeTableValue)
        {
            WeekDaysTimeTableValue = new WeekDaysTimeTable();
            try
            {
                WeekDaysTimeTableValue._currentCulture = cultute;
                StringReader sr = new StringReader(inputFullString);
                List<string> splittedString = new List<string>();
                string oneLine = sr.ReadLine();
                while (oneLine != null)
                {
                    if (oneLine.Length > 0) splittedString.Add(oneLine);
                    oneLine = sr.ReadLine();
                }
                foreach (string s in splittedString)
                    if (s.Contains(":"))
                    {
                        int ind = s.IndexOf(':');
                        string parseString = ParseToWeekDaysTimeTableString(s.Substring(ind + 1, s.Length - (ind + 1)), cultute);
                    }
                return false;
            }
            catch
            { return false; }
        }
       /// <summary>
       /// Splits the text by the culture's list separator into groups such as "Mon-Fri 9-12 13-17".
       /// Each group is parsed into a 336-slot mask, and the masks are combined, throwing if two
       /// groups cover the same slot.
       /// </summary>
       public static string ParseToWeekDaysTimeTableString(string strParse, CultureInfo cultute)
        {
            string[] scAllDays = WeekDaysExtension.DaysCaptions(cultute);
            string strTT = strParse;
            string[] lineTemp = strTT.Split(new string[] { cultute.TextInfo.ListSeparator }, StringSplitOptions.RemoveEmptyEntries);
            string[] time = new string[lineTemp.Length];
            for (int i = 0; i < lineTemp.Length; i++)
            {
                string str = lineTemp[i];
                string[] strDayTime = str.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                string str1 = ParseOneToWeekDaysTimeTableString(strDayTime, cultute);
                time[i] = str1;
            }
            StringBuilder sb = new StringBuilder(time[0]);
            for (int i = 0; i < sb.Length; i++)
            {
                char m = sb[i];
                for (int j = 1; j < time.Length; j++)
                {
                    if (time[j][i] == '1' && m == '1') throw new ArgumentException("Input string is corrupted");
                    if (time[j][i] == '1') m = '1';
                }
                if (m != sb[i]) sb.Replace(sb[i], m, i, 1);
            }
            return sb.ToString();
        }
        /// <summary>
        /// The first token is a day or a "first-last" day range, matched against the culture's
        /// captions ignoring case. The range must run forward in that order, so with a Monday-first
        /// culture "Fri-Mon" throws. The remaining tokens are time ranges, merged into one 48-slot
        /// pattern that is copied to each selected day; other days stay all '0'.
        /// </summary>
        private static string ParseOneToWeekDaysTimeTableString(string[] oneInterval, CultureInfo cultute)
        {
            if (oneInterval.Length == 0 || oneInterval.Length < 2) throw new ArgumentException("Input string is corrupted");
            string[] scAllDays = WeekDaysExtension.DaysCaptions(cultute);
            string[] strDays = oneInterval[0].Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
            if (strDays.Length == 0 || strDays.Length > 2) throw new ArgumentException("Input string is corrupted");
            bool firstFound = false;
            bool lastFound = false;
            string[] time = new string[7];
            for (int i = 0; i < scAllDays.Length; i++)
            {
                if (!firstFound)
                    if (scAllDays[i].ToLower() == strDays[0].ToLower())
                    {
                        time[i] = new string('0', 48);
                        firstFound = true;
                        if (strDays.Length == 1)
                        {
                            lastFound = true;
                            break;
                        }
                    }
                // Also runs in the same pass that found the first day, so "Mon-Mon" selects one
                // day.
                if (firstFound && !lastFound)
                {
                    time[i] = new string('0', 48);
                    if (scAllDays[i].ToLower() == strDays[1].ToLower())
                    {
                        lastFound = true;
                        break;
                    }
                }
            }
            if (!firstFound || !lastFound) throw new ArgumentException("Input string is corrupted");
            string strTemp = new string('0', 48);
            for (int j = 1; j < oneInterval.Length; j++)
            {
                strTemp = CombineRawStrings(strTemp, oneInterval[j]);
            }
            for (int i = 0; i < time.Length; i++)
                if (string.IsNullOrEmpty(time[i])) time[i] = new string('0', 48);
                else time[i] = (string)strTemp.Clone();
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < time.Length; i++) result.Append(time[i]);
            return result.ToString();
        }
        /// <summary>
        /// Parses "H-H", with an optional ":30" on either side, into slots from begin up to but not
        /// including end, and marks them in firstString, throwing if a slot is already set.
        /// Example: "9:30-17" gives begin 19 and end 34, setting slots 19 to 33. It throws for
        /// minutes other than 30, a begin that is not before its end, or an end past the string; a
        /// non-numeric hour makes int.Parse throw.
        /// </summary>
        private static string CombineRawStrings(string firstString, string timeIntervalString)
        {
            string str = timeIntervalString;
            string[] strs = str.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
            if (strs.Length != 2) throw new ArgumentException("Input string is corrupted");
            string[] strBeginTime = strs[0].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
            string[] strEndTime = strs[1].Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
            if (strBeginTime.Length < 1 || strBeginTime.Length > 2) throw new ArgumentException("Input string is corrupted");
            if (strEndTime.Length < 1 || strEndTime.Length > 2) throw new ArgumentException("Input string is corrupted");
            int beginTime = -1;
            int endTime = -1;
            beginTime = int.Parse(strBeginTime[0]) * 2;
            if (strBeginTime.Length == 2)
                if (strBeginTime[1] != "30") throw new ArgumentException("Input string is corrupted");
                else beginTime++;
            endTime = int.Parse(strEndTime[0]) * 2;
            if (strEndTime.Length == 2)
                if (strEndTime[1] != "30") throw new ArgumentException("Input string is corrupted");
                else endTime++;

            if (beginTime >= endTime || firstString.Length <= beginTime || firstString.Length < endTime) throw new ArgumentException("Input string is corrupted");
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < firstString.Length; i++) 
                { if (i >= beginTime && i < endTime) { if (firstString[i] != '0') throw new ArgumentException("Input string is corrupted"); result.Append('1'); } else result.Append(firstString[i]); }
            return result.ToString();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Throws for an invalid string, or for a names array that lacks exactly one non-empty name
        /// per rate.
        /// </summary>
        private void VerifyWeekDaysTimeTableString()
        {
            if (!VerifyWeekDaysTimeTableString(_weekDaysTimeTableString)) throw new Exception("WeekDaysTimeTableString is corrupted");
            if (_rateNames.Length != _symbolDictionary.Count) throw new Exception("Invalid rates names");
            for (int i = 0; i < _rateNames.Length; i++) if (string.IsNullOrEmpty(_rateNames[i])) throw new Exception("Invalid rates names");
        }
        /// <summary>
        /// Valid means exactly 336 characters from the digit and letter sets, with no rate present
        /// in both forms.
        /// </summary>
        private bool VerifyWeekDaysTimeTableString(string rawWeekDaysTimeTableString)
        {
            try
            {
                if (string.IsNullOrEmpty(rawWeekDaysTimeTableString) || rawWeekDaysTimeTableString.Length != 336) throw new Exception("WeekDaysTimeTableString is corrupted");
                if (Regex.IsMatch(rawWeekDaysTimeTableString, "[^012345XABCDE]")) throw new Exception("WeekDaysTimeTableString contains impossible symbol(s)");
                foreach (var item in _symbolDictionary)
                    if (rawWeekDaysTimeTableString.Contains(item.Key) && rawWeekDaysTimeTableString.Contains(item.Value))
                        throw new Exception("WeekDaysTimeTableString contains impossible symbol(s)");
                return true;
            }
            catch
            { return false; }
        }
        #endregion

        /// <summary>
        /// Culture used for day captions and the list separator in ToString and in the TryParse
        /// that takes a table. It starts as the creating thread's culture.
        /// </summary>
        private CultureInfo _currentCulture;
        public CultureInfo CurrentCulture { get { return _currentCulture; } set { _currentCulture = value; } }
        private static CultureInfo _recommendCulture;
        /// <summary>
        /// Shared culture set up by the static constructor, with ";" as its list separator.
        /// </summary>
        public static CultureInfo RecommendCulture
        {
            get { return _recommendCulture; }
            set { _recommendCulture = value; }
        }
    }
}
