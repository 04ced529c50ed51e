/*
 * Acts as the custom formatter for DayTimeCell, printing cells with the list and time separators
 * of the culture it was built with. The parameterless constructor takes the current culture at
 * construction.
 */
using System;
using System.Globalization;

namespace Bramelor
{
  /// <summary>
  /// Summary description for CDayTimeFormatProvider.
  /// </summary>
  public class CDayTimeFormatProvider : IFormatProvider, ICustomFormatter
  {
    readonly CultureInfo _cultureInfo;

    public CDayTimeFormatProvider()
    {
      _cultureInfo = CultureInfo.CurrentCulture;
    }

    public CDayTimeFormatProvider(CultureInfo cultureInfo)
    {
      _cultureInfo = cultureInfo;
    }

    #region IFormatProvider Members

    public object GetFormat(Type formatType)
    {
      // Only ICustomFormatter is served, which is the type string.Format requests before calling
      // Format.
      if (formatType == typeof(ICustomFormatter))
      {
        return this;
      }
      return null;
    }

    #endregion

    #region ICustomFormatter Members

    public string Format(string format, object arg, IFormatProvider formatProvider)
    {
      if (arg is DayTimeCell)
      {
        // The format string is ignored, and arguments of any other type get null.
        return DayTimeCell.ToString((DayTimeCell)arg, _cultureInfo.TextInfo.ListSeparator, _cultureInfo.DateTimeFormat.TimeSeparator);
      }
      return null;
    }

    #endregion
  }
}
