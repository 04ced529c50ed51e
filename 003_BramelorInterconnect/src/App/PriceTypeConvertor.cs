/*
 * Decimal converter that treats zero as a marker: a zero value displays as "{...}" and that text
 * reads back as zero. Every other value goes through the standard DecimalConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Bramelor.Interconnect.App
{
  public class PriceTypeConvertor : DecimalConverter 
  {
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      // The comparison is with a boxed decimal, so a decimal 0 or 0.00 matches, since decimal
      // equality ignores scale, while a boxed int 0 does not and takes the base path.
      if (value.Equals(new decimal(0)))
        return "{...}";
      else
        return base.ConvertTo(context, culture, value, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      // Returns a decimal 0 when the marker text is read back.
      if (value.Equals("{...}"))
        return 0m;
      else
        return base.ConvertFrom(context, culture, value);
    }
  }
}
