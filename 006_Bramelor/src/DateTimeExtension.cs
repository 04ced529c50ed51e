/*
 * Parses a date-time string. When DateTime.TryParse alone does not reproduce the input in
 * textFormat, it retries with just the date-like part and then adds an hour and an optional minute
 * found after it. It returns true for an exact round trip, or for an accepted date followed by
 * nothing or by a valid hour and minute. On false, outDateTime is not reset and holds whatever the
 * last attempt produced.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Bramelor
{

  /// <summary>
  /// Расширение для типа DateTime
  /// </summary>
  public static class DateTimeExtension
  {
    /// <summary>
    /// Попытка разбора
    /// </summary>
    public static bool TryParse(string input, CultureInfo cultureInfo, string textFormat, out DateTime outDateTime)
    {
      bool blnN = false;
      blnN = DateTime.TryParse(input, cultureInfo, DateTimeStyles.None, out outDateTime);
      // True is returned here whenever formatting the parsed value with textFormat gives back
      // input exactly. Otherwise the result depends on the fallback below clearing isValid.
      if (outDateTime.ToString(textFormat) != input)
      {
        bool isValid = true;
        string text = input;
        string dateReg = @"[0-9]*[-./,][0-9]*[-./,][0-9]*";

        MatchCollection mc = Regex.Matches(text, @"[0-9]*");
        bool hasYear = false;

        // Any run of exactly three digits sets hasYear, which skips the fallback, so the method
        // returns false.
        foreach (Match m in mc)
          if (m.Value.Length == 3)
          {
            hasYear = true;
            break;
          }
        mc = Regex.Matches(text, dateReg);
        // The fallback needs exactly one digits-separator-digits-separator-digits part. If that
        // part fails to parse, its separators are replaced by the culture's date separator and it
        // is parsed again.
        if (hasYear == false && mc != null && mc.Count == 1)
        {
          blnN = DateTime.TryParse(mc[0].Value, cultureInfo, DateTimeStyles.None, out outDateTime);

          if (!blnN)
          {
            string strDateSeparators = @"-./,";
            string dt = mc[0].Value;
            for (int i = 0; i < strDateSeparators.Length; i++)
              dt = dt.Replace(strDateSeparators[i].ToString(), cultureInfo.DateTimeFormat.DateSeparator);

            blnN = DateTime.TryParse(dt, cultureInfo, DateTimeStyles.None, out outDateTime);
          }

          if (blnN)
            if (!Regex.IsMatch(mc[0].Value, @"\b[0-9][0-9][0-9]\b"))
            {
              string t1 = text.Remove(mc[0].Index, mc[0].Length).Trim();
              if (t1.Length > 0)
              {
                // The remaining text splits into digit runs, each followed by one character. A
                // trailing '14:30' gives '14:' and '30', which adds 14 hours and 30 minutes. Hours
                // must be under 24 and minutes under 60.
                mc = Regex.Matches(t1, @"[0-9]*.");
                if (mc != null && mc.Count > 0)
                {
                  int hour = 0;
                  string x = Regex.Replace(mc[0].Value, @"[^0-9]*", string.Empty);
                  if (int.TryParse(x, out hour))
                    if (hour < 24)
                    {
                      // Hours are added before the minutes are checked, so a bad minute still
                      // returns false with the hours already added.
                      outDateTime = outDateTime.AddHours(hour);
                      if (mc.Count > 1)
                      {
                        int minute = 0;

                        if (int.TryParse(Regex.Replace(mc[1].Value, @"[^0-9]*", string.Empty), out minute))
                          if (minute < 60)
                          {
                            outDateTime = outDateTime.AddMinutes(minute);
                            isValid = false;
                          }
                      }
                      else
                        isValid = false;
                    }
                }
              }
              else
                isValid = false;
            }
        }
        return !isValid;
      }
      return true;
    }
  }
}
