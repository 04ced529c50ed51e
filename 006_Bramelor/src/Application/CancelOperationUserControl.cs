/*
 * A progress panel for a long-running operation. It has a message label, a progress text, a
 * progress bar, a Cancel button and an elapsed-time label. The elapsed time is rebuilt from Start
 * and an optional performance text on each tick of a 300 ms timer, and whenever the performance
 * text changes. The timer starts disabled, so the caller sets Start, enables Timer and handles
 * CancelButton's Click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.UI;

namespace Bramelor.Application
{
    public class CancelOperationUserControl : UserControl
    {
        #region private UI

        private Bramelor.UI.CSeparator cSeparator1;
        private Bramelor.UI.CLabel cLabel7;
        private Bramelor.UI.CLabel cLabel8;
        private Bramelor.UI.CLabel cLabel9;
        private Bramelor.UI.CLabel cLabel10;
        private Bramelor.UI.CButton cButton3;
        private Bramelor.UI.CProgressBar cProgressBar1;
        private Timer timer1;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cSeparator1 = new Bramelor.UI.CSeparator();
            this.cLabel7 = new Bramelor.UI.CLabel();
            this.cLabel8 = new Bramelor.UI.CLabel();
            this.cLabel9 = new Bramelor.UI.CLabel();
            this.cLabel10 = new Bramelor.UI.CLabel();
            this.cButton3 = new Bramelor.UI.CButton();
            this.cProgressBar1 = new Bramelor.UI.CProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // cSeparator1
            // 
            this.cSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cSeparator1.Location = new System.Drawing.Point(0, 1);
            this.cSeparator1.Name = "cSeparator1";
            this.cSeparator1.Size = new System.Drawing.Size(504, 3);
            this.cSeparator1.TabIndex = 41;
            this.cSeparator1.Text = "cSeparator1";
            // 
            // cLabel7
            // 
            this.cLabel7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel7.AutoEllipsis = true;
            this.cLabel7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel7.Location = new System.Drawing.Point(319, 29);
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.Size = new System.Drawing.Size(41, 15);
            this.cLabel7.TabIndex = 44;
            this.cLabel7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cLabel8
            // 
            this.cLabel8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel8.AutoEllipsis = true;
            this.cLabel8.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel8.Location = new System.Drawing.Point(5, 29);
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.Size = new System.Drawing.Size(308, 15);
            this.cLabel8.TabIndex = 46;
            // 
            // cLabel9
            // 
            this.cLabel9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel9.AutoEllipsis = true;
            this.cLabel9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel9.Location = new System.Drawing.Point(5, 75);
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.Size = new System.Drawing.Size(355, 15);
            this.cLabel9.TabIndex = 47;
            // 
            // cLabel10
            // 
            this.cLabel10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cLabel10.AutoEllipsis = true;
            this.cLabel10.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel10.Location = new System.Drawing.Point(5, 14);
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.Size = new System.Drawing.Size(355, 15);
            this.cLabel10.TabIndex = 45;
            this.cLabel10.Text = "Progress details";
            // 
            // cButton3
            // 
            this.cButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cButton3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cButton3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cButton3.Location = new System.Drawing.Point(387, 42);
            this.cButton3.Name = "cButton3";
            this.cButton3.Size = new System.Drawing.Size(100, 25);
            this.cButton3.TabIndex = 43;
            this.cButton3.Text = "Cancel";
            this.cButton3.UseVisualStyleBackColor = true;
            // 
            // cProgressBar1
            // 
            this.cProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cProgressBar1.Location = new System.Drawing.Point(5, 51);
            this.cProgressBar1.MaximumSize = new System.Drawing.Size(355, 13);
            this.cProgressBar1.MinimumSize = new System.Drawing.Size(160, 13);
            this.cProgressBar1.Name = "cProgressBar1";
            this.cProgressBar1.Size = new System.Drawing.Size(355, 13);
            this.cProgressBar1.TabIndex = 42;
            // 
            // timer1
            // 
            this.timer1.Interval = 300;
            // 
            // CancelOperationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cLabel7);
            this.Controls.Add(this.cLabel8);
            this.Controls.Add(this.cLabel9);
            this.Controls.Add(this.cLabel10);
            this.Controls.Add(this.cButton3);
            this.Controls.Add(this.cProgressBar1);
            this.Controls.Add(this.cSeparator1);
            this.Name = "CancelOperationUserControl";
            this.Size = new System.Drawing.Size(504, 97);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// This container owns the timer, so disposing the control also disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region members

        private string _perfomanceText = null;
        private DateTime start;

        #endregion

        public CancelOperationUserControl()
        {
            InitializeComponent();

            // The control never starts the timer itself; callers enable it through the Timer
            // property.
            timer1.Enabled = false;
            timer1.Tick += new EventHandler(timer1_Tick);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            string text = ComputeTimerText();
            // The label is written and invalidated only when the text differs, which avoids
            // repainting every 300 ms when nothing changed.
            if (cLabel9.Text != text)
            {
                cLabel9.Text = text;
                cLabel9.Invalidate(false);
            }
        }

        private string ComputeTimerText()
        {
            // Start must be set first; its default DateTime.MinValue would give an elapsed time of
            // thousands of years.
            TimeSpan timeSpent = System.DateTime.Now - this.Start;
            // Hours use TotalHours, so they do not wrap at a day. For example, 1 day 2 h 3 min 4 s
            // with performance text "x" gives "Time spent: 26:03:04, x". An empty or null
            // performance text adds nothing.
            string result = String.Format("Time spent: {0}:{1}:{2}{3}", ((int)timeSpent.TotalHours).ToString("00"),
                timeSpent.Minutes.ToString("00"), timeSpent.Seconds.ToString("00"),
                    String.IsNullOrEmpty(_perfomanceText) ? null : String.Format(", {0}", _perfomanceText));
            return result;
        }

        public string PerfomanceText
        {
            get { return _perfomanceText; }
            set
            {
                if (_perfomanceText != value)
                {
                    _perfomanceText = value;
                    // The label is recomputed at once so a new performance text appears without
                    // waiting for the next tick.
                    string text = ComputeTimerText();
                    if (cLabel9.Text != text)
                    {
                        cLabel9.Text = text;
                        cLabel9.Invalidate(false);
                    }
                }
            }
        }

        public DateTime Start
        {
            get { return start; }
            set { start = value; }
        }

        public string ProgressMessage
        {
            get { return this.cLabel8.Text; }
            set { if (this.cLabel8.Text != value) this.cLabel8.Text = value; }
        }

        public string ProgressText
        {
            get { return this.cLabel7.Text; }
            set { if (this.cLabel7.Text != value) this.cLabel7.Text = value; }
        }

        public int ProgressValue
        {
            get { return this.cProgressBar1.Value; }
            set { if (this.cProgressBar1.Value != value) this.cProgressBar1.Value = value; }
        }

        public string ProgressTime
        {
            get { return this.cLabel9.Text; }
            // Assigning ProgressTime writes the label directly, and the next tick overwrites it if
            // the timer is running.
            set { if (this.cLabel9.Text != value) this.cLabel9.Text = value; }
        }

        public void ResetProgressTextAlign()
        {
            // The default alignment set at construction is TopRight; this switches it to centred.
            this.cLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }

        public Button CancelButton
        {
            get { return this.cButton3; }
        }

        public Timer Timer
        {
            get { return this.timer1; }
        }
    }
}
