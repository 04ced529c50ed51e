namespace Bramelor.Interconnect.Demo
{
    partial class PreProcessingServicesUserControl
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
        /// the content of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelPreprocessing = new System.Windows.Forms.Panel();
            this.panelHelp = new System.Windows.Forms.Panel();
            this.cSeparator1 = new Bramelor.UI.CSeparator();
            this.panel3 = new System.Windows.Forms.Panel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panelForUserControl = new System.Windows.Forms.Panel();
            this.timeFramesServiceUserControl1 = new global::Bramelor.Interconnect.Demo.TimeFramesServiceUserControl();
            this.expandCodesServiceUserControl1 = new global::Bramelor.Interconnect.Demo.ExpandCodesServiceUserControl();
            this.decomposeServiceUserControl1 = new global::Bramelor.Interconnect.Demo.DecomposeServiceUserControl();
            this.cSplitter2 = new Bramelor.UI.CSplitter();
            this.panelServiceList = new System.Windows.Forms.Panel();
            this.serviceListGrid = new Bramelor.UI.Grid.BramelorGrid();
            this.bramelorGrigComboEditColumn1 = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
            this.panelPreprocessing.SuspendLayout();
            this.panelHelp.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelForUserControl.SuspendLayout();
            this.panelServiceList.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPreprocessing
            // 
            this.panelPreprocessing.Controls.Add(this.panelForUserControl);
            this.panelPreprocessing.Controls.Add(this.panelHelp);
            this.panelPreprocessing.Controls.Add(this.cSplitter2);
            this.panelPreprocessing.Controls.Add(this.panelServiceList);
            this.panelPreprocessing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPreprocessing.Location = new System.Drawing.Point(0, 0);
            this.panelPreprocessing.Name = "panelPreprocessing";
            this.panelPreprocessing.Size = new System.Drawing.Size(626, 442);
            this.panelPreprocessing.TabIndex = 4;
            // 
            // panelHelp
            // 
            this.panelHelp.Controls.Add(this.cSeparator1);
            this.panelHelp.Controls.Add(this.panel3);
            this.panelHelp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelHelp.Location = new System.Drawing.Point(163, 316);
            this.panelHelp.Name = "panelHelp";
            this.panelHelp.Size = new System.Drawing.Size(463, 126);
            this.panelHelp.TabIndex = 3;
            // 
            // cSeparator1
            // 
            this.cSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cSeparator1.Location = new System.Drawing.Point(0, 2);
            this.cSeparator1.Name = "cSeparator1";
            this.cSeparator1.Size = new System.Drawing.Size(463, 3);
            this.cSeparator1.TabIndex = 0;
            this.cSeparator1.Text = "cSeparator1";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.richTextBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(8);
            this.panel3.Size = new System.Drawing.Size(463, 126);
            this.panel3.TabIndex = 1;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(8, 8);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(447, 110);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.Text = "";
            // 
            // panelForUserControl
            // 
            this.panelForUserControl.Controls.Add(this.timeFramesServiceUserControl1);
            this.panelForUserControl.Controls.Add(this.expandCodesServiceUserControl1);
            this.panelForUserControl.Controls.Add(this.decomposeServiceUserControl1);
            this.panelForUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForUserControl.Location = new System.Drawing.Point(163, 0);
            this.panelForUserControl.Name = "panelForUserControl";
            this.panelForUserControl.Size = new System.Drawing.Size(463, 316);
            this.panelForUserControl.TabIndex = 2;
            // 
            // timeFramesServiceUserControl1
            // 
            this.timeFramesServiceUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeFramesServiceUserControl1.Location = new System.Drawing.Point(0, 0);
            this.timeFramesServiceUserControl1.Name = "timeFramesServiceUserControl1";
            this.timeFramesServiceUserControl1.Size = new System.Drawing.Size(463, 316);
            this.timeFramesServiceUserControl1.TabIndex = 2;
            this.timeFramesServiceUserControl1.UIEnabled = true;
            this.timeFramesServiceUserControl1.Visible = false;
            // 
            // expandCodesServiceUserControl1
            // 
            this.expandCodesServiceUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expandCodesServiceUserControl1.Location = new System.Drawing.Point(0, 0);
            this.expandCodesServiceUserControl1.Name = "expandCodesServiceUserControl1";
            this.expandCodesServiceUserControl1.Size = new System.Drawing.Size(463, 316);
            this.expandCodesServiceUserControl1.TabIndex = 1;
            this.expandCodesServiceUserControl1.Visible = false;
            // 
            // decomposeServiceUserControl1
            // 
            this.decomposeServiceUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.decomposeServiceUserControl1.Location = new System.Drawing.Point(0, 0);
            this.decomposeServiceUserControl1.Name = "decomposeServiceUserControl1";
            this.decomposeServiceUserControl1.Size = new System.Drawing.Size(463, 316);
            this.decomposeServiceUserControl1.TabIndex = 0;
            this.decomposeServiceUserControl1.Visible = false;
            // 
            // cSplitter2
            // 
            this.cSplitter2.Location = new System.Drawing.Point(158, 0);
            this.cSplitter2.Name = "cSplitter2";
            this.cSplitter2.TabIndex = 1;
            this.cSplitter2.TabStop = false;
            // 
            // panelServiceList
            // 
            this.panelServiceList.Controls.Add(this.serviceListGrid);
            this.panelServiceList.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelServiceList.Location = new System.Drawing.Point(0, 0);
            this.panelServiceList.Name = "panelServiceList";
            this.panelServiceList.Size = new System.Drawing.Size(158, 442);
            this.panelServiceList.TabIndex = 0;
            // 
            // serviceListGrid
            // 
            this.serviceListGrid.Columns.AddRange(new Bramelor.UI.Grid.BramelorGridColumnBase[] {
            this.bramelorGrigComboEditColumn1});
            this.serviceListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serviceListGrid.FilterEditorType = typeof(Bramelor.UI.Grid.FilterFormBase);
            this.serviceListGrid.FrozenColumnsCount = 0;
            this.serviceListGrid.FrozenTotals = false;
            this.serviceListGrid.GridMode = Bramelor.UI.Grid.GridMode.ListView;
            this.serviceListGrid.HeaderText = "Header";
            this.serviceListGrid.ImportanceProperty = "";
            this.serviceListGrid.Location = new System.Drawing.Point(0, 0);
            this.serviceListGrid.Name = "serviceListGrid";
            this.serviceListGrid.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.serviceListGrid.Selectable = false;
            this.serviceListGrid.SettingsKey = null;
            this.serviceListGrid.ShowCommandsInToolbar = true;
            this.serviceListGrid.ShowCommandsMenu = false;
            this.serviceListGrid.ShowFilterPanel = false;
            this.serviceListGrid.ShowHeaders = true;
            this.serviceListGrid.ShowHorizontalFrames = true;
            this.serviceListGrid.ShowVerticalFrames = true;
            this.serviceListGrid.Size = new System.Drawing.Size(158, 442);
            this.serviceListGrid.SourceController = null;
            this.serviceListGrid.TabIndex = 0;
            this.serviceListGrid.Text = "bramelorGrid1";
            this.serviceListGrid.TotalProperty = "";
            // 
            // bramelorGrigComboEditColumn1
            // 
            this.bramelorGrigComboEditColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.bramelorGrigComboEditColumn1.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.ComboBox;
            this.bramelorGrigComboEditColumn1.DataPropertyName = "Caption";
            this.bramelorGrigComboEditColumn1.DefaultCellStyle = null;
            this.bramelorGrigComboEditColumn1.Font = null;
            this.bramelorGrigComboEditColumn1.Format = null;
            this.bramelorGrigComboEditColumn1.HeaderText = "Service";
            this.bramelorGrigComboEditColumn1.MinimumWidth = 14;
            this.bramelorGrigComboEditColumn1.Name = "bramelorGrigComboEditColumn1";
            this.bramelorGrigComboEditColumn1.Owner = this.serviceListGrid.Columns;
            this.bramelorGrigComboEditColumn1.ReadOnly = true;
            this.bramelorGrigComboEditColumn1.Searchable = false;
            this.bramelorGrigComboEditColumn1.Sortable = true;
            // 
            // PreProcessingServicesUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelPreprocessing);
            this.Name = "PreProcessingServicesUserControl";
            this.Size = new System.Drawing.Size(626, 442);
            this.panelPreprocessing.ResumeLayout(false);
            this.panelHelp.ResumeLayout(false);
            this.panelHelp.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panelForUserControl.ResumeLayout(false);
            this.panelServiceList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelPreprocessing;
        private System.Windows.Forms.Panel panelHelp;
        private Bramelor.UI.CSeparator cSeparator1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Panel panelForUserControl;
        private ExpandCodesServiceUserControl expandCodesServiceUserControl1;
        private DecomposeServiceUserControl decomposeServiceUserControl1;
        private Bramelor.UI.CSplitter cSplitter2;
        private System.Windows.Forms.Panel panelServiceList;
        private Bramelor.UI.Grid.BramelorGrid serviceListGrid;
        private Bramelor.UI.Grid.BramelorGrigComboEditColumn bramelorGrigComboEditColumn1;
        private TimeFramesServiceUserControl timeFramesServiceUserControl1;


    }
}
