using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI
{
    /// <summary>
    /// A 3-pixel separator line: a light row, a dark row and a light row, across the control for
    /// Horizontal or down it for Vertical.
    /// </summary>
    public class CSeparator : Control
    {
        private Orientation _orientation = Orientation.Horizontal;

        public CSeparator()
        {
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            TabStop = false;
        }

        [DefaultValue(Orientation.Horizontal)]
        public Orientation Orientation
        {
            get { return _orientation; }
            set
            {
                _orientation = value;
                Invalidate();
            }
        }

        protected override Size DefaultSize
        {
            get { return new Size(100, 3); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color[] rows = { Color.FromArgb(240, 240, 240), Color.FromArgb(209, 209, 209), Color.FromArgb(252, 252, 252) };
            for (int i = 0; i < rows.Length; i++)
            {
                using (Pen pen = new Pen(rows[i]))
                {
                    if (_orientation == Orientation.Horizontal)
                        e.Graphics.DrawLine(pen, 0, i, Width, i);
                    else
                        e.Graphics.DrawLine(pen, i, 0, i, Height);
                }
            }
        }
    }
}
