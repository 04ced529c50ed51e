/*
 * A dialog drawn inside the application's own window rather than as a separate form. ShowDialog
 * adds it to the parent of the given application window and centers it horizontally, re-centering
 * whenever that parent resizes. While it is open, the application window is disabled. HideDialog
 * undoes each of these steps, disposes the control and calls the completion handler passed to
 * ShowDialog. The background, including the title strip, is painted from a frame image scaled to
 * the control. Blink flashes the title color on a timer, and the header panel doubles as a drag
 * handle. panelGeneral is the protected, fill-docked area below the header and spacer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Bramelor.Application;
using System.Media;
using Bramelor.Properties;
using Bramelor.UI;

namespace Bramelor
{
    /// <summary>
    /// Hidden from the designer toolbox; instances are placed at run time by ShowDialog.
    /// </summary>
    [ToolboxItem(false)]
    public class CustomDialog : UserControl
    {
        #region Components
        private Panel panelHeader;
        protected Panel panelGeneral;
        private Panel panelSpace;
        /// <summary>
        /// Remaining blink ticks; while the timer runs, even values paint the title in the
        /// highlight color.
        /// </summary>
        private int _tickCount = 0;
        /// <summary>
        /// Completion callback from ShowDialog, invoked as the last step of HideDialog.
        /// </summary>
        EventHandler _handler;
        /// <summary>
        /// Kept so HideDialog can remove this exact delegate from the parent's Resize event.
        /// </summary>
        EventHandler _parentResizeHandler;
        #endregion

        public CustomDialog()
        {
            this.InitializeComponent();
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // Null or empty text hides the header panel. GetPaintImage applies the same test
                // to choose the untitled frame and skip drawing the title.
                this.panelHeader.Visible = !string.IsNullOrEmpty(value);
            }
        }

        protected ApplicationWindow ApplicationWindow { get; private set; }

        private Timer _blinkTimer = null;

        /// <summary>
        /// Trace: Blink sets 8, so the flag is true at 8, false at 7, true at 6, and so on. At 0
        /// the timer stops, Enabled is false, and the flag stays false.
        /// </summary>
        private bool _blink
        {
            get
            {
                if (this._blinkTimer == null)
                    return false;
                else
                    return this._blinkTimer.Enabled && _tickCount % 2 == 0;
            }
        }

        public void Blink()
        {
            SystemSounds.Beep.Play();
            // Eight ticks at 200 ms give about 1.6 s of flashing. Calling Blink again mid-flash
            // restarts the count and reuses the existing timer.
            _tickCount = 8;

            if (this._blinkTimer == null)
            {
                this._blinkTimer = new Timer();
                this._blinkTimer.Interval = 200;
                this._blinkTimer.Tick += delegate
                {
                    _tickCount--;
                    if (_tickCount <= 0)
                    {
                        this._blinkTimer.Stop();
                    }
                    // Repaints the dialog without its children so the title color follows the new
                    // parity of _tickCount.
                    this.Invalidate(false);
                };
            }

            this.Invalidate(false);
            this._blinkTimer.Start();
        }

        public void ShowDialog(ApplicationWindow applicationWindow, EventHandler handler)
        {
            this.ApplicationWindow = applicationWindow;
            _handler = handler;
            // Centers horizontally only and leaves the vertical position unchanged; e.g. parent
            // width 800 and dialog width 300 give Left 250.
            this.Left = applicationWindow.Parent.Width / 2 - this.Width / 2;

            applicationWindow.Parent.Controls.Add(this);
            this.BringToFront();
            // Disabling the application window blocks input to it until HideDialog re-enables it,
            // which makes the dialog modal within the same form.
            applicationWindow.Enabled = false;
            this.Focus();
            _parentResizeHandler = delegate
            {
                this.Left = applicationWindow.Parent.Width / 2 - this.Width / 2;
            };
            // After the Add above, this.Parent is the application window's parent, the same object
            // HideDialog unsubscribes from.
            this.Parent.Resize += _parentResizeHandler;
            this.ApplicationWindow.Infrastructure.Tree.ServiceProvider.CanShowDialogEvents().NotifyStateChanged();

            // beginPt holds the mouse position inside the header where a drag began;
            // controlLocation keeps the position the dialog had when shown.
            Point beginPt = this.Location,
                controlLocation = this.Location;
            panelHeader.MouseDown += delegate(object x, MouseEventArgs y)
            {
                if (y.Button == MouseButtons.Left)
                {
                    beginPt = y.Location;
                }
            };

            panelHeader.MouseMove += delegate(object x, MouseEventArgs y)
            {
                if (y.Button == MouseButtons.Left)
                {
                    // Moves the dialog by the mouse's offset from beginPt. The header moves with
                    // it, so the pointer stays on the same header point; e.g. press at (40,10) and
                    // move to (55,12) shifts the dialog by (15,2).
                    this.Location = new Point(
                        this.Location.X + y.Location.X - beginPt.X,
                        this.Location.Y + y.Location.Y - beginPt.Y);
                }
            };

            panelHeader.MouseUp += delegate(object x, MouseEventArgs y)
            {
                if (y.Button == MouseButtons.Left)
                {
                    // Releasing the left button puts the dialog back at controlLocation, the
                    // position recorded when ShowDialog ran.
                    this.Location = controlLocation;
                }
            };

            panelHeader.Cursor = Cursors.Hand;

            ApplicationWindow.Invalidate(true);
            // Called after the dialog is added, focused and wired up, so overrides see it fully
            // shown.
            OnShown(EventArgs.Empty);
        }

        protected virtual void OnShown(EventArgs eventArgs)
        {
        }

        protected void HideDialog()
        {
            // Teardown mirrors ShowDialog: hide and repaint, stop the blink, re-enable the window,
            // unhook the resize handler, dispose, notify, then call the handler.
            this.Hide();
            ApplicationWindow.Invalidate(true);

            if (this._blinkTimer != null)
            {
                this._blinkTimer.Stop();
                this._blinkTimer.Dispose();
                this._blinkTimer = null;
            }
            this.ApplicationWindow.Enabled = true;
            this.ApplicationWindow.Parent.Resize -= _parentResizeHandler;
            // Only fields and the application window are used after Dispose; _handler runs last,
            // with the disposed dialog as sender.
            this.Dispose();
            this.ApplicationWindow.Infrastructure.Tree.ServiceProvider.CanShowDialogEvents().NotifyStateChanged();
            this._handler(this, EventArgs.Empty);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (Image paintImage = this.GetPaintImage())
            {
                // Copies only the invalidated area, although the full frame image is rebuilt on
                // every paint.
                e.Graphics.DrawImage(paintImage, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
            }
        }

        private Image GetPaintImage()
        {
            bool isWithHeader = !string.IsNullOrEmpty(this.Text);

            Image img;
            // The source frame is disposed once its resized copy exists; the copy is returned and
            // disposed by OnPaintBackground.
            using (Image frame = isWithHeader ? Properties.Resources.WarningFrame : Properties.Resources.WarningFrame2)
                img = frame.Resize(this.ClientSize, 7, 28, 7, 7);

            using (Graphics g = Graphics.FromImage(img))
            {
                if (isWithHeader)
                {
                    // Title color is 200 gray when the dialog is disabled, 170 gray on a blink-on
                    // tick, and 70 gray otherwise.
                    using (Font font = new Font("Arial", 11, FontStyle.Bold))
                    using (StringFormat format = new StringFormat())
                    using (SolidBrush brush = new SolidBrush((this.Enabled ? (_blink ? Color.FromArgb(170, 170, 170) : Color.FromArgb(70, 70, 70)) : Color.FromArgb(200, 200, 200))))
                    {
                        format.LineAlignment = StringAlignment.Center;
                        format.FormatFlags = StringFormatFlags.LineLimit;
                        format.Trimming = StringTrimming.EllipsisCharacter;
                        // The title sits in a strip 28 pixels high starting 12 pixels from the
                        // left, vertically centered and cut with an ellipsis when too long.
                        g.DrawString(this.Text, font, brush,
                            new Rectangle(new Point(12, 0), new Size(this.Width - 12, 28)), format);
                    }
                }
            }
            return img;
        }

        #region Componnt Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.panelHeader = new System.Windows.Forms.Panel();
            this.panelGeneral = new System.Windows.Forms.Panel();
            this.panelSpace = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.Transparent;
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(12, 8);
            this.panelHeader.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(126, 20);
            this.panelHeader.TabIndex = 8;
            this.panelHeader.Visible = false;
            // 
            // panelGeneral
            // 
            this.panelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGeneral.Location = new System.Drawing.Point(12, 36);
            this.panelGeneral.Name = "panelGeneral";
            this.panelGeneral.Size = new System.Drawing.Size(126, 105);
            this.panelGeneral.TabIndex = 9;
            // 
            // panelSpace
            // 
            this.panelSpace.BackColor = System.Drawing.Color.Transparent;
            this.panelSpace.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSpace.Location = new System.Drawing.Point(12, 28);
            this.panelSpace.Name = "panelSpace";
            this.panelSpace.Size = new System.Drawing.Size(126, 8);
            this.panelSpace.TabIndex = 10;
            // 
            // CustomDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.Controls.Add(this.panelGeneral);
            this.Controls.Add(this.panelSpace);
            this.Controls.Add(this.panelHeader);
            this.Name = "CustomDialog";
            this.Padding = new System.Windows.Forms.Padding(12, 8, 12, 9);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
