/*
 * Holds the back, border and fore colours for one ComboEdit.ControlState. The Color properties are
 * excluded from XML, and each has an int twin holding its ARGB value, so XML serialization stores
 * plain integers and rebuilds the colours from them. Name and ToString show the control state's
 * enum name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;

namespace Bramelor.UI.Editors
{
    [Serializable]
    public class Colors
    {
        private Color _backColor;
        private Color _borderColor;
        private Color _foreColor;

        public Colors()
        {
            // Defaults to system control colours; a deserialized int twin replaces the matching
            // default.
            BackColor = SystemColors.Control;
            BorderColor = SystemColors.ControlDark;
            ForeColor = SystemColors.ControlText;
        }
        public Colors(Color backColor, Color borderColor,Color foreColor)
        {
            BackColor = backColor;
            BorderColor = borderColor;
            ForeColor = foreColor;
        }

        [XmlIgnore]
        public System.Drawing.Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }
        [DefaultValue(0)]
        [Browsable(false)]
        public int BackColorInt
        {
            get { return ColorToInt(_backColor); }
            set { _backColor = IntToColor(value); }
        }

        [XmlIgnore]
        public System.Drawing.Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }
        /// <summary>
        /// ARGB int form of BorderColor for XML; the same conversions and default rule as
        /// BackColorInt.
        /// </summary>
        [DefaultValue(0)]
        [Browsable(false)]
        public int BorderColorInt
        {
            get { return ColorToInt(_borderColor); }
            set { _borderColor = IntToColor(value); }
        }

        [XmlIgnore]
        public System.Drawing.Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }
        /// <summary>
        /// ARGB int form of ForeColor for XML; the same conversions and default rule as
        /// BackColorInt.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(0)]
        public int ForeColorInt
        {
            get { return ColorToInt(_foreColor); }
            set { _foreColor = IntToColor(value); }
        }

        private ComboEdit.ControlState _contState;
        [Browsable(false)]
        public ComboEdit.ControlState ControlState
        {
            get { return _contState; }
            set { _contState = value; }
        }

        /// <summary>
        /// The enum member's name text, used both for display and by ToString.
        /// </summary>
        public string Name { get { return ControlState.ToString(); } }

        public override string ToString()
        {
            return Name; ;
        }

        #region Static
        public static int ColorToInt(Color color)
        {
            return color.ToArgb();
        }

        /// <summary>
        /// FromArgb keeps the alpha byte, so ARGB values round-trip exactly. A named or system
        /// colour such as SystemColors.Control comes back as an unnamed colour with the same ARGB,
        /// and Color equality then treats the two as different.
        /// </summary>
        public static Color IntToColor(int color)
        {
            return Color.FromArgb(color);
        }
        #endregion
    }
}
