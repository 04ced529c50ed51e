using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI
{
    /// <summary>
    /// Progress bar drawn flat in the palette of the other controls: a grey frame with the done
    /// part filled in the highlight colour.
    /// </summary>
    public class CProgressBar : ProgressBar
    {
        public CProgressBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Repaints on every change, since with UserPaint the native control draws nothing.
        /// </summary>
        public new int Value
        {
            get { return base.Value; }
            set
            {
                base.Value = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle frame = new Rectangle(0, 0, Width - 1, Height - 1);
            using (SolidBrush back = new SolidBrush(Color.FromArgb(245, 245, 245)))
                e.Graphics.FillRectangle(back, ClientRectangle);
            int range = Maximum - Minimum;
            if (range > 0 && Value > Minimum)
            {
                // Value 50 of 0..100 on a 355-pixel bar fills the inner 353 pixels to 176.
                int done = (int)((long)(Width - 2) * (Value - Minimum) / range);
                using (SolidBrush bar = new SolidBrush(Enabled ? Color.FromArgb(237, 149, 100) : Color.FromArgb(200, 200, 200)))
                    e.Graphics.FillRectangle(bar, 1, 1, done, Height - 2);
            }
            using (Pen pen = new Pen(Color.FromArgb(180, 180, 180)))
                e.Graphics.DrawRectangle(pen, frame);
        }
    }
}
