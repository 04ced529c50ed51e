using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI
{
    /// <summary>
    /// Group box in the font and text colour of the other controls.
    /// </summary>
    public class CGroupBox : GroupBox
    {
        public CGroupBox()
        {
            Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            ForeColor = Color.FromArgb(70, 70, 70);
        }
    }
}
