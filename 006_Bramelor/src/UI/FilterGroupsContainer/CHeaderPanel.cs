/*
 * Draws a CheckBox-based header entirely from bitmap resources. It shows three things: expanded or
 * collapsed, read from the parent CFilterGroupPanel's Collapsed; hover, read from the current
 * cursor position; and a pressed look while a mouse button or Space is held. Each paint composes
 * the whole control into an off-screen bitmap in GetPaintImage, and OnPaint then copies only the
 * invalidated region to the screen. The mouse, key and click overrides update the hover and
 * pressed flags and call Invalidate, so the next paint picks the matching images.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Bramelor.UI.FilterGroupsContainer
{
    [ToolboxItem(false)]
    internal sealed class CHeaderPanel: CheckBox
    {
        /// <summary>
        /// Side length in pixels of the square button image drawn at the left edge of the inner
        /// rectangle.
        /// </summary>
        private const int RowHeaderWidth = 17;
        /// <summary>
        /// Downward offset from the inner rectangle's top, used for both the button image and the
        /// cross.
        /// </summary>
        private const int RowHeaderPad = 2;
        /// <summary>
        /// Distance the caption is shifted right so it clears the button.
        /// </summary>
        private const int RowHeaderSize = 16;

        /// <summary>
        /// Flips each time the pointer crosses the inner rectangle's edge, so a repaint is
        /// requested only on entering or leaving; painting itself re-reads the cursor position
        /// rather than this flag.
        /// </summary>
        private bool m_bInRect = false;
        /// <summary>
        /// Pressed flag, set by Space key down or any mouse button down and cleared on the matching
        /// up; it selects the pushed button images.
        /// </summary>
        private bool m_bKeySpaceDown = false;


        public CHeaderPanel()
        {
            // With UserPaint and AllPaintingInWmPaint, all drawing happens in OnPaint; the empty
            // OnPaintBackground means no separate erase runs.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.UserMouse, true);

        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Repaints after the base click handling, so the cross and backgrounds reflect
            // whatever Collapsed value the parent reports at the next paint.
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Background
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(245, 245, 245)))
            {
                // The light grey shows through wherever the composed bitmap leaves pixels
                // transparent, since a new Bitmap starts empty.
                e.Graphics.FillRectangle(brush, e.ClipRectangle);
            }

            // Content
            using (Image img = GetPaintImage())
            {
                // Source and destination are the same clip rectangle, so only the invalidated part
                // is copied, pixel for pixel; the using statement disposes the bitmap that
                // GetPaintImage hands over.
                e.Graphics.DrawImage(img, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
            }


        }

        /// <summary>
        /// Left empty so the default background is not painted; OnPaint fills the background
        /// itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        /// <summary>
        /// Returns a new bitmap sized to the control, which the caller must dispose. The background
        /// and button images are chosen from IsClosed, hover and the pressed flag, then the cross,
        /// caption and focus cue are drawn over them.
        /// </summary>
        private Image GetPaintImage()
        {
            Image imgBuffer = new Bitmap(Width, Height);

            using (Graphics gr = Graphics.FromImage(imgBuffer))
            {
                Rectangle rect = GetInnerSurfaceRect();
                // MousePosition is in screen coordinates; converting it lets hover be tested
                // against the client-space inner rectangle on every paint.
                Point pt = PointToClient(MousePosition);
                bool bInSurface = rect.Contains(pt);
                // Collapsed cases: hovered and pressed uses the open_hover background with the
                // pushed-hovered button; hovered only uses close_hover with the hovered button;
                // not hovered uses close_idle with the pushed or idle button.
                if (IsClosed)
                {
                    if (bInSurface)
                    {
                        if (m_bKeySpaceDown)
                        {
                            // Each resource image and its resized copy are disposed right after
                            // drawing; backgrounds go at the origin at control size, buttons at
                            // the inner rectangle's left edge moved down by RowHeaderPad.
                            using (Image imgRes = Bramelor.Properties.Resources.ExpandPanel_open_hover as Image)
                            using (Image imgBack = imgRes.Resize(Size, 8, 8, 8, 8))
                                gr.DrawImage(imgBack, Point.Empty);
                            using (Image imgBtnRes = Bramelor.Properties.Resources.BtnPushedHovered as Image)
                            using(Image img = imgBtnRes.Resize(new Size(RowHeaderWidth, RowHeaderWidth), 8, 8, 8, 8))
                            gr.DrawImage(img, new Point(rect.X, rect.Y + RowHeaderPad));
                        }
                        else
                        {
                            using (Image imgRes = Bramelor.Properties.Resources.ExpandPanel_close_hover as Image)
                            using (Image imgBack = imgRes.Resize(Size, 8, 8, 8, 8))
                                gr.DrawImage(imgBack, Point.Empty);
                            using (Image imgBtnRes = Bramelor.Properties.Resources.BtnHovered as Image)
                            using(Image img = imgBtnRes.Resize(new Size(RowHeaderWidth, RowHeaderWidth), 8, 8, 8, 8))
                            gr.DrawImage(img, new Point(rect.X, rect.Y + RowHeaderPad));
                        }
                    }
                    else
                    {
                        using (Image imgRes = Bramelor.Properties.Resources.ExpandPanel_close_idle as Image)
                        using (Image imgBack = imgRes.Resize(Size, 8, 8, 8, 8))
                            gr.DrawImage(imgBack, Point.Empty);
                        if (m_bKeySpaceDown)
                        {
                            using (Image imgBtnRes = Bramelor.Properties.Resources.BtnPushed as Image)
                            using(Image img = imgBtnRes.Resize(new Size(RowHeaderWidth, RowHeaderWidth), 8, 8, 8, 8))
                            gr.DrawImage(img, new Point(rect.X, rect.Y + RowHeaderPad));
                        }
                        else
                        {
                            using (Image imgBtnRes = Bramelor.Properties.Resources.BtnIdle as Image)
                            using (Image img = imgBtnRes.Resize(new Size(RowHeaderWidth, RowHeaderWidth), 8, 8, 8, 8))
                            gr.DrawImage(img, new Point(rect.X, rect.Y + RowHeaderPad));
                        }
                    }
                }
                else
                {
                    // Expanded cases: hovered and pressed uses the open_idle background with the
                    // pushed-hovered button; hovered only uses open_hover with the hovered button;
                    // not hovered uses open_idle with the pushed or idle button.
                    if (bInSurface)
                    {
                        if (m_bKeySpaceDown)
                        {
                            using (Image imgRes = Bramelor.Properties.Resources.ExpandPanel_open_idle as Image)
                            using (Image imgBack = imgRes.Resize(Size, 8, 8, 8, 8))
                                gr.DrawImage(imgBack, Point.Empty);
                            using (Image imgBtnRes = Bramelor.Properties.Resources.BtnPushedHovered as Image)
                            using (Image img = imgBtnRes.Resize(new Size(RowHeaderWidth, RowHeaderWidth), 8, 8, 8, 8))
                            gr.DrawImage(img, new Point(rect.X, rect.Y + RowHeaderPad));
                        }
                        else
                        {
                            using (Image imgRes = Bramelor.Properties.Resources.ExpandPanel_open_hover as Image)
                            using (Image imgBack = imgRes.Resize(Size, 8, 8, 8, 8))
                                gr.DrawImage(imgBack, Point.Empty);
                            using (Image imgBtnRes = Bramelor.Properties.Resources.BtnHovered as Image)
                            using (Image img = imgBtnRes.Resize(new Size(RowHeaderWidth, RowHeaderWidth), 8, 8, 8, 8))
                                gr.DrawImage(img, new Point(rect.X, rect.Y + RowHeaderPad));
                        }
                    }
                    else
                    {
                        using (Image imgRes = Bramelor.Properties.Resources.ExpandPanel_open_idle as Image)
                        using (Image imgBack = imgRes.Resize(Size, 8, 8, 8, 8))
                            gr.DrawImage(imgBack, Point.Empty);
                        if (m_bKeySpaceDown)
                        {
                            using (Image imgBtnRes = Bramelor.Properties.Resources.BtnPushed as Image)
                            using (Image img = imgBtnRes.Resize(new Size(RowHeaderWidth, RowHeaderWidth), 8, 8, 8, 8))
                                gr.DrawImage(img, new Point(rect.X, rect.Y + RowHeaderPad));
                        }
                        else
                        {
                            using (Image imgBtnRes = Bramelor.Properties.Resources.BtnIdle as Image)
                            using (Image img = imgBtnRes.Resize(new Size(RowHeaderWidth, RowHeaderWidth), 8, 8, 8, 8))
                                gr.DrawImage(img, new Point(rect.X, rect.Y + RowHeaderPad));
                        }
                    }
                }



                // The cross origin sits 6 pixels right of and 8 pixels below the inner rectangle's
                // corner, e.g. (6,8) for a rectangle at (0,0); it is orange while hovered and grey
                // otherwise.
                DrawCross(gr, new Point(rect.X + 6, rect.Y + RowHeaderPad + 6), bInSurface ? Color.FromArgb(237, 149, 100) : Color.FromArgb(140, 140, 140));

                StringFormat sf = new StringFormat();
                sf.FormatFlags = StringFormatFlags.LineLimit;
                sf.Trimming = StringTrimming.EllipsisCharacter;
                sf.LineAlignment = StringAlignment.Center;
                using (SolidBrush brush = new SolidBrush(ForeColor))
                {
                    // For a 200×24 inner rectangle at (0,0), the caption area becomes x 16, y 3,
                    // width 183, height 17; LineLimit keeps only whole lines, overflow ends in an
                    // ellipsis, and text is centred vertically.
                    Rectangle rcText = rect;
                    rcText.X += RowHeaderSize;
                    rcText.Width -= RowHeaderSize + 1;
                    rcText.Y += 3;
                    rcText.Height -= 7;

                    gr.DrawString(Text, Font, brush, rcText, sf);
                }

                // Drawn only when focused and Windows asks for keyboard cues, starting one pixel
                // below the inner top and one pixel shorter.
                if (Focused && this.ShowFocusCues)
                {
                    ControlPaint.DrawFocusRectangle(gr, new Rectangle(rect.Left, rect.Top + 1, rect.Width, rect.Height - 1));
                }
            }

            return imgBuffer;
        }


        /// <summary>
        /// Draws a 5-pixel horizontal bar 2 pixels below point, plus a vertical bar through its
        /// middle when collapsed, giving a plus or a minus; for point (6,8) that is (6,10)-(10,10)
        /// and (8,8)-(8,12).
        /// </summary>
        private void DrawCross(Graphics _oGraphics, Point point, Color color)
        {
            using (Pen pen = new Pen(color))
            {
                if (!IsClosed)
                {
                    _oGraphics.DrawLine(pen, point.X, point.Y + 2, point.X + 4, point.Y + 2);
                }
                else
                {
                    _oGraphics.DrawLine(pen, point.X, point.Y + 2, point.X + 4, point.Y + 2);
                    _oGraphics.DrawLine(pen, point.X + 2, point.Y, point.X + 2, point.Y + 4);
                }
            }
        }

        /// <summary>
        /// The inner surface is DisplayRectangle unchanged; the hover test, button position,
        /// caption area and focus rectangle all derive from it.
        /// </summary>
        private Rectangle GetInnerSurfaceRect()
        {
            Rectangle rect = DisplayRectangle;
            return rect;
        }
   
        /// <summary>
        /// Collapsed state is not stored here but read from the parent on each access; without a
        /// CFilterGroupPanel parent, the header always reports collapsed and draws a plus.
        /// </summary>
        private bool IsClosed
        {
           get
           {
               if (this.Parent is CFilterGroupPanel)
               {
                   return (this.Parent as CFilterGroupPanel).Collapsed;
               }
               return true;
           }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Invalidates only when containment differs from the flag, so moving within or outside
            // the rectangle causes no repaint.
            if (m_bInRect != GetInnerSurfaceRect().Contains(e.Location))
            {
                m_bInRect = !m_bInRect;
                this.Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            if (kevent.KeyCode == Keys.Space)
            {
                // Only Space drives the pressed look; the base call runs for every key, so normal
                // CheckBox key handling remains.
                m_bKeySpaceDown = true;
                this.Invalidate();
            }

            base.OnKeyDown(kevent);

        }

        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            if (kevent.KeyCode == Keys.Space)
            {
                m_bKeySpaceDown = false;
                this.Invalidate();
            }

            base.OnKeyUp(kevent);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Any mouse button counts as pressed, with no check of e.Button or the location.
            m_bKeySpaceDown = true;
            this.Invalidate();
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Cleared before the base runs, so the repaint requested here already shows the
            // released button.
            m_bKeySpaceDown = false;
            this.Invalidate();

            base.OnMouseUp(mevent);

        }

    }
}
