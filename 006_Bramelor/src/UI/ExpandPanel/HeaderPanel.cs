/*
 * A CheckBox drawn entirely in user code that serves as the clickable header of a GroupPanel. It
 * reads its collapsed state, error flag, error text, icon and drawing style from the parent
 * GroupPanel, and the style from the ExpandableGroupsContainer above that. It tracks hover and
 * pressed state in two fields and invalidates whenever either changes. OnPaint copies the clip
 * region from a bitmap built by GetPaintImage, which chooses resource images by collapsed,
 * enabled, hover and pressed state in one of two layouts, then draws the text, focus cue and, in
 * the extended layout, a separator. The Left and Right arrow keys collapse or expand the group
 * only in the non-extended layout.
 */
using Bramelor.Properties;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace Bramelor.UI.ExpandPanel
{
    [ToolboxItem(false)]
    public sealed class HeaderPanel : CheckBox
    {
        #region Fields (2)

        /// <summary>
        /// Whether the pointer was last seen inside the inner surface, so OnMouseMove repaints only
        /// when the pointer crosses that boundary.
        /// </summary>
        private bool _inRect = false;
        /// <summary>
        /// Pressed state, set by Space or any mouse button going down and cleared when it is
        /// released. The painter uses it to choose the pushed images.
        /// </summary>
        private bool _keySpaceDown = false;

        #endregion Fields 


        #region Constructors (1)

        /// <summary>
        /// UserPaint and AllPaintingInWmPaint hand all drawing to OnPaint. Together with the empty
        /// OnPaintBackground, GetPaintImage alone decides every pixel.
        /// </summary>
        public HeaderPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.UserMouse, true);
        }

        #endregion Constructors 


        #region Properties (5)

        public Boolean UseExtendedDrawType
        {
            get
            {
                // With a GroupPanel parent, the flag comes from an ExpandableGroupsContainer
                // grandparent, and defaults to true when there is no such container. Without a
                // GroupPanel parent the result is false.
                if (Parent is GroupPanel)
                {
                    if ((Parent as GroupPanel).Parent is ExpandableGroupsContainer)
                    {
                        return ((Parent as GroupPanel).Parent as ExpandableGroupsContainer).UseExtendedDrawType;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                    return false;
            }
        }

        public Boolean ErrorField
        {
            get
            {
                // Mirrors the parent GroupPanel's error flag, and is false when there is no such
                // parent.
                if (Parent is GroupPanel)
                {
                    return (Parent as GroupPanel).ErrorField;
                }
                else
                    return false;
            }
        }

        public Image Image
        {
            get
            {
                // Returns the parent GroupPanel's image, or null when the parent is not a
                // GroupPanel.
                return Parent is GroupPanel
                    ? (Parent as GroupPanel).Image ?? (Parent as GroupPanel).Image
                    : null;
            }
        }

        private Image ErrorImage
        {
            get
            {
                // Drawn in the 16x16 icon slot in place of Image when ErrorField is true.
                // GetPaintImage disposes it after drawing.
                return Resources.error;
            }
        }

        private Boolean IsClosed
        {
            get
            {
                // Without a GroupPanel parent the header counts as collapsed, so it draws the
                // closed images and the plus sign.
                if (Parent is GroupPanel)
                {
                    return (Parent as GroupPanel).Collapsed;
                }
                else
                    return true;
            }
        }

        #endregion Properties 


        #region Event-Handlers

        // Methods (9)

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            // ErrorField is true only with a GroupPanel parent, which makes the cast below hold.
            // The balloon is anchored to the same 16x16 slot at X+20, Y+4 where GetPaintImage
            // draws the error icon.
            if (ErrorField)
            {
                Rectangle rect = GetInnerSurfaceRect();
                rect.X = rect.X + 16 + 4;
                rect.Y = rect.Y + 4;
                rect.Size = new Size(16, 16);
                this.ShowBalloon(
                    "Error",
                    (Parent as GroupPanel).ErrorString,
                    ToolTipIcon.Error, AnchorStyles.Top, rect, 5000);
            }
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Repaints after the base click handling so the header picks up any state change the
            // click caused.
            Invalidate();
        }

        /// <summary>
        /// Performs custom painting.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // A bitmap of the whole control is built on every paint, and only the clip rectangle
            // is copied to the screen. The using statement disposes the bitmap afterwards.
            using (Image img = GetPaintImage())
            {
                e.Graphics.DrawImage(img,
                    e.ClipRectangle,
                    e.ClipRectangle,
                    GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Left empty on purpose because GetPaintImage fills the full background itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Repaints only when the pointer crosses the surface edge. For example, moving from
            // outside to inside flips _inRect from false to true and invalidates once, while
            // further moves inside cause no repaint.
            if (_inRect != GetInnerSurfaceRect().Contains(e.Location))
            {
                _inRect = !_inRect;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Space gives the same pushed look as a mouse press.
            if (e.KeyCode == Keys.Space)
            {
                _keySpaceDown = true;
                Invalidate();
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // The pressed state is released before any arrow handling, and Space is the only key
            // that clears it.
            if (e.KeyCode == Keys.Space)
            {
                _keySpaceDown = false;
                Invalidate();
            }
            // In the non-extended layout, Left collapses an expanded group and Right expands a
            // collapsed one. ExpandCollapse is called only when the state actually differs, so
            // repeated presses do nothing.
            if (!UseExtendedDrawType)
            {
                GroupPanel gr = Parent as GroupPanel;
                switch (e.KeyCode)
                {
                    case Keys.Left:
                        if (!gr.Collapsed)
                            gr.ExpandCollapse();
                        break;
                    case Keys.Right:
                        if (gr.Collapsed)
                            gr.ExpandCollapse();
                        break;
                }
            }
            base.OnKeyUp(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Any mouse button shows the pushed look. The hover part of that look is decided
            // separately from the live cursor position at paint time.
            _keySpaceDown = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _keySpaceDown = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        #endregion Event-Handlers

        #region Methods (4)

        // Private Methods (4) 

        private Rectangle GetInnerSurfaceRect()
        {
            // The inner surface is the whole DisplayRectangle. Hit testing, icon positions and
            // text positions are all measured from it.
            return DisplayRectangle;
        }

        private void DrawCross(Graphics graphics,
                               Point point,
                               Color color)
        {
            // A disabled header uses a fixed light grey whatever colour is passed in.
            using (Pen pen = new Pen(Enabled
                                         ? color
                                         : Color.FromArgb(200, 200, 200)))
            {
                // Draws a 5-pixel horizontal stroke for the minus sign, and adds a vertical stroke
                // through its middle when collapsed to make a plus. For example, point (6,8) gives
                // (6,10)-(10,10) and (8,8)-(8,12).
                if (!IsClosed)
                {
                    graphics.DrawLine(pen,
                                      point.X, point.Y + 2,
                                      point.X + 4, point.Y + 2);
                }
                else
                {
                    graphics.DrawLine(pen,
                                      point.X, point.Y + 2,
                                      point.X + 4, point.Y + 2);
                    graphics.DrawLine(pen,
                                      point.X + 2, point.Y,
                                      point.X + 2, point.Y + 4);
                }
            }
        }

        private void DrawSeparator(Graphics gr)
        {
            #region Prepare

            // Draws three 1-pixel rows at Height-3, Height-2 and Height-1. Each row has a gradient
            // over the left 30% of the width, a mirrored gradient over the right 30%, and a solid
            // middle in the inner colour. For example, Width 200 gives outerBoundWidth 60,
            // gradients over 0-59 and 140-199, and a solid fill from 60 with width 81.
            int linePosY = Height - 3;
            int outerBoundWidth = (Int32)(Width * 0.3);

            #endregion

            #region Draw separator

            //1 - визуальная линия
            using (Brush brush =
                new LinearGradientBrush(new Rectangle(0, linePosY, outerBoundWidth, 1),
                                        Color.FromArgb(237, 237, 237),
                                        Color.FromArgb(240, 240, 240),
                                        LinearGradientMode.Horizontal))
            {
                gr.FillRectangle(brush,
                                 0, linePosY,
                                 outerBoundWidth, 1);
            }

            using (Brush brush =
                new LinearGradientBrush(new Rectangle(Width - outerBoundWidth, linePosY, outerBoundWidth, 1),
                                        Color.FromArgb(240, 240, 240),
                                        Color.FromArgb(237, 237, 237),
                                        LinearGradientMode.Horizontal))
            {
                gr.FillRectangle(brush,
                                 Width - outerBoundWidth, linePosY,
                                 outerBoundWidth, 1);
            }

            using (Brush brush = new SolidBrush(Color.FromArgb(240, 240, 240)))
            {
                gr.FillRectangle(brush,
                                 outerBoundWidth,
                                 linePosY,
                                 Width - 2 * outerBoundWidth + 1, 1);
            }

            //2 - отступ снизу
            using (Brush brush =
                new LinearGradientBrush(new Rectangle(0, linePosY + 1, outerBoundWidth, 1),
                                        Color.FromArgb(232, 232, 232),
                                        Color.FromArgb(209, 209, 209),
                                        LinearGradientMode.Horizontal))
            {
                gr.FillRectangle(brush,
                                 0, linePosY + 1,
                                 outerBoundWidth, 1);
            }

            using (Brush brush =
                new LinearGradientBrush(new Rectangle(Width - outerBoundWidth, linePosY + 1, outerBoundWidth, 1),
                                        Color.FromArgb(209, 209, 209),
                                        Color.FromArgb(232, 232, 232),
                                        LinearGradientMode.Horizontal))
            {
                gr.FillRectangle(brush,
                                 Width - outerBoundWidth, linePosY + 1,
                                 outerBoundWidth, 1);
            }

            using (Brush brush = new SolidBrush(Color.FromArgb(209, 209, 209)))
            {
                gr.FillRectangle(brush,
                                 outerBoundWidth,
                                 linePosY + 1,
                                 Width - 2 * outerBoundWidth + 1,
                                 1);
            }

            //3 - тень снизу, полоса
            using (Brush brush =
                new LinearGradientBrush(new Rectangle(0, linePosY + 2, outerBoundWidth, 1),
                                        Color.FromArgb(240, 240, 240),
                                        Color.FromArgb(252, 252, 252),
                                        LinearGradientMode.Horizontal))
            {
                gr.FillRectangle(brush,
                                 0, linePosY + 2,
                                 outerBoundWidth, 1);
            }

            using (Brush brush =
                new LinearGradientBrush(new Rectangle(Width - outerBoundWidth, linePosY + 2, outerBoundWidth, 1),
                                        Color.FromArgb(252, 252, 252),
                                        Color.FromArgb(240, 240, 240),
                                        LinearGradientMode.Horizontal))
            {
                gr.FillRectangle(brush,
                                 Width - outerBoundWidth, linePosY + 2,
                                 outerBoundWidth, 1);
            }

            using (Brush brush = new SolidBrush(Color.FromArgb(252, 252, 252)))
            {
                gr.FillRectangle(brush,
                                 outerBoundWidth,
                                 linePosY + 2,
                                 Width - 2 * outerBoundWidth + 1,
                                 1);
            }

            #endregion
        }

        /// <summary>
        /// Gets the image to paint on the control.
        /// </summary>
        /// <returns>An <see cref="T:System.Drawing.Image"/> to paint on the control.</returns>
        private Image GetPaintImage()
        {
            // Returns a new bitmap that the caller owns and must dispose, which OnPaint does.
            Bitmap img = new Bitmap(Width, Height);
            using (Graphics gr = Graphics.FromImage(img))
            {
                // The background colour depends on the layout: 237 grey for the extended layout
                // and 245 grey for the other.
                using (SolidBrush bgBrush = new SolidBrush(
                    UseExtendedDrawType
                    ? Color.FromArgb(237, 237, 237)
                    : Color.FromArgb(245, 245, 245)))
                {
                    gr.FillRectangle(bgBrush, ClientRectangle);
                }

                Rectangle surfaceRect = GetInnerSurfaceRect();
                // Hover is taken from the live cursor position rather than from _inRect, so the
                // image matches where the pointer is at paint time.
                Point pt = this.PointToClient(Control.MousePosition);
                Boolean insideRect = surfaceRect.Contains(pt);

                Image btnImage;
                if (!UseExtendedDrawType)
                {
                    #region Параметры кнопки - собственный дизайн

                    // Disabled takes precedence over hover and press, so a disabled header always
                    // gets BtnDisable whatever _keySpaceDown is. Among enabled states, hover is
                    // checked first and press second.
                    if (IsClosed)
                    {
                        if (!Enabled)
                        {
                            using (Image source = Resources.ExpandPanel_close_idle)
                            using (Image back = source.Resize(Size, 8, 8, 8, 8))
                                gr.DrawImage(back, Point.Empty);
                            btnImage = Resources.BtnDisable;
                        }
                        else if (insideRect)
                        {
                            if (_keySpaceDown)
                            {
                                using (Image source = Resources.ExpandPanel_open_hover)
                                using (Image back = source.Resize(Size, 8, 8, 8, 8))
                                    gr.DrawImage(back, Point.Empty);
                                btnImage = Resources.BtnPushedHovered;
                            }
                            else
                            {
                                using (Image source = Resources.ExpandPanel_close_hover)
                                using (Image back = source.Resize(Size, 8, 8, 8, 8))
                                    gr.DrawImage(back, Point.Empty);
                                btnImage = Resources.BtnHovered;
                            }
                        }
                        else
                        {
                            using (Image source = Resources.ExpandPanel_close_idle)
                            using (Image back = source.Resize(Size, 8, 8, 8, 8))
                                gr.DrawImage(back, Point.Empty);
                            if (_keySpaceDown)
                            {
                                btnImage = Resources.BtnPushed;
                            }
                            else
                            {
                                btnImage = Resources.BtnIdle;
                            }
                        }
                    }
                    else
                    {
                        if (!Enabled)
                        {
                            using (Image source = Resources.ExpandPanel_close_idle)
                            using (Image back = source.Resize(Size, 8, 8, 8, 8))
                                gr.DrawImage(back, Point.Empty);
                            btnImage = Resources.BtnDisable;
                        }
                        else if (insideRect)
                        {
                            if (_keySpaceDown)
                            {
                                using (Image source = Resources.ExpandPanel_open_idle)
                                using (Image back = source.Resize(Size, 8, 8, 8 ,8))
                                    gr.DrawImage(back, Point.Empty);
                                btnImage = Resources.BtnPushedHovered;
                            }
                            else
                            {
                                using (Image source = Resources.ExpandPanel_open_hover)
                                using (Image back = source.Resize(Size, 8, 8, 8, 8))
                                    gr.DrawImage(back, Point.Empty);
                                btnImage = Resources.BtnHovered;
                            }
                        }
                        else
                        {
                            using (Image source = Resources.ExpandPanel_open_idle)
                            using (Image back = source.Resize(Size, 8, 8, 8, 8))
                                gr.DrawImage(back, Point.Empty);
                            if (_keySpaceDown)
                            {
                                btnImage = Resources.BtnPushed;
                            }
                            else
                            {
                                btnImage = Resources.BtnIdle;
                            }
                        }
                    }

                    // The button image and its 17x17 resized copy are both disposed after drawing.
                    using (btnImage)
                    using (Image btnSized = btnImage.Resize(new Size(17, 17), 8, 8, 8, 8))
                        gr.DrawImage(btnSized, new Point(surfaceRect.X, surfaceRect.Y + 2));

                    // The cross is drawn at offset 6 inside the 17-pixel button placed at Y+2,
                    // which centres the 5-pixel mark because (17-5)/2 is 6. It is orange while
                    // hovered and grey otherwise.
                    DrawCross(gr,
                              new Point(surfaceRect.X + 6, surfaceRect.Y + 2 + 6),
                              insideRect
                                  ? Color.FromArgb(237, 149, 100)
                                  : Color.FromArgb(140, 140, 140));

                    // The error icon takes precedence over the parent's Image, and both use the
                    // same slot 20 pixels to the right of the button.
                    if (ErrorField)
                    {
                        using (Image errorImage = ErrorImage)
                            gr.DrawImage(errorImage, surfaceRect.X + 16 + 4, surfaceRect.Y + 4, 16, 16);
                    }
                    else if (Image != null)
                    {
                        gr.DrawImage(Image, surfaceRect.X + 16 + 4, surfaceRect.Y + 4, 16, 16);
                    }

                    // Text is centred vertically and cut with an ellipsis when it does not fit.
                    StringFormat stringFormatDimensions = new StringFormat();
                    stringFormatDimensions.FormatFlags = StringFormatFlags.LineLimit; //обрывать строку по вертикали
                    stringFormatDimensions.Trimming = StringTrimming.EllipsisCharacter;
                    stringFormatDimensions.LineAlignment = StringAlignment.Center;

                    using (Brush brush = new SolidBrush(
                        Enabled
                        ? ForeColor
                        : Color.FromArgb(200, 200, 200)))
                    {
                        // The text box starts 16 pixels to the right, is 17 narrower, 3 lower and
                        // 7 shorter, and moves a further 20 right when an icon is shown. For
                        // example, a 200x24 surface at (0,0) with an icon gives (36,3) with size
                        // 163x17.
                        Rectangle textRect = surfaceRect;
                        textRect.X += 16;
                        textRect.Width -= 17;
                        textRect.Y += 3;
                        textRect.Height -= 7;
                        if (ErrorField || Image != null)
                        {
                            textRect.X += 20;
                            textRect.Width -= 20;
                        }
                        gr.DrawString(Text,
                                      Font,
                                      brush,
                                      textRect,
                                      stringFormatDimensions);
                    }


                    // The focus cue appears only when the control has focus and keyboard cues are
                    // enabled. It is inset one pixel from the top.
                    if (Focused && ShowFocusCues)
                    {
                        ControlPaint.DrawFocusRectangle(gr,
                                                        new Rectangle(surfaceRect.Left,
                                                                      surfaceRect.Top + 1,
                                                                      surfaceRect.Width,
                                                                      surfaceRect.Height - 1));
                    }

                    #endregion
                }
                else // нативный дизайн виндоус
                {
                    #region Параметры кнопки

                    // In the extended layout the group icon follows only the hover and enabled
                    // states. The pressed state changes only the button image.
                    Image currGroupIcon;

                    if (IsClosed)
                    {
                        if (!Enabled)
                        {
                            btnImage = Resources.ElementGroupBtn_disabled;
                            currGroupIcon = Resources.ElementGroupIcoClosed_disabled;
                        }
                        else if (insideRect)
                        {
                            currGroupIcon = Resources.ElementGroupIcoClosed_hovered;

                            if (_keySpaceDown) btnImage = Resources.ElementGroupBtn_pushedhovered;
                            else btnImage = Resources.ElementGroupBtn_hovered;
                        }
                        else
                        {
                            currGroupIcon = Resources.ElementGroupIcoClosed_idle;
                            if (_keySpaceDown) btnImage = Resources.ElementGroupBtn_pushed;
                            else btnImage = Resources.ElementGroupBtn_idle;
                        }
                    }
                    else
                    {
                        if (!Enabled)
                        {
                            btnImage = Resources.ElementGroupBtn_disabled;
                            currGroupIcon = Resources.ElementGroupIcoOpened_disabled;
                        }
                        else if (insideRect)
                        {
                            currGroupIcon = Resources.ElementGroupIcoOpened_hovered;
                            if (_keySpaceDown) btnImage = Resources.ElementGroupBtn_pushedhovered;
                            else btnImage = Resources.ElementGroupBtn_hovered;
                        }
                        else
                        {
                            currGroupIcon = Resources.ElementGroupIcoOpened_idle;
                            if (_keySpaceDown) btnImage = Resources.ElementGroupBtn_pushed;
                            else btnImage = Resources.ElementGroupBtn_idle;
                        }
                    }

                    // The button is drawn at 20x20 at (2,2) and the group icon at 12x12 at (6,7)
                    // within the surface. Both are disposed after drawing.
                    using (btnImage)
                        gr.DrawImage(btnImage, surfaceRect.X + 2, surfaceRect.Y + 2, 20, 20);
                    using (currGroupIcon)
                        gr.DrawImage(currGroupIcon, surfaceRect.X + 6, surfaceRect.Y + 7, 12, 12);

                    #endregion

                    #region Текст заголовка

                    StringFormat stringFormatDimensions = new StringFormat();
                    stringFormatDimensions.FormatFlags = StringFormatFlags.LineLimit; //обрывать строку по вертикали
                    stringFormatDimensions.Trimming = StringTrimming.EllipsisCharacter;
                    stringFormatDimensions.LineAlignment = StringAlignment.Center;

                    using (Brush brush = new SolidBrush(
                        Enabled
                        ? ForeColor
                        : Color.FromArgb(200, 200, 200)))
                    {
                        // The text starts after the 22-pixel button area and is 5 shorter, leaving
                        // the separator rows clear. For example, a 200x24 surface at (0,0) gives
                        // (22,0) with size 177x19.
                        Rectangle textRect = surfaceRect;
                        textRect.X += 22;
                        textRect.Width -= 23;
                        textRect.Y = textRect.Y;
                        textRect.Height -= 5;

                        gr.DrawString(Text,
                                      Font,
                                      brush,
                                      textRect,
                                      stringFormatDimensions);
                    }

                    #endregion

                    #region Ободок вокруг заголовка

                    // The focus rectangle is inset one pixel on each side and is 4 pixels shorter.
                    // For a surface starting at the top of the control, it therefore ends above
                    // the separator rows that begin at Height-3.
                    if (Focused && ShowFocusCues)
                    {
                        ControlPaint.DrawFocusRectangle(gr,
                                                        new Rectangle(surfaceRect.Left + 1,
                                                                      surfaceRect.Top + 1,
                                                                      surfaceRect.Width - 2,
                                                                      surfaceRect.Height - 1 - 3));
                    }

                    #endregion

                    #region Разделитель-полоска

                    // The separator is drawn last so it lies over the background fill.
                    DrawSeparator(gr);

                    #endregion
                }
            }

            return img;
        }

        #endregion Methods 
    }
}
