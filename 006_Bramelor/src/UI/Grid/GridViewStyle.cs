using System.Drawing;
using System.Drawing.Drawing2D;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Shared sizes, colours and fonts for drawing the grid; the fonts are static and live for the
    /// whole process.
    /// </summary>
    public static class GridViewStyle
    {
        /// <summary>
        /// Width of Sort region in pixels
        /// </summary>
        public static int SortRegionWidth
        {
            get { return _sortRegionWidth; }
        }

        /// <summary>
        /// Width of Delete column in pixels
        /// </summary>
        public static int EditColumnWidth
        {
            get { return _editColumnWidth; }
        }

        /// <summary>
        /// Height of Header in pixels
        /// </summary>
        public static int HeaderHeight
        {
            get { return _headerHeight; }
        }

        /// <summary>
        /// Height of Row in pixels
        /// </summary>
        public static int RowHeight
        {
            get { return _rowHeight; }
        }

        /// <summary>
        /// Border width between Rows and between Columns in pixels
        /// </summary>
        public static int CellBorderWidth
        {
            get { return _cellBorderWidth; }
        }

        /// <summary>
        /// Border width between frozen columns and Data columns
        /// </summary>
        public static int FrozenBorderWidth
        {
            get { return _frozenBorderWidth; }
        }

        /// <summary>
        /// ForeColor of Header
        /// </summary>
        public static Color ForeColorHeader
        {
            get { return _foreColorHeader; }
        }

        /// <summary>
        /// ForeColor of Total Row
        /// </summary>
        public static Color ForeColorTotal
        {
            get { return _foreColorTotal; }
        }

        /// <summary>
        /// ForeColor of Normal rows
        /// </summary>
        public static Color ForeColorNormal
        {
            get { return _foreColorNormal; }
        }

        /// <summary>
        /// ForeColor of Important rows
        /// </summary>
        public static Color ForeColorImportant
        {
            get { return _foreColorImportant; }
        }

        /// <summary>
        /// ForeColor of Unimportant rows
        /// </summary>
        public static Color ForeColorUnimportant
        {
            get { return _foreColorUnimportant; }
        }

        /// <summary>
        /// Base color for grid frame and bounders between rows and columns
        /// </summary>
        public static Color FrameColor
        {
            get { return _frameColor; }
        }

        /// <summary>
        /// Color of pseudo frame which exists if grid has empty space
        /// </summary>
        public static Color PseudoFrameColor
        {
            get { return _pseudoFrameColor; }
        }

        /// <summary>
        /// Color of focused frame
        /// </summary>
        public static Color SpecificFrameColor
        {
            get { return _specificFrameColor; }
        }

        /// <summary>
        /// Dash style of focused frame
        /// </summary>
        public static DashStyle SpecicficFrameStyle
        {
            get { return _specicficFrameStyle; }
        }

        /// <summary>
        /// BackColor of Normal rows
        /// </summary>
        public static Color BackColor
        {
            get { return _backColor; }
        }

        /// <summary>
        /// BackColor of Hovered rows
        /// </summary>
        public static Color BackColorHovered
        {
            get { return _backColorHovered; }
        }

        /// <summary>
        /// BackColor of Current unfocused rows
        /// </summary>
        public static Color BackColorCurrent
        {
            get { return _backColorCurrent; }
        }

        /// <summary>
        /// BackColor of Hovered current rows
        /// </summary>
        public static Color BackColorCurrenHovered
        {
            get { return _backColorCurrenHovered; }
        }

        /// <summary>
        /// BackColor of Focused rows (if not current also)
        /// </summary>
        public static Color BackColorFocused
        {
            get { return _backColorFocused; }
        }

        /// <summary>
        /// BackColor of Focused current rows
        /// </summary>
        public static Color BackColorCurrentFocused
        {
            get { return _backColorCurrentFocused; }
        }

        /// <summary>
        /// BackColor of Focused Hovered current rows
        /// </summary>
        public static Color BackColorCurrentFocusedHovered
        {
            get { return _backColorCurrentFocusedHovered; }
        }

        /// <summary>
        /// BackColor of Significant rows
        /// </summary>
        public static Color BackColorSignificant
        {
            get { return _backColorSignificant; }
        }

        /// <summary>
        /// Font of text in Header
        /// </summary>
        public static Font GridHeaderFont
        {
            get { return _gridHeaderFont; }
        }

        /// <summary>
        /// Font of text in Data and Summary cells
        /// </summary>
        public static Font GridFont
        {
            get { return _gridFont; }
        }

        /// <summary>
        /// Font of text in Total row
        /// </summary>
        public static Font GridTotalFont
        {
            get { return _gridTotalFont; }
        }

        /// <summary>
        /// Font of text in Important rows
        /// </summary>
        public static Font GridImportantFont
        {
            get { return _gridImportantFont; }
        }

        /// <summary>
        /// Font of text in Unimportant rows
        /// </summary>
        public static Font GridUnimportantFont
        {
            get { return _gridUnimportantFont; }
        }

        /// <summary>
        /// Dash style of frame border in focused rows
        /// </summary>
        public static DashStyle FocusedDashStyle
        {
            get { return _focusedDashStyle; }
        }


        /// <summary>
        /// Width taken from a header cell for the sort mark.
        /// </summary>
        private static int _sortRegionWidth = 14;

        private static int _editColumnWidth = 34;

        /// <summary>
        /// Header is 3 pixels taller than a row, 23 against 20.
        /// </summary>
        private static int _headerHeight = 23;

        private static int _rowHeight = 20;

        private static int _cellBorderWidth = 1;

        /// <summary>
        /// Twice the cell border, so the edge of the frozen columns stands out.
        /// </summary>
        private static int _frozenBorderWidth = 2;

        private static Color _foreColorHeader = Color.FromArgb(40, 40, 40);

        private static Color _foreColorTotal = Color.FromArgb(70,70,70);

        private static Color _foreColorNormal = Color.FromArgb(70,70,70);

        private static Color _foreColorImportant = Color.FromArgb(217, 48, 48);

        private static Color _foreColorUnimportant = Color.FromArgb(167, 176, 184);

        /// <summary>
        /// Frame colour and pseudo-frame colour differ by a few shades only.
        /// </summary>
        private static Color _frameColor = Color.FromArgb(235, 232, 232);

        private static Color _pseudoFrameColor = Color.FromArgb(235, 235, 235);

        private static Color _specificFrameColor = Color.FromArgb(140, 140, 140);

        private static DashStyle _specicficFrameStyle = DashStyle.Dot;

        private static Color _backColor = Color.FromArgb(255, 255, 255);

        private static Color _backColorHovered = Color.FromArgb(225, 242, 255);

        /// <summary>
        /// Current, focused and current-focused rows share one colour, so only hovering sets them
        /// apart.
        /// </summary>
        private static Color _backColorCurrent = Color.FromArgb(193, 209, 217);

        /// <summary>
        /// Hover over a current row uses the same colour with or without focus.
        /// </summary>
        private static Color _backColorCurrenHovered = Color.FromArgb(223, 228, 230);

        private static Color _backColorFocused = Color.FromArgb(193, 209, 217);

        private static Color _backColorCurrentFocused = Color.FromArgb(193, 209, 217);

        private static Color _backColorCurrentFocusedHovered = Color.FromArgb(223, 228, 230);

        private static Color _backColorSignificant = Color.FromArgb(235, 198, 161);

        /// <summary>
        /// Header, normal, important and unimportant text share one regular font; colour alone
        /// marks importance.
        /// </summary>
        private static Font _gridHeaderFont = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point);
        
        private static Font _gridFont = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point);
        
        /// <summary>
        /// Only the total row is bold.
        /// </summary>
        private static Font _gridTotalFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point);
        
        private static Font _gridImportantFont = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point);
        
        private static Font _gridUnimportantFont = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point);

        private static DashStyle _focusedDashStyle = DashStyle.Dot;

    }
}
