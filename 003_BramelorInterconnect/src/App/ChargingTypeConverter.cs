using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;


namespace Bramelor.Interconnect.App
{
  /// <summary>
  /// Property-grid converter that shows a charging type by its ChargingType name while the property
  /// itself stores the decimal code.
  /// </summary>
  public class ChargingTypeConverter : TypeConverter
  {
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string) && value is decimal)
        return Enum.GetName(typeof(ChargingType), (int)(decimal)value);
      return base.ConvertTo(context, culture, value, destinationType);
    }

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      return
        sourceType == typeof(string)
        ||
        base.CanConvertFrom(context, sourceType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      if (value is string)
      {
        if (string.IsNullOrEmpty(value as string)) return null;

        return (decimal?)(int)(ChargingType)Enum.Parse(typeof(ChargingType), (string)value);
      }
      return base.ConvertFrom(context, culture, value);
    }

    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      return true;
    }

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      List<decimal?> codes = Enum.GetValues(typeof(ChargingType)).Cast<ChargingType>().Select(x => (decimal?)(int)x).ToList();
      // A leading null entry lets the user clear the charging type; ConvertTo returns null for it.
      codes.Insert(0, null);

      return new TypeConverter.StandardValuesCollection(codes.ToArray());
    }
  }
}
