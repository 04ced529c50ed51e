/*
 * Base panel for grid filters hosted in a ToolStripDropDown, with Apply and Clear buttons that
 * raise ApplyClick or ClearClick and then close the drop-down. When the control is created outside
 * the designer, it hooks native windows of the active form and the drop-down. It closes the
 * drop-down when that form loses activation to another form or to none. Closing releases the form
 * hook and unsubscribes the deactivate handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.UI.ExpandPanel;

namespace Bramelor.UI.Grid
{
    public class FilterFormBase : UserControl
    {
        private IContainer components = null;

        /// <summary>
        /// Captured from Form.ActiveForm when the control is created, so it is the form active
        /// while the drop-down opens.
        /// </summary>
        Form _oParentForm = null;
        ActiveFormNativeWindow _oActiveFormNativeWindow = null;

        public event EventHandler<EventArgs> ApplyClick;
        public event EventHandler<EventArgs> ClearClick;

        public FilterFormBase()
        {
            // With AllPaintingInWmPaint the background erase is skipped and OnPaint draws
            // everything.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            InitializeComponent();

            // Routed through the protected methods so the raise-then-close step is the same for
            // both buttons.
            btnApply.Click += new EventHandler(delegate(object sender, EventArgs e)
            {
                OnApplyClick(this, e);
            });
            btnClear.Click += new EventHandler(delegate(object sender, EventArgs e)
            {
                OnClearClick(this, e);
            });
        }

        void Initialize()
        {
            // Skipped in the designer.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                _oParentForm = Form.ActiveForm;
                _oActiveFormNativeWindow = new ActiveFormNativeWindow(this.Parent as ToolStripDropDown);
                // The control must already sit in a ToolStripDropDown and a form must be active,
                // otherwise these calls meet null.
                _oActiveFormNativeWindow.AssignHandle(_oParentForm.Handle);

                ToolStripDropDownNativeWindow _oToolStripDropDownNativeWindow = new ToolStripDropDownNativeWindow(this.Parent as ToolStripDropDown);
                _oToolStripDropDownNativeWindow.AssignHandle();
                
                (this.Parent as ToolStripDropDown).Closed += new ToolStripDropDownClosedEventHandler(FilterFormBase_Closed);
                _oParentForm.Deactivate += new EventHandler(ActiveForm_Deactivate);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            Initialize();
        }

        private void ActiveForm_Deactivate(object sender, EventArgs e)
        {
            // Closes when activation goes to another form or leaves the application; reactivating
            // the same form keeps it open.
            if (Form.ActiveForm == null || _oParentForm != Form.ActiveForm)
            {
                (this.Parent as ToolStripDropDown).Close();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The frame image is scaled to the current size on every paint, only the clip
            // rectangle is copied, and the scaled copy is disposed afterwards.
            using (Image image = Properties.Resources.ExpandPanel_Frame.Resize(this.Size, 8, 8, 8, 8))
            {
                e.Graphics.DrawImage(image, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void FilterFormBase_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // The guard makes a later Closed event do nothing, since the field is cleared on the
            // first.
            if (_oActiveFormNativeWindow != null)
            {
                _oActiveFormNativeWindow.ReleaseHandle();
                _oActiveFormNativeWindow = null;
                _oParentForm.Deactivate -= ActiveForm_Deactivate;
            }
        }

        protected void OnClearClick(object sender, EventArgs e)
        {
            // Subscribers run first, then the drop-down closes whether or not any are attached.
            if (ClearClick != null)
                ClearClick(this, e);
            (this.Parent as ToolStripDropDown).Close();
        }

        protected void OnApplyClick(object sender, EventArgs e)
        {
            if (ApplyClick != null)
                ApplyClick(this, e);
            (this.Parent as ToolStripDropDown).Close();
        }

        /// <summary>
        /// The 31-pixel bottom padding leaves room below the docked panel (ending at 261) for the
        /// separator at 261 and the buttons at 267 to 290, anchored bottom-right.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.cExpandableGroupsContainer1 = new ExpandableGroupsContainer();
            this.btnClear = new CButton();
            this.btnApply = new CButton();
            this.cSeparator1 = new CSeparator();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cExpandableGroupsContainer1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(283, 260);
            this.panel1.TabIndex = 5;
            // 
            // cExpandableGroupsContainer1
            // 
            this.cExpandableGroupsContainer1.AutoScroll = true;
            this.cExpandableGroupsContainer1.BackColor = Color.FromArgb(237, 237, 237);
            this.cExpandableGroupsContainer1.Dock = DockStyle.Fill;
            this.cExpandableGroupsContainer1.Location = new Point(0, 0);
            this.cExpandableGroupsContainer1.Name = "cExpandableGroupsContainer1";
            this.cExpandableGroupsContainer1.Size = new Size(283, 260);
            this.cExpandableGroupsContainer1.TabIndex = 0;
            // 
            // btnClear
            // 
            this.btnClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClear.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnClear.ForeColor = Color.FromArgb(70, 70, 70);
            this.btnClear.Location = new Point(206, 267);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(75, 23);
            this.btnClear.TabIndex = 4;
            this.btnClear.Text = "Clear filters";
            this.btnClear.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            this.btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnApply.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnApply.ForeColor = Color.FromArgb(70, 70, 70);
            this.btnApply.Location = new Point(126, 267);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(75, 23);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "Apply filters";
            this.btnApply.UseVisualStyleBackColor = true;
            // 
            // cSeparator1
            // 
            this.cSeparator1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cSeparator1.Location = new Point(1, 261);
            this.cSeparator1.Name = "cSeparator1";
            this.cSeparator1.Size = new Size(283, 3);
            this.cSeparator1.TabIndex = 1;
            this.cSeparator1.Text = "cSeparator1";
            // 
            // FilterFormBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(237, 237, 237);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.cSeparator1);
            this.Name = "FilterFormBase";
            this.Padding = new Padding(1, 1, 1, 31);
            this.Size = new Size(285, 292);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected CButton btnApply;
        protected CButton btnClear;
        /// <summary>
        /// Public, so outside code can add filter groups to it.
        /// </summary>
        public ExpandableGroupsContainer cExpandableGroupsContainer1;
        public Panel panel1;
        public CSeparator cSeparator1;
    }
}
