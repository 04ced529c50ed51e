/*
 * Component type converter that reports no sub-properties, so a property grid shows the value
 * without expanding its properties.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Bramelor.UI;

namespace Bramelor.UI.Editors
{
    public class BehaviorStyleTypeConverter : ComponentConverter
    {
        public BehaviorStyleTypeConverter(Type type) : base(type)
        {
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }
    }
}
