/*
 * Paints a flat, shaded splitter bar with a ridged grip at its centre in place of the stock
 * Splitter look. On every paint, GetPaintImage renders the whole bar into a new bitmap the size of
 * the control and picks a vertical or horizontal layout from Dock. OnPaint then copies only the
 * invalidated part of that bitmap to the screen. The constructor sets a 5-pixel default thickness
 * and turns on full repaint on resize, since the grip's position depends on the current size.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Bramelor.UI
{
    /// <summary>
    /// CSplitter / Splitter with new GUI look
    /// </summary>
    public class CSplitter : Splitter
    {
        // Grip size / dimensions.
        private const int _splitterSize = 5;

        public CSplitter()
        {
            // Without ResizeRedraw, a resize repaints only the newly exposed area, leaving stale
            // copies of the centred grip behind.
            SetStyle(ControlStyles.ResizeRedraw, true);
            // Both dimensions start at 5; docking stretches one of them, so the remaining one sets
            // the bar's thickness.
            base.Size = new Size(_splitterSize, _splitterSize);
        }

        /// <summary>
        /// The Size property only forwards to base.Size; it is redeclared so the designer stops
        /// writing Size into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                base.Size = value;
            }
        }
        private Image GetPaintImage()
        {
            Rectangle B = new Rectangle(Point.Empty, Size);
            // Bitmap rejects a width or height below 1, so a collapsed or unsized splitter still
            // gets a 1x1 image instead of an exception.
            if (Width < 1) B.Width = 1;
            if (Height < 1) B.Height = 1;
            Bitmap image = new Bitmap(B.Width, B.Height);
            using (Graphics g = Graphics.FromImage(image))
            {
                using (Pen penH = new Pen(Color.FromArgb(180, 180, 180)))
                {
                    using (Pen penG = new Pen(Color.FromArgb(195, 195, 195)))
                    {
                        using (SolidBrush fillB = new SolidBrush(Color.FromArgb(227, 227, 227)))
                        {
                            using (Pen penW = new Pen(Color.FromArgb(245, 245, 245)))
                            {
                                // Border pens (top level lines) on grip.
                                bool vertSplit = Dock == DockStyle.Left || Dock == DockStyle.Right;
                                // Left or Right docking gives a tall, narrow bar; every other Dock
                                // value, including None and Fill, uses the horizontal-bar layout
                                // in the else branch.
                                if (vertSplit)
                                {
                                    // Left line, right line.
                                    g.DrawLine(penH, B.Left, B.Top, B.Left, B.Height);
                                    g.DrawLine(penH, B.Width - 1, B.Top, B.Width - 1, B.Height);
                                    // Fill splitter.
                                    g.FillRectangle(fillB, B.Left + 2, B.Top, B.Width - 3, B.Height);
                                    // Left, top line.
                                    g.DrawLine(penW, B.Left + 1, B.Top - 1, B.Left + 1, B.Height - 1);
                                    g.DrawLine(penW, B.Left + 1, B.Top, B.Width - 2, B.Top);
                                    // Grip.
                                    Rectangle G = new Rectangle(B.Left, B.Height / 2 - 4, B.Width, 8);
                                    // Grip (dark) horizontal lines.
                                    g.DrawLine(penG, G.Left + 1, G.Top, G.Width - 2, G.Top);
                                    // The 8-pixel grip band is centred vertically and alternates
                                    // dark lines at even offsets with light lines at odd offsets.
                                    // With Height 100, G.Top is 46, so dark lines fall at 46, 48,
                                    // 50 and 52.
                                    g.DrawLine(penG, G.Left + 1, G.Top + 2, G.Width - 2, G.Top + 2);
                                    g.DrawLine(penG, G.Left + 1, G.Top + 4, G.Width - 2, G.Top + 4);
                                    g.DrawLine(penG, G.Left + 1, G.Top + 6, G.Width - 2, G.Top + 6);
                                    // Grip (light) horizontal lines.
                                    g.DrawLine(penW, G.Left + 1, G.Top + 1, G.Width - 2, G.Top + 1);
                                    g.DrawLine(penW, G.Left + 1, G.Top + 3, G.Width - 2, G.Top + 3);
                                    g.DrawLine(penW, G.Left + 1, G.Top + 5, G.Width - 2, G.Top + 5);
                                    // The light lines at 47, 49, 51 and 53 in that example sit
                                    // just below each dark line, which makes the ridged look.
                                    g.DrawLine(penW, G.Left + 1, G.Top + 7, G.Width - 2, G.Top + 7);
                                }
                                else
                                {
                                    // Top line, bottom line.
                                    g.DrawLine(penH, B.Left, B.Top, B.Width, B.Top);
                                    g.DrawLine(penH, B.Left, B.Height - 1, B.Width, B.Height - 1);
                                    // Fill splitter.
                                    g.FillRectangle(fillB, B.Left + 1, B.Top + 1, B.Width - 1, B.Height - 2);
                                    // Left, top line.
                                    g.DrawLine(penW, B.Left + 1, B.Top + 1, B.Width - 1, B.Top + 1);
                                    g.DrawLine(penW, B.Left, B.Top + 1, B.Left, B.Height - 2);
                                    // Grip.
                                    Rectangle G = new Rectangle(B.Width / 2 - 4, B.Top, 8, B.Height);
                                    // Grip (dark) vertical lines.
                                    g.DrawLine(penG, G.Left, G.Top + 1, G.Left, G.Height - 2);
                                    // The same 8-pixel pattern runs sideways here. With Width 200,
                                    // G.Left is 96, dark lines fall at x 96, 98, 100 and 102, and
                                    // light lines at 97 to 103.
                                    g.DrawLine(penG, G.Left + 2, G.Top + 1, G.Left + 2, G.Height - 2);
                                    g.DrawLine(penG, G.Left + 4, G.Top + 1, G.Left + 4, G.Height - 2);
                                    g.DrawLine(penG, G.Left + 6, G.Top + 1, G.Left + 6, G.Height - 2);
                                    // Grip (light) vertical lines.
                                    g.DrawLine(penW, G.Left + 1, G.Top + 1, G.Left + 1, G.Height - 2);
                                    g.DrawLine(penW, G.Left + 3, G.Top + 1, G.Left + 3, G.Height - 2);
                                    g.DrawLine(penW, G.Left + 5, G.Top + 1, G.Left + 5, G.Height - 2);
                                    g.DrawLine(penW, G.Left + 7, G.Top + 1, G.Left + 7, G.Height - 2);
                                }
                            }
                        }
                    }
                }
            }
            // The caller owns the returned bitmap and must dispose it.
            return image;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The bitmap is rebuilt on every paint rather than cached, so it always matches the
            // current Size and Dock, and it is disposed right after drawing.
            using (Image image = GetPaintImage())
            {
                // Using the clip rectangle as both source and destination maps bitmap pixels 1:1
                // onto control pixels and copies only the invalid region.
                e.Graphics.DrawImage(image, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
            }
            // The base call comes last, so Paint event handlers draw on top of the custom bar.
            base.OnPaint(e);
        }
    }
}
