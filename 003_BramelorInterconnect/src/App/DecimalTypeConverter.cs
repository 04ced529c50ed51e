/*
 * Converts nullable decimals for the grid and shows null as empty text. For rows wrapped in
 * RatesChangesRowsPropWrapper, it replaces the value with the marker "{,,,}" in certain selection
 * states.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace Bramelor.Interconnect.App
{
  public class DecimalTypeConverter : NullableConverter
  {
    public DecimalTypeConverter():base(typeof(decimal?)) { }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if(destinationType == typeof(string))
      {
        RatesChangesRowsPropWrapper r = context.Instance as RatesChangesRowsPropWrapper;
        if (r != null)
        {
          bool isShowPattern = false;
          // The marker appears for any property of the row when nothing in the parent grid is
          // selected. It also appears when the cell being drawn is PRICE1, the row's
          // Is_PRICE1_mult flag is set, and a different property is selected; selecting PRICE1
          // itself shows its real value.
          if (
            r.ParentGrid.SelectedGridItem == null
            ||
            ( r.ParentGrid.SelectedGridItem.PropertyDescriptor != null &&
              r.ParentGrid.SelectedGridItem.PropertyDescriptor.Name != "PRICE1" &&
              context.PropertyDescriptor.Name == "PRICE1" &&
              r.Is_PRICE1_mult
            )
            ) isShowPattern = true;

          if (isShowPattern)
            return "{,,,}";
        }
      }

      // Null gives an empty string whatever the destination type.
      if (value == null)
        return string.Empty;
      else 
        return base.ConvertTo(context, culture, value, destinationType);  
    }
  }
}
