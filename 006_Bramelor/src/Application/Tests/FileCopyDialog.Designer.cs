namespace Bramelor.Application.Tests
{
    partial class FileCopyDialog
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.cButton1 = new Bramelor.UI.CButton();
            this.cProgressBar1 = new Bramelor.UI.CProgressBar();
            this.cLabel1 = new Bramelor.UI.CLabel();
            this.cButton2 = new Bramelor.UI.CButton();
            this.panelGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.cButton2);
            this.panelGeneral.Controls.Add(this.cLabel1);
            this.panelGeneral.Controls.Add(this.cProgressBar1);
            this.panelGeneral.Controls.Add(this.cButton1);
            this.panelGeneral.Size = new System.Drawing.Size(314, 98);
            // 
            // cButton1
            // 
            this.cButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cButton1.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.cButton1.Location = new System.Drawing.Point(29, 6);
            this.cButton1.Name = "cButton1";
            this.cButton1.Size = new System.Drawing.Size(75, 25);
            this.cButton1.TabIndex = 0;
            this.cButton1.Text = "Copy File";
            this.cButton1.UseVisualStyleBackColor = true;
            this.cButton1.Click += new System.EventHandler(this.cButton1_Click);
            // 
            // cProgressBar1
            // 
            this.cProgressBar1.Location = new System.Drawing.Point(125, 22);
            this.cProgressBar1.MaximumSize = new System.Drawing.Size(355, 13);
            this.cProgressBar1.MinimumSize = new System.Drawing.Size(160, 13);
            this.cProgressBar1.Name = "cProgressBar1";
            this.cProgressBar1.Size = new System.Drawing.Size(160, 13);
            this.cProgressBar1.TabIndex = 1;
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel1.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.cLabel1.Location = new System.Drawing.Point(122, 4);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(42, 15);
            this.cLabel1.TabIndex = 2;
            this.cLabel1.Text = "Ready";
            // 
            // cButton2
            // 
            this.cButton2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cButton2.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.cButton2.Location = new System.Drawing.Point(210, 61);
            this.cButton2.Name = "cButton2";
            this.cButton2.Size = new System.Drawing.Size(75, 25);
            this.cButton2.TabIndex = 3;
            this.cButton2.Text = "Close";
            this.cButton2.UseVisualStyleBackColor = true;
            this.cButton2.Click += new System.EventHandler(this.cButton2_Click);
            // 
            // FileCopyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FileCopyDialog";
            this.Size = new System.Drawing.Size(338, 143);
            this.panelGeneral.ResumeLayout(false);
            this.panelGeneral.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Bramelor.UI.CButton cButton1;
        private Bramelor.UI.CProgressBar cProgressBar1;
        private Bramelor.UI.CLabel cLabel1;
        private Bramelor.UI.CButton cButton2;
    }
}
