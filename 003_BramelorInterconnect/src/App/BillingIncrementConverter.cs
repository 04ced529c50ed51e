/*
 * Maps a Rounding's decimal Id to its Description and back, so a property grid can show a billing
 * increment as text and offer every rounding's Id in a fixed drop-down. The roundings are loaded
 * once per converter instance, on the first call to ConvertTo, ConvertFrom or GetStandardValues,
 * and kept in _valueList for later calls. ConvertTo turns an Id into its Description, and
 * ConvertFrom turns a Description back into its Id. The standard values start with a null entry so
 * the grid can offer an empty choice.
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
  public class BillingIncrementConverter : TypeConverter
  {
    /// <summary>
    /// Filled lazily from RoundingManager.GetAllRoundings and never reloaded, so roundings added
    /// after the first call are not seen by this instance.
    /// </summary>
    private List<Rounding> _valueList;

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

      // The cache is loaded before the destination type is checked, so a conversion to a
      // non-string type also fills it.
      if (_valueList == null) _valueList = RoundingManager.GetAllRoundings();

      if (destinationType == typeof(string))
      {
        if (value == null)
        {
          return null;
        }

        Logger.Write("ConvertTo");

        // An Id that no Rounding has gives null, as an absent currency code does.
        var rounding = _valueList.FirstOrDefault(x => x.Id == value as decimal?);
        return rounding != null ? rounding.Description : null;
      }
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
        Logger.Write("ConvertFrom");

        if (string.IsNullOrEmpty(value as string)) return null;

        if (_valueList == null) _valueList = RoundingManager.GetAllRoundings();

        // The match is exact and case-sensitive on Description; text that matches no rounding
        // falls through to the base TypeConverter.
        Rounding r = _valueList.FirstOrDefault(x => x.Description == value as string);
        if (r != null)
          return r.Id;
      }
      return base.ConvertFrom(context, culture, value);
    }

    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      // Exclusive means the grid lets the user pick only from the list, not type free text.
      return true;
    }

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      Logger.Write("GetStandardValues");

      if (_valueList == null) _valueList = RoundingManager.GetAllRoundings();

      List<decimal?> ids = _valueList.Select(x => (decimal?)x.Id).ToList();
      // The leading null gives an empty first entry. For example, roundings with Ids 1 and 5 yield
      // the values null, 1, 5.
      ids.Insert(0, null);

      return new TypeConverter.StandardValuesCollection(ids.ToArray());
    }
  }
}
