namespace Bramelor.Interconnect.Demo
{
    using Bramelor.Excel;
    using Bramelor.UI;
    using Bramelor.UI.Editors;
    using Bramelor.UI.Grid;

    partial class MappingUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MappingUserControl));
            this.pageListGrid = new BramelorGrid();
            this.bramelorGrigComboEditColumn1 = new BramelorGrigComboEditColumn();
            this.bramelorGridImageColumn1 = new BramelorGridImageColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelForUserControls = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboEdit2 = new ComboEdit();
            this.cLabel1 = new CLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.comboEdit1 = new ComboEdit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // pageListGrid
            // 
            this.pageListGrid.Columns.AddRange(new Bramelor.UI.Grid.BramelorGridColumnBase[] {
            this.bramelorGrigComboEditColumn1,
            this.bramelorGridImageColumn1});
            this.pageListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageListGrid.GridMode = Bramelor.UI.Grid.GridMode.Standard;
            this.pageListGrid.HeaderText = "Header";
            this.pageListGrid.Location = new System.Drawing.Point(0, 19);
            this.pageListGrid.Name = "pageListGrid";
            this.pageListGrid.ShowFilterPanel = false;
            this.pageListGrid.Size = new System.Drawing.Size(160, 317);
            this.pageListGrid.TabIndex = 0;
            this.pageListGrid.Text = "bramelorGrid1";
            // 
            // bramelorGrigComboEditColumn1
            // 
            this.bramelorGrigComboEditColumn1.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.Default;
            this.bramelorGrigComboEditColumn1.DataPropertyName = "MappingPage";
            this.bramelorGrigComboEditColumn1.HeaderText = "Parameters";
            this.bramelorGrigComboEditColumn1.MinimumWidth = 14;
            this.bramelorGrigComboEditColumn1.Name = "bramelorGrigComboEditColumn1";
            this.bramelorGrigComboEditColumn1.Owner = this.pageListGrid.Columns;
            this.bramelorGrigComboEditColumn1.ReadOnly = true;
            // 
            // bramelorGridImageColumn1
            // 
            this.bramelorGridImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.bramelorGridImageColumn1.DataPropertyName = "Filled";
            this.bramelorGridImageColumn1.HeaderText = "Filled";
            this.bramelorGridImageColumn1.ImageAlignment = System.Windows.Forms.DataGridViewContentAlignment.NotSet;
            this.bramelorGridImageColumn1.Images = ((System.Collections.Generic.List<System.Drawing.Image>)(resources.GetObject("bramelorGridImageColumn1.Images")));
            this.bramelorGridImageColumn1.MinimumWidth = 14;
            this.bramelorGridImageColumn1.Name = "bramelorGridImageColumn1";
            this.bramelorGridImageColumn1.Owner = this.pageListGrid.Columns;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(699, 336);
            this.panel1.TabIndex = 9;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panelForUserControls);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(160, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(539, 272);
            this.panel3.TabIndex = 11;
            // 
            // panelForUserControls
            // 
            this.panelForUserControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForUserControls.Location = new System.Drawing.Point(0, 30);
            this.panelForUserControls.Name = "panelForUserControls";
            this.panelForUserControls.Size = new System.Drawing.Size(539, 242);
            this.panelForUserControls.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.comboEdit2);
            this.panel2.Controls.Add(this.cLabel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(539, 30);
            this.panel2.TabIndex = 1;
            // 
            // comboEdit2
            // 
            this.comboEdit2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboEdit2.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit2.Location = new System.Drawing.Point(97, 1);
            this.comboEdit2.Name = "comboEdit2";
            this.comboEdit2.RequiredField = true;
            this.comboEdit2.Size = new System.Drawing.Size(434, 19);
            this.comboEdit2.TabIndex = 11;
            this.comboEdit2.Enter += new System.EventHandler(this.control_Enter);
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cLabel1.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.cLabel1.Location = new System.Drawing.Point(4, 4);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(87, 15);
            this.cLabel1.TabIndex = 10;
            this.cLabel1.Text = "Data on  sheet";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.richTextBox1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(160, 272);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.panel4.Size = new System.Drawing.Size(539, 64);
            this.panel4.TabIndex = 12;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(8, 8);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(523, 56);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = "";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.pageListGrid);
            this.panel5.Controls.Add(this.comboEdit1);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(160, 336);
            this.panel5.TabIndex = 10;
            // 
            // comboEdit1
            // 
            this.comboEdit1.BackColor = System.Drawing.SystemColors.Window;
            this.comboEdit1.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.List;
            this.comboEdit1.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboEdit1.Location = new System.Drawing.Point(0, 0);
            this.comboEdit1.Name = "comboEdit1";
            this.comboEdit1.Size = new System.Drawing.Size(160, 19);
            this.comboEdit1.TabIndex = 1;
            this.comboEdit1.Enter += new System.EventHandler(this.control_Enter);
            // 
            // MappingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "MappingUserControl";
            this.Size = new System.Drawing.Size(699, 336);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        private BramelorGrid pageListGrid;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panelForUserControls;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Panel panel5;
        private ComboEdit comboEdit1;
        private BramelorGrigComboEditColumn bramelorGrigComboEditColumn1;
        private BramelorGridImageColumn bramelorGridImageColumn1;
        private System.Windows.Forms.Panel panel2;
        private Bramelor.UI.Editors.ComboEdit comboEdit2;
        private Bramelor.UI.CLabel cLabel1;
    }
}
