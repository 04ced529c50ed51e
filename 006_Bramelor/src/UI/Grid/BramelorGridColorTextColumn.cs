/*
 * Grid column built on BramelorGridColorTextCell; it holds the swatch width those cells read while
 * painting and uses the pair's value text as the tooltip.
 */
using System.ComponentModel;

namespace Bramelor.UI.Grid
{
    public class BramelorGridColorTextColumn : BramelorGridColumnBase
    {
        int _colorWidth = 15;

        public BramelorGridColorTextColumn()
            : base(new BramelorGridColorTextCell())
        {
        }

        [DefaultValue(15)]
        public int ColorWidth
        {
            get { return _colorWidth; }
            set { _colorWidth = value; }
        }

        public override string GetToolTipText(object value, int rowIndex)
        {
            // Throws if the value is null, is not a KeyValuePair<Color, object>, or has a null
            // Value.
            return
                ((System.Collections.Generic.KeyValuePair<System.Drawing.Color, object>)value).
                    Value.ToString();
        }

        public override bool CanContainTree
        {
            get { return false; }
        }
    }
}
