using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI
{
    /// <summary>
    /// Label in the font and text colour of the other controls.
    /// </summary>
    public class CLabel : Label
    {
        public CLabel()
        {
            Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            ForeColor = Color.FromArgb(70, 70, 70);
        }
    }
}
