using System;
using System.Windows.Forms;

using Bramelor.UI;

namespace Bramelor.Interconnect.App
{
    /// <summary>
    /// Asks to confirm the export task shown in the export summary; Canceled tells the caller that
    /// it was not confirmed.
    /// </summary>
    public class ExportSummaryDialog : CustomDialog
    {
        private CLabel messageLabel;
        private CLinkLabel cancelLabel;
        private CButton confirmButton;

        private System.ComponentModel.IContainer components = null;

        public ExportSummaryDialog()
        {
            InitializeComponent();

            Text = "Export summary";
        }

        public bool Canceled { get; private set; }

        private void cancelLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Canceled = true;
            HideDialog();
        }

        private void confirmButton_Click(object sender, EventArgs e)
        {
            Canceled = false;
            HideDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.messageLabel = new Bramelor.UI.CLabel();
            this.cancelLabel = new Bramelor.UI.CLinkLabel();
            this.confirmButton = new Bramelor.UI.CButton();
            this.panelGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.messageLabel);
            this.panelGeneral.Controls.Add(this.cancelLabel);
            this.panelGeneral.Controls.Add(this.confirmButton);
            this.panelGeneral.Size = new System.Drawing.Size(336, 80);
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.messageLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.messageLabel.Location = new System.Drawing.Point(8, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Text = "Confirm the export task?";
            // 
            // cancelLabel
            // 
            this.cancelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelLabel.AutoSize = true;
            this.cancelLabel.Location = new System.Drawing.Point(168, 52);
            this.cancelLabel.Name = "cancelLabel";
            this.cancelLabel.TabIndex = 2;
            this.cancelLabel.TabStop = true;
            this.cancelLabel.Text = "Cancel";
            this.cancelLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.cancelLabel_LinkClicked);
            // 
            // confirmButton
            // 
            this.confirmButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.confirmButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.confirmButton.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.confirmButton.Location = new System.Drawing.Point(232, 46);
            this.confirmButton.Name = "confirmButton";
            this.confirmButton.Size = new System.Drawing.Size(96, 25);
            this.confirmButton.TabIndex = 1;
            this.confirmButton.Text = "Confirm";
            this.confirmButton.UseVisualStyleBackColor = true;
            this.confirmButton.Click += new System.EventHandler(this.confirmButton_Click);
            // 
            // ExportSummaryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ExportSummaryDialog";
            this.Size = new System.Drawing.Size(360, 140);
            this.panelGeneral.ResumeLayout(false);
            this.panelGeneral.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
