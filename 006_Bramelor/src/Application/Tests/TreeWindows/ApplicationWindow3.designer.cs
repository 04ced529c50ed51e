using System;
using Bramelor.UI;

namespace Bramelor.Application.Tests.TreeWindows
{
    partial class ApplicationWindow3
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cLabel1 = new Bramelor.UI.CLabel();
            this.cButton2 = new Bramelor.UI.CButton();
            this.BasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BasePanel
            // 
            this.BasePanel.Controls.Add(this.cLabel1);
            this.BasePanel.Controls.Add(this.cButton2);
            this.BasePanel.Size = new System.Drawing.Size(964, 408);
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.cLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cLabel1.Location = new System.Drawing.Point(40, 31);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(69, 19);
            this.cLabel1.TabIndex = 9;
            this.cLabel1.Text = "Contol3";
            // 
            // cButton2
            // 
            this.cButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cButton2.Location = new System.Drawing.Point(43, 209);
            this.cButton2.Name = "cButton2";
            this.cButton2.Size = new System.Drawing.Size(161, 25);
            this.cButton2.TabIndex = 8;
            this.cButton2.Text = "Go to Parent (Control2)";
            this.cButton2.UseVisualStyleBackColor = true;
            this.cButton2.Click += new System.EventHandler(this.cButton2_Click);
            // 
            // Control3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "Control3";
            this.Size = new System.Drawing.Size(964, 482);
            this.BasePanel.ResumeLayout(false);
            this.BasePanel.PerformLayout();
            this.ResumeLayout(false);
        }

		#endregion

        private Bramelor.UI.CLabel cLabel1;
        private Bramelor.UI.CButton cButton2;
    }
}
