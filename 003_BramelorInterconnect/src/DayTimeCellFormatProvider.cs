/*
 * GetFormat offers this object as the custom formatter, and Format passes a DayTimeCell's bits to
 * DayTimeCellToString, which reads bits 0 to 47 as half-hour slots (bit 2h from h:00, bit 2h+1
 * from h:30). One pass opens a range at each run of set slots and appends "-" and the end time
 * where the run stops; ranges are joined by the culture's list separator and printed in its short
 * time pattern.
 */
#region Using Directives
using System;
using System.Globalization;
#endregion

namespace Bramelor.Interconnect
{
    public class DayTimeCellFormatProvider : IFormatProvider, ICustomFormatter
    {
        private const string _multiSeparator = "-";

        private CultureInfo _culture = null;
        /// <summary>
        /// With no culture set, each read returns the current culture, so output follows later
        /// culture changes.
        /// </summary>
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

        #region IFormatProvider Members

        /// <summary>
        /// String.Format asks for ICustomFormatter to find Format; every other request gets null.
        /// </summary>
        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
            {
                return this;
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region ICustomFormatter Members

        /// <summary>
        /// Non-DayTimeCell arguments return null, which String.Format takes as a cue to use the
        /// argument's own formatting.
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg is DayTimeCell)
            {
                ulong data = (ulong)((DayTimeCell)arg).ToInt64();
                return DayTimeCellToString(data, Culture.TextInfo.ListSeparator);
            }
            else
                return null;
        }

        #endregion

        private string DayTimeCellToString(ulong data, string listSeparator)
        {
            string result = string.Empty;
            bool isIntervalStarted = false;

            for (int i = 0; i < 48; i += 2)
            {
                bool beginInterval = data.GetBit(i);
                bool endInterval = data.GetBit(i + 1);

                if (!isIntervalStarted)
                {
                    if (beginInterval)
                    {
                        isIntervalStarted = true;
                        if (result != string.Empty) result += listSeparator;
                        result += new DateTime(1, 1, 1, i / 2, 0, 0).ToString(this.Culture.DateTimeFormat.ShortTimePattern, this.Culture);
                        // An h:00 slot without its h:30 partner is a lone half hour, closed at
                        // once: e.g. only bit 16 set gives 08:00-08:30.
                        if (!endInterval)
                        {
                            isIntervalStarted = false;
                            result += _multiSeparator + new DateTime(1, 1, 1, i / 2, 30, 0).ToString(this.Culture.DateTimeFormat.ShortTimePattern, this.Culture);
                        }
                    }
                    else if (endInterval)
                    {
                        isIntervalStarted = true;
                        if (result != string.Empty) result += listSeparator;
                        result += new DateTime(1, 1, 1, i / 2, 30, 0).ToString(this.Culture.DateTimeFormat.ShortTimePattern, this.Culture);
                    }
                }
                else
                {
                    // The hour's first slot is clear, so the run ends at h:00; if its second slot
                    // is set, a new range opens at h:30.
                    if (!beginInterval)
                    {
                        isIntervalStarted = false;
                        result += _multiSeparator + new DateTime(1, 1, 1, i / 2, 0, 0).ToString(this.Culture.DateTimeFormat.ShortTimePattern, this.Culture);
                        if (endInterval)
                        {
                            isIntervalStarted = true;
                            if (result != string.Empty) result += listSeparator;
                            result += new DateTime(1, 1, 1, i / 2, 30, 0).ToString(this.Culture.DateTimeFormat.ShortTimePattern, this.Culture);
                        }
                    }
                    else if (!endInterval)
                    {
                        // Only the first slot set ends the run at h:30; both set keep it open.
                        isIntervalStarted = false;
                        result += _multiSeparator + new DateTime(1, 1, 1, i / 2, 30, 0).ToString(this.Culture.DateTimeFormat.ShortTimePattern, this.Culture);
                    }
                }
            }
            // A run still open after bit 47 ends at midnight, printed as 00:00, so a full-day cell
            // gives 00:00-00:00 in a 24-hour culture.
            if (isIntervalStarted)
            {
                isIntervalStarted = false;
                result += _multiSeparator + new DateTime(1, 1, 1, 0, 0, 0).ToString(this.Culture.DateTimeFormat.ShortTimePattern, this.Culture);
            }
            return result;
        }
    }
}
