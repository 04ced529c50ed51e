/*
 * The expandable converter lets the wrapper's band properties appear as child rows in the grid.
 * The part converter declares its standard values as supported and exclusive, so a grid shows a
 * pick-only list.
 */
using System.ComponentModel;
using System.Drawing.Design;

namespace Bramelor.Interconnect.App
{
  public class WeekDaysTimeTableWrapperTypeConverter : ExpandableObjectConverter
  {

  }

  public class WeekDaysTimeTablePartWrapperTypeConverter : TypeConverter
  {
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      return true;
    }
  }
}
