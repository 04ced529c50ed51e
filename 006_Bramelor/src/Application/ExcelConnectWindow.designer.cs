namespace Bramelor.Application
{
    partial class ExcelConnectWindow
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.cCheckBox1 = new Bramelor.UI.CCheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BasePanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BasePanel
            // 
            this.BasePanel.Controls.Add(this.panel1);
            this.BasePanel.Size = new System.Drawing.Size(520, 337);
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(0, 0);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(520, 329);
            this.listBox1.TabIndex = 4;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "*.xls";
            this.openFileDialog1.Filter = "Excel books (*.xls)|*.xls|All files (*.*)|*.*";
            // 
            // cCheckBox1
            // 
            this.cCheckBox1.AutoSize = true;
            this.cCheckBox1.BalloonText = "Skip new not saved documents.";
            this.cCheckBox1.Checked = true;
            this.cCheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cCheckBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cCheckBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cCheckBox1.Location = new System.Drawing.Point(302, 14);
            this.cCheckBox1.Name = "cCheckBox1";
            this.cCheckBox1.Size = new System.Drawing.Size(76, 19);
            this.cCheckBox1.TabIndex = 5;
            this.cCheckBox1.Text = "Skip new";
            this.cCheckBox1.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(520, 337);
            this.panel1.TabIndex = 6;
            // 
            // ExcelConnectWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cCheckBox1);
            this.Name = "ExcelConnectWindow";
            this.Size = new System.Drawing.Size(525, 437);
            this.Controls.SetChildIndex(this.BasePanel, 0);
            this.Controls.SetChildIndex(this.cCheckBox1, 0);
            this.BasePanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private UI.CCheckBox cCheckBox1;
        private System.Windows.Forms.Panel panel1;



    }
}
