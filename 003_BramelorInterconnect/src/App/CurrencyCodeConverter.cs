/*
 * Lets a property grid edit a currency code by choosing from the codes of all currency rates,
 * which are loaded once per instance into _valueList on first use. ConvertTo and ConvertFrom both
 * trim the given text and each stored code before comparing, and return the stored code, so an
 * input "EUR" matches a stored "EUR ". Empty or unknown text gives null from ConvertTo, while
 * ConvertFrom hands unknown text to the base converter. The standard values put null before the
 * codes so an empty choice is offered.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using Bramelor.Application;
using Bramelor.Interconnect.App.BusinessLogic;
using Bramelor.Interconnect.App.ObjectModel;

namespace Bramelor.Interconnect.App
{
  public class CurrencyCodeConverter : TypeConverter
  {
    private List<CurrencyRate> _valueList;

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      return
        destinationType == typeof(InstanceDescriptor)
        ||
        base.CanConvertTo(context, destinationType);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == null)
      {
        throw new ArgumentNullException("destinationType");
      }

      // This check runs before the cache is loaded, so a null, empty or non-string value returns
      // null without reading the rates. The destination type is not consulted, so every
      // destination gets a string or null.
      if (string.IsNullOrEmpty(value as string)) return null;

      if (_valueList == null) _valueList = CurrencyRateManager.GetAllRates();
      // The stored codes are compared trimmed, as in ConvertFrom, and a code absent from the
      // list reaches the null check below.
      CurrencyRate cr = _valueList.FirstOrDefault(x => x.CurrencyCode.Trim() == (value as string).Trim());
      if (cr != null)
        return cr.CurrencyCode;
      return null;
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
        Logger.Write("ConvertFrom");

        if (string.IsNullOrEmpty(value as string)) return null;

        if (_valueList == null) _valueList = CurrencyRateManager.GetAllRates();

        CurrencyRate r = _valueList.FirstOrDefault(x => x.CurrencyCode.Trim() == (value as string).Trim());
        // Returns the code as stored in the list, including any padding, not the trimmed input.
        if (r != null)
          return r.CurrencyCode;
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
      if (_valueList == null) _valueList = CurrencyRateManager.GetAllRates();

      List<string> codes = _valueList.Select(x => x.CurrencyCode).ToList();
      // The leading null is the empty first choice in the drop-down.
      codes.Insert(0, null);

      return new TypeConverter.StandardValuesCollection(codes.ToArray());
    }
  }
}
