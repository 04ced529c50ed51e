/*
 * Adjusts the standard DateTime conversion for grid display. Null and empty values convert to null
 * in both directions. A date shown as text uses the short date and short time patterns of
 * WeekDaysTimeTable.RecommendCulture instead of the culture passed in.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace Bramelor.Interconnect.App
{
  public class DateTimeTypeConverter : DateTimeConverter
  {
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (value == null)
      {
        return null;
      }

      if (value.GetType() == typeof(string) && string.IsNullOrEmpty((string)value))
      {
        return null;
      }

      // The two formatted parts are joined with one space; the culture argument is not used on
      // this path.
      if (value != null &&
          destinationType == typeof(string))
      {
        DateTime date = (DateTime)value;
        return date.ToString(WeekDaysTimeTable.RecommendCulture.DateTimeFormat.ShortDatePattern) + " " +
               date.ToString(WeekDaysTimeTable.RecommendCulture.DateTimeFormat.ShortTimePattern);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      // Whitespace-only strings and DBNull also map to null, so clearing a grid cell yields no
      // value before the base converter sees the text.
      if (
        value == null
        ||
        value == DBNull.Value
        ||
        (value.GetType() == typeof(string) && value.ToString().Trim().Length == 0)
        )
        return null;

      return base.ConvertFrom(context, culture, value);
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      // Not exclusive, so typed dates are accepted alongside any listed values.
      return false;
    }
  }
}
