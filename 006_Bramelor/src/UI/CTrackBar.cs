/*
 * Shows a TrackBar that draws itself from resource bitmaps and handles the mouse itself, with
 * UserPaint and UserMouse set. Each paint builds a client-sized bitmap in GetPaintImage and copies
 * the clip region to the screen. That bitmap holds a background strip (error, enabled or
 * disabled), tick marks and a thumb image chosen by orientation, tick style, focus, press and
 * hover. GetButtonRect maps a value to its thumb rectangle; drawing uses it for ticks, and mouse
 * handling scans every value through it to turn a point back into a value. Readonly blocks value
 * changes and the hover and press looks. An error string set through ISetError turns the track to
 * its error look and shows a balloon on hover.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI
{
    public class CTrackBar:TrackBar,ISetError
    {
        /// <summary>
        /// Null or empty means no error; only SetErrorString changes it.
        /// </summary>
        private string _errorString;
        public CTrackBar()
        {
            // With UserPaint the overridden OnPaint and OnPaintBackground do all drawing; with
            // UserMouse the mouse overrides below decide value changes instead of native thumb
            // tracking.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.UserMouse, true);
            Readonly = false;
            Image = null;
        }
        #region custom=====================================================================
        /// <summary>
        /// Only stored here; every input handler and the paint code check it before changing Value
        /// or showing hover, press or error looks.
        /// </summary>
        private bool _readonly;
        [System.ComponentModel.DefaultValue(false)]
        public bool Readonly
        {
            get { return _readonly; }
            set { _readonly = value; }
        }

        /// <summary>
        /// When set, drawn at the top-left under the track and thumb, and tick marks are then not
        /// drawn.
        /// </summary>
        private Image _image;
        [System.ComponentModel.DefaultValue(null)]
        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }

        #endregion========================================================================

        /* Methods */
        #region ISetError Members
        public bool EditingControl
        {
            get { return true; }
        }

        public bool ErrorField
        {
            // Any non-empty error string counts as an error.
            get { return !string.IsNullOrEmpty(_errorString); }
        }

        public void SetErrorString(string errorString)
        {
            _errorString = errorString;
            // Repaints so the track switches between its error and normal background.
            Invalidate();
        }
        #endregion
        /// <summary>
        /// Set by mouse down and by most key downs, cleared by mouse up and any key up; paint uses
        /// it for the pressed look and OnMouseMove for dragging.
        /// </summary>
        private bool _isPushed = false;
        private bool Pushed
        {
            get
            {
                return _isPushed;
            }
            set
            {
                // Repaints only on an actual change and only when editable, since paint ignores
                // Pushed while Readonly.
                if (_isPushed != value)
                {
                    _isPushed = value;
                    if (!Readonly)
                        Invalidate();
                }
            }
        }
        public override Size MaximumSize 
        {
            get 
            {
                // Caps the cross-axis size at 40 pixels while keeping the base limit along the
                // track.
                return Orientation == Orientation.Horizontal ? new Size(base.MaximumSize.Width, 40) : new Size(40, base.MaximumSize.Height);
            }
            set
            {
                base.MaximumSize = value;
            }
        }
        public override Size MinimumSize
        {
            get
            {
                // Returns a fixed 43x40 (or 40x43 when vertical) regardless of what was last
                // assigned.
                return Orientation == Orientation.Horizontal ? new Size(43, 40) : new Size(40, 43);
            }
            set
            {
                base.MinimumSize = value;
            }
        }
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            if (ErrorField && !Readonly)
            {
                // Shown only when an error is set and the control is editable, anchored to the top
                // of the client rectangle.
                ControlExtension.ShowBalloon(this, "Error", _errorString, ToolTipIcon.Error, AnchorStyles.Top, ClientRectangle, 5000);
            } 
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The bitmap is rebuilt on every paint and disposed right after; because it matches
            // the client size, the clip rectangle serves as both source and destination.
            using (Image paintImage = GetPaintImage())
            {
                e.Graphics.DrawImage(paintImage, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
            }
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Fills only the clip area with BackColor; the track itself comes from GetPaintImage.
            using (Brush p = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(p, e.ClipRectangle);
            }
        }

        private Rectangle GetButtonRect()
        {
            return GetButtonRect(Value);
        }
        private Rectangle GetButtonRect(int value)
        {
            int x; 
            if (Orientation == Orientation.Horizontal)
            {
                // The thumb is 13 px along the track (6 + 7), so the usable length is Width - 13.
                // Example: Width 113, range 0..10 gives 100 / 10 = 10 px per step, so value 5 puts
                // the thumb at x 50 and value 10 at x 100, ending exactly at Width. The 13x22
                // thumb is centred vertically at Height/2 - 11.
                x = (int)((double)(Width - 6 - 7) / (Maximum - Minimum) * (value - Minimum));
                return new Rectangle(x, Height / 2 - 11, 13, 22);
            }
            else
            {
                // Same mapping along the height, with Minimum at the top and larger values lower
                // down; the 22x13 thumb is centred horizontally.
                x = (int)((double)(Height - 6 - 7) / (Maximum - Minimum) * (value - Minimum));
                return new Rectangle(Width / 2 - 11, x, 22, 13);

            }
        }
        /// <summary>
        /// Last known hover state, so OnMouseMove repaints only when the pointer crosses the thumb
        /// edge.
        /// </summary>
        private bool _isMouseMoveInButton = false;
        protected virtual Image GetPaintImage()
        {
            Rectangle rect = GetButtonRect();
            // Hover is read from the live cursor position, so every paint, whatever triggered it,
            // shows the current hover state.
            Point p = PointToClient(MousePosition);
            bool pInButton = rect.Contains(p);
            // The caller owns and disposes the returned bitmap.
            Image fImage = new Bitmap(Width, Height);
            using (Graphics g = Graphics.FromImage(fImage))
            {
                Image fBgImage;
                Image fButtonImage;

                if (Orientation == Orientation.Horizontal)
                {
                    #region Horizontal

                    // Stays null if TickStyle matches none of the branches below, and then no
                    // thumb is drawn.
                    fButtonImage = null;

                    if (Enabled)
                    {
                        if (Image != null)
                        {
                            // Drawn first so the track, ticks and thumb land on top of it.
                            g.DrawImage(Image, Point.Empty);
                        }
                        // The error background appears only when an error is set and the control
                        // is editable.
                        fBgImage = ErrorField && !Readonly ? Properties.Resources.TreckBarBgHorizontal_error : Properties.Resources.TreckBarBgHorizontal_enable;
                        // The strip is resized to Width - 4 by 4 px and drawn at x 2, vertically
                        // centred at Height/2 - 2; both source and resized bitmaps are disposed
                        // after drawing.
                        using (fBgImage)
                        using (Image fBgSized = ImageExtension.Resize(fBgImage, new Size(Width - 4, 4), 2, 2, 2, 2))
                            g.DrawImage(fBgSized, new Point(2, Height / 2 - 2));
                        if (Image == null)
                        {
                            using (Pen linePen = new Pen(Color.FromArgb(200, 200, 200)))
                            {
                                // One tick per integer value from Minimum to Maximum, placed at
                                // thumb left + 6, the centre of the 13 px thumb. Ticks are 2 px
                                // long and 3 px at the two ends; TickFrequency is not consulted.
                                for (int v = Minimum; v <= Maximum; v++)
                                {
                                    if (TickStyle == TickStyle.BottomRight)
                                    {
                                        Rectangle normlaRect = GetButtonRect(v);
                                        int iz = 2;
                                        if (v == Minimum || v == Maximum) iz = 3;
                                        // Below the thumb's bottom edge, on the side where a
                                        // BottomRight thumb points.
                                        g.DrawLine(linePen, normlaRect.Left + 6, normlaRect.Bottom, normlaRect.Left + 6, normlaRect.Bottom + iz);
                                    }
                                    else if (TickStyle == TickStyle.TopLeft)
                                    {
                                        Rectangle normlaRect = GetButtonRect(v);
                                        int iz = 2;
                                        if (v == Minimum || v == Maximum) iz = 3;
                                        g.DrawLine(linePen, normlaRect.Left + 6, normlaRect.Top, normlaRect.Left + 6, normlaRect.Top - iz);
                                    }
                                    else if (TickStyle == TickStyle.Both)
                                    {
                                        Rectangle normlaRect = GetButtonRect(v);
                                        int iz = 2;
                                        if (v == Minimum || v == Maximum) iz = 3;
                                        g.DrawLine(linePen, normlaRect.Left + 6, normlaRect.Top, normlaRect.Left + 6, normlaRect.Top - iz);
                                        g.DrawLine(linePen, normlaRect.Left + 6, normlaRect.Bottom, normlaRect.Left + 6, normlaRect.Bottom + iz);
                                    }
                                }
                            }
                        }
                        // None and Both share one thumb set; BottomRight and TopLeft each have
                        // their own.
                        if (TickStyle == TickStyle.None || TickStyle == TickStyle.Both)
                        {
                            // Selection order: focus with cues picks the pushed look, otherwise
                            // idle. A left-button press overrides with pushedhovered, and failing
                            // that, hover overrides with hovered. Example: focused and hovered but
                            // not pressed gives the hovered image.
                            if (Focused && ShowFocusCues)
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn1h_pushed;
                            }
                            else
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn1h_idle;
                            }
                            // Checking MouseButtons as well means a Pushed set by a held arrow key
                            // does not produce the pressed look.
                            if (Pushed && MouseButtons == MouseButtons.Left && !Readonly)
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn1h_pushedhovered;
                            }
                            else
                            {
                                if (pInButton && !Readonly)
                                    fButtonImage = Properties.Resources.TreckBarBtn1h_hovered;
                            }
                        }
                        else if (TickStyle == TickStyle.BottomRight)
                        {
                            if (Focused && ShowFocusCues)
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn2h_pushed;
                            }
                            else
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn2h_idle;
                            }
                            if (Pushed && MouseButtons == MouseButtons.Left && !Readonly)
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn2h_pushedhovered;
                            }
                            else
                            {
                                if (pInButton && !Readonly)
                                    fButtonImage = Properties.Resources.TreckBarBtn2h_hovered;
                            }
                        }
                        else if (TickStyle == TickStyle.TopLeft)
                        {
                            if (Focused && ShowFocusCues)
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn2hUp_pushed;
                            }
                            else
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn2hUp_idle;
                            }
                            if (Pushed && MouseButtons == MouseButtons.Left && !Readonly)
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn2hUp_pushedhovered;
                            }
                            else
                            {
                                if (pInButton && !Readonly)
                                    fButtonImage = Properties.Resources.TreckBarBtn2hUp_hovered;
                            }
                        }

                        // Disposed after drawing, like the background images.
                        if (fButtonImage != null)
                            using (fButtonImage)
                                g.DrawImage(fButtonImage, rect.Location);

                        // The focus rectangle covers the 13x22 thumb area.
                        if (Focused && ShowFocusCues)
                            ControlPaint.DrawFocusRectangle(g, new Rectangle(rect.Location,new Size(13,22)));
                    }
                    else
                    {
                        // When disabled there is no custom image, no ticks, no hover or focus
                        // look, only the disabled strip and thumb.
                        fBgImage = Properties.Resources.TreckBarBgHorizontal_disable;
                        using (fBgImage)
                        using (Image fBgSized = ImageExtension.Resize(fBgImage, new Size(Width - 4, 4), 2, 2, 2, 2))
                            g.DrawImage(fBgSized, new Point(2, Height / 2 - 2));
                        if (TickStyle == TickStyle.None || TickStyle == TickStyle.Both)
                        {
                            fButtonImage = Properties.Resources.TreckBarBtn1h_disable;
                        }
                        else if (TickStyle == TickStyle.BottomRight)
                        {
                            fButtonImage = Properties.Resources.TreckBarBtn2h_disable;
                        }
                        else if (TickStyle == TickStyle.TopLeft)
                        {
                            fButtonImage = Properties.Resources.TreckBarBtn2hUp_disable;
                        }

                        if (fButtonImage != null)
                            using (fButtonImage)
                                g.DrawImage(fButtonImage, rect.Location);
                    }
                    #endregion
                }
                else
                {
                    #region Vertical

                    // Mirrors the horizontal branch with width and height swapped: a 4 px wide
                    // strip, ticks drawn sideways and a 22x13 thumb.
                    fButtonImage = null;

                    if (Enabled)
                    {
                        if (Image != null)
                        {
                            g.DrawImage(Image, Point.Empty);
                        }
                        fBgImage = ErrorField && !Readonly ? Properties.Resources.TreckBarBgVertical_error : Properties.Resources.TreckBarBgVertical_enable;
                        using (fBgImage)
                        using (Image fBgSized = ImageExtension.Resize(fBgImage, new Size(4, Height - 4), 2, 2, 2, 2))
                            g.DrawImage(fBgSized, new Point(Width / 2 - 2, 2));
                        if (Image == null)
                        {
                            using (Pen linePen = new Pen(Color.FromArgb(200, 200, 200)))
                            {
                                for (int v = Minimum; v <= Maximum; v++)
                                {
                                    if (TickStyle == TickStyle.BottomRight)
                                    {
                                        Rectangle normlaRect = GetButtonRect(v);
                                        int iz = 2;
                                        if (v == Minimum || v == Maximum) iz = 3;
                                        // Ticks sit at the thumb's vertical centre (top + 6),
                                        // extending right from its right edge.
                                        g.DrawLine(linePen, normlaRect.Right, normlaRect.Top + 6, normlaRect.Right + iz, normlaRect.Top + 6);
                                    }
                                    else if (TickStyle == TickStyle.TopLeft)
                                    {
                                        Rectangle normlaRect = GetButtonRect(v);
                                        int iz = 2;
                                        if (v == Minimum || v == Maximum) iz = 3;
                                        g.DrawLine(linePen, normlaRect.Left, normlaRect.Top + 6, normlaRect.Left - iz, normlaRect.Top + 6);
                                    }
                                    else if (TickStyle == TickStyle.Both)
                                    {
                                        Rectangle normlaRect = GetButtonRect(v);
                                        int iz = 2;
                                        if (v == Minimum || v == Maximum) iz = 3;
                                        g.DrawLine(linePen, normlaRect.Left, normlaRect.Top + 6, normlaRect.Left - iz, normlaRect.Top + 6);
                                        g.DrawLine(linePen, normlaRect.Right, normlaRect.Top + 6, normlaRect.Right + iz, normlaRect.Top + 6);
                                    }
                                }
                            }
                        }

                        if (TickStyle == TickStyle.None || TickStyle == TickStyle.Both)
                        {
                            if (Focused && ShowFocusCues)
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn1v_pushed;
                            }
                            else
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn1v_idle;
                            }

                            // As in the horizontal branch, the pressed look needs both Pushed and
                            // a held left button.
                            if (Pushed && MouseButtons == MouseButtons.Left && !Readonly)
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn1v_pushedhovered;
                            }
                            else
                            {
                                if (pInButton && !Readonly)
                                    fButtonImage = Properties.Resources.TreckBarBtn1v_hovered;
                            }
                        }
                        else if (TickStyle == TickStyle.BottomRight)
                        {
                            if (Focused && ShowFocusCues)
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn2vRight_pushed;
                            }
                            else
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn2vRight_idle;
                            }

                            if (Pushed && MouseButtons == MouseButtons.Left && !Readonly)
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn2vRight_pushedhovered;
                            }
                            else
                            {
                                if (pInButton && !Readonly)
                                    fButtonImage = Properties.Resources.TreckBarBtn2vRight_hovered;
                            }
                        }
                        else if (TickStyle == TickStyle.TopLeft)
                        {
                            if (Focused && ShowFocusCues)
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn2vLeft_pushed;
                            }
                            else
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn2vLeft_idle;
                            }

                            if (Pushed && MouseButtons == MouseButtons.Left && !Readonly)
                            {
                                fButtonImage = Properties.Resources.TreckBarBtn2vLeft_pushedhovered;
                            }
                            else
                            {
                                if (pInButton && !Readonly)
                                    fButtonImage = Properties.Resources.TreckBarBtn2vLeft_hovered;
                            }
                        }
                        
                        if (fButtonImage != null)
                            using (fButtonImage)
                                g.DrawImage(fButtonImage, rect.Location);

                        // Focus rectangle sized to the vertical 22x13 thumb.
                        if (Focused && ShowFocusCues)
                            ControlPaint.DrawFocusRectangle(g, new Rectangle(rect.Location, new Size(22, 13)));
                    }
                    else
                    {
                        // Disabled vertical look: no custom image, ticks or focus rectangle.
                        fBgImage = Properties.Resources.TreckBarBgVertical_disable;
                        using (fBgImage)
                        using (Image fBgSized = ImageExtension.Resize(fBgImage, new Size(4, Height - 4), 2, 2, 2, 2))
                            g.DrawImage(fBgSized, new Point(Width / 2 - 2, 2));

                        if (TickStyle == TickStyle.None || TickStyle == TickStyle.Both)
                        {
                            fButtonImage = Properties.Resources.TreckBarBtn1v_disable;
                        }
                        else if (TickStyle == TickStyle.BottomRight)
                        {
                            fButtonImage = Properties.Resources.TreckBarBtn2vRight_disable;
                        }
                        else if (TickStyle == TickStyle.TopLeft)
                        {
                            fButtonImage = Properties.Resources.TreckBarBtn2vLeft_disable;
                        }

                        if (fButtonImage != null)
                            using (fButtonImage)
                                g.DrawImage(fButtonImage, rect.Location);
                    }
                    #endregion
                }
            }
            return fImage;
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            // Any value change, including one made in code, repaints the thumb at its new place.
            Invalidate();
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Left and Up decrease, Right and Down increase; vertically this moves up toward
            // Minimum, which GetButtonRect draws at the top. Every listed key is marked handled
            // even when Readonly, so it is consumed without changing the value.
            switch (e.KeyCode)
            {
                case Keys.Left:
                    e.Handled = true;
                    Pushed = true;
                    if (!Readonly && Value != Minimum) Value -= 1;
                    break;
                case Keys.Right:
                    e.Handled = true;
                    Pushed = true;
                    if (!Readonly && Value != Maximum) Value += 1;
                    break;
                case Keys.Up:
                    e.Handled = true;
                    Pushed = true;
                    if (!Readonly && Value != Minimum) Value -= 1;
                    break;
                case Keys.Down:
                    e.Handled = true;
                    Pushed = true;
                    if (!Readonly && Value != Maximum) Value += 1;
                    break;
                case Keys.Prior:
                    e.Handled = true;
                    Pushed = true;
                    // Page Up steps by LargeChange, clamped at Minimum. Example: Value 3,
                    // LargeChange 5, Minimum 0 gives 3 - 5 < 0, so Value becomes 0.
                    if (!Readonly && Value != Minimum) Value = Value - LargeChange < Minimum ? Minimum : Value - LargeChange;
                    break;
                case Keys.Next:
                    e.Handled = true;
                    Pushed = true;
                    // Page Down steps by LargeChange, clamped at Maximum.
                    if (!Readonly && Value != Maximum) Value = Value + LargeChange > Maximum ? Maximum : Value + LargeChange;
                    break;
                case Keys.Home:
                    e.Handled = true;
                    // Unlike the other keys, Home sets Pushed only when the value will actually
                    // change.
                    if (!Readonly && Value != Minimum)
                    {
                        Pushed = true;
                        Value = Minimum;
                    }
                    break;
                case Keys.End:
                    e.Handled = true;
                    Pushed = true;
                    if (!Readonly && Value != Maximum)
                    {
                        Pushed = true;
                        Value = Maximum;
                    }
                    break;
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Any key release ends the pushed state set by OnKeyDown.
            Pushed = false;
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Set even when Readonly, though the setter then skips the repaint.
            Pushed = true;
            if (!Readonly)
            {
                Rectangle rect = GetButtonRect();
                Point p = PointToClient(MousePosition);
                bool pInButton = rect.Contains(p);
                // A click on the thumb keeps the value; elsewhere the lowest value whose thumb
                // span contains the pointer is chosen. Example: Width 113, range 0..10, click at x
                // 45: value 3 spans 30..43 (no), value 4 spans 40..53 (yes), so Value becomes 4. A
                // click outside every span leaves the value unchanged.
                if (!pInButton)
                {
                    for (int v = Minimum; v <= Maximum; v++)
                    {
                        Rectangle vRect = GetButtonRect(v);
                        if (Orientation == Orientation.Horizontal)
                        {
                            if (p.X >= vRect.Left && p.X <= vRect.Right)
                            {
                                Value = v;
                                break;
                            }
                        }
                        else
                        {
                            if (p.Y >= vRect.Top && p.Y <= vRect.Bottom)
                            {
                                Value = v;
                                break;
                            }
                        }
                    }
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Pushed = false;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (Readonly)
            {

            }
            else
            {
                // While Pushed, moving the pointer off the thumb rescans the values the same way
                // OnMouseDown does, which lets the thumb follow a drag.
                if (Pushed)
                {
                    Rectangle rect = GetButtonRect();
                    Point p = PointToClient(MousePosition);
                    bool pInButton = rect.Contains(p);
                    if (!pInButton)
                    {
                        for (int v = Minimum; v <= Maximum; v++)
                        {
                            Rectangle vRect = GetButtonRect(v);
                            if (Orientation == Orientation.Horizontal)
                            {
                                if (p.X >= vRect.Left && p.X <= vRect.Right)
                                {
                                    Value = v;
                                    break;
                                }
                            }
                            else
                            {
                                if (p.Y >= vRect.Top && p.Y <= vRect.Bottom)
                                {
                                    Value = v;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    Rectangle rect = GetButtonRect();
                    Point p = PointToClient(MousePosition);
                    bool pInButton = rect.Contains(p);
                    // When not pushed, only hover changes matter, and a repaint happens only when
                    // the pointer enters or leaves the thumb.
                    if (_isMouseMoveInButton != pInButton)
                    {
                        _isMouseMoveInButton = pInButton;
                        Invalidate();
                    }
                }

            }
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Repaints to drop any hover look and resets the flag so the next entry into the thumb
            // triggers a repaint.
            Invalidate();
            _isMouseMoveInButton = false;
        }
    }
}
