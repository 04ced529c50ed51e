using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// Shows a behaviour's sample list in the designer's property grid by its item count.
    /// </summary>
    public class CSampleListTypeConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            IEnumerable<object> list = value as IEnumerable<object>;
            if (destinationType == typeof(string) && list != null)
                return string.Format(culture, "({0} items)", list.Count());
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
