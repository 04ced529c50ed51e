using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Panel laid over the row being edited in full-row mode: it holds the inner editing grid
    /// and, at its right, the Apply and Cancel buttons.
    /// </summary>
    internal class EditPanel : Panel
    {
        internal CButton btnApply;
        internal CButton btnCancel;

        public EditPanel()
        {
            btnApply = CreateButton(Properties.Resources.Apply, "Apply");
            btnCancel = CreateButton(Properties.Resources.Cancel, "Cancel");
            BackColor = GridViewStyle.BackColorCurrent;
            Controls.Add(btnCancel);
            Controls.Add(btnApply);
        }

        private static CButton CreateButton(Image image, string balloonText)
        {
            return new CButton
            {
                Dock = DockStyle.Right,
                Width = GridViewStyle.RowHeight + 2,
                ButtonStyle = ButtonStyle.Flat,
                Image = image,
                BalloonText = balloonText,
                TabStop = false
            };
        }
    }
}
