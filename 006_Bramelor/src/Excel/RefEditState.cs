using System.Drawing;
using System.Windows.Forms;
using Bramelor.Excel.Interop;


namespace Bramelor.Excel
{
    #region CRefEditStateHolder
    /// <summary> manages states for ref edit hosting </summary>
    /// <remarks> This structure is a runtime only structure and does not persist. </remarks>
    internal struct RefEditState
    {
        /// <summary>
        /// Saved parent window state, to be restored after ref-edit hosting. This is a struct, so
        /// copies do not share changes.
        /// </summary>
        public System.Drawing.Size ParentClientSize;
        public bool ParentMinimised;
        public int PrevX;
        public int PrevY;
        public System.Windows.Forms.FormBorderStyle ParentPrevBorder;
        public bool ParentControlBox;
        public System.Windows.Forms.AnchorStyles Anchor;
        public Worksheet Sheet;
        public bool UseSheetAddress;
    }
    #endregion CRefEditStateHolder
}
