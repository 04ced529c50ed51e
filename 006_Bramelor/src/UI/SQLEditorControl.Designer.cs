namespace Bramelor.UI {
    partial class SQLEditorControl {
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SQLEditorControl));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.texteditorQuery = new ICSharpCode.TextEditor.TextEditorControl();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.bindingSourceMain = new System.Windows.Forms.BindingSource(this.components);
			this.bindingNavigator1 = new System.Windows.Forms.BindingNavigator(this.components);
			this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
			this.bindingNavigatorRunQuery = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
			this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.bindingNavigatorStopQuery = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.bindingNavigatorStartProfiler = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorStoptProfiler = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.bindingNavigatorEditorMode = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorProfilerAnalyseMode = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tlsLabRowCount = new System.Windows.Forms.ToolStripLabel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
			this.bindingNavigator1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.texteditorQuery);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
			this.splitContainer1.Panel2.Controls.Add(this.bindingNavigator1);
			this.splitContainer1.Size = new System.Drawing.Size(851, 483);
			this.splitContainer1.SplitterDistance = 244;
			this.splitContainer1.TabIndex = 0;
			// 
			// texteditorQuery
			// 
			this.texteditorQuery.AutoScroll = true;
			this.texteditorQuery.Dock = System.Windows.Forms.DockStyle.Fill;
			this.texteditorQuery.EnableFolding = false;
			this.texteditorQuery.IsReadOnly = false;
			this.texteditorQuery.Location = new System.Drawing.Point(0, 0);
			this.texteditorQuery.Name = "texteditorQuery";
			this.texteditorQuery.ShowEOLMarkers = true;
			this.texteditorQuery.ShowSpaces = true;
			this.texteditorQuery.ShowTabs = true;
			this.texteditorQuery.Size = new System.Drawing.Size(849, 242);
			this.texteditorQuery.TabIndex = 1;
			// 
			// dataGridView1
			// 
			this.dataGridView1.AutoGenerateColumns = false;
			this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.DataSource = this.bindingSourceMain;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Location = new System.Drawing.Point(0, 25);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.Size = new System.Drawing.Size(849, 208);
			this.dataGridView1.TabIndex = 1;
			this.dataGridView1.Sorted += new System.EventHandler(this.bindingSourceMain_PositionChanged);
			this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
			// 
			// bindingSourceMain
			// 
			this.bindingSourceMain.PositionChanged += new System.EventHandler(this.bindingSourceMain_PositionChanged);
			// 
			// bindingNavigator1
			// 
			this.bindingNavigator1.AddNewItem = null;
			this.bindingNavigator1.BindingSource = this.bindingSourceMain;
			this.bindingNavigator1.CountItem = this.bindingNavigatorCountItem;
			this.bindingNavigator1.DeleteItem = null;
			this.bindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorRunQuery,
            this.toolStripSeparator2,
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.bindingNavigatorStopQuery,
            this.toolStripSeparator1,
            this.bindingNavigatorStartProfiler,
            this.bindingNavigatorStoptProfiler,
            this.toolStripSeparator3,
            this.bindingNavigatorEditorMode,
            this.bindingNavigatorProfilerAnalyseMode,
            this.toolStripSeparator4,
            this.tlsLabRowCount});
			this.bindingNavigator1.Location = new System.Drawing.Point(0, 0);
			this.bindingNavigator1.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
			this.bindingNavigator1.MoveLastItem = this.bindingNavigatorMoveLastItem;
			this.bindingNavigator1.MoveNextItem = this.bindingNavigatorMoveNextItem;
			this.bindingNavigator1.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
			this.bindingNavigator1.Name = "bindingNavigator1";
			this.bindingNavigator1.PositionItem = this.bindingNavigatorPositionItem;
			this.bindingNavigator1.Size = new System.Drawing.Size(849, 25);
			this.bindingNavigator1.TabIndex = 0;
			this.bindingNavigator1.Text = "bindingNavigator1";
			// 
			// bindingNavigatorCountItem
			// 
			this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
			this.bindingNavigatorCountItem.Size = new System.Drawing.Size(36, 22);
			this.bindingNavigatorCountItem.Text = "of {0}";
			this.bindingNavigatorCountItem.ToolTipText = "Total number of items";
			// 
			// bindingNavigatorRunQuery
			// 
			this.bindingNavigatorRunQuery.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorRunQuery.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorRunQuery.Image")));
			this.bindingNavigatorRunQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.bindingNavigatorRunQuery.Name = "bindingNavigatorRunQuery";
			this.bindingNavigatorRunQuery.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorRunQuery.Text = "toolStripButton1";
			this.bindingNavigatorRunQuery.ToolTipText = "Run selected script";
			this.bindingNavigatorRunQuery.Click += new System.EventHandler(this.bindingNavigatorRunQuery_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// bindingNavigatorMoveFirstItem
			// 
			this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
			this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
			this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorMoveFirstItem.Text = "Move first";
			// 
			// bindingNavigatorMovePreviousItem
			// 
			this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
			this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
			this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorMovePreviousItem.Text = "Move previous";
			// 
			// bindingNavigatorSeparator
			// 
			this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
			this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// bindingNavigatorPositionItem
			// 
			this.bindingNavigatorPositionItem.AccessibleName = "Position";
			this.bindingNavigatorPositionItem.AutoSize = false;
			this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
			this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 21);
			this.bindingNavigatorPositionItem.Text = "0";
			this.bindingNavigatorPositionItem.ToolTipText = "Current position";
			// 
			// bindingNavigatorSeparator1
			// 
			this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
			this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// bindingNavigatorMoveNextItem
			// 
			this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
			this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
			this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorMoveNextItem.Text = "Move next";
			// 
			// bindingNavigatorMoveLastItem
			// 
			this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
			this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
			this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorMoveLastItem.Text = "Move last";
			// 
			// bindingNavigatorSeparator2
			// 
			this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
			this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// bindingNavigatorStopQuery
			// 
			this.bindingNavigatorStopQuery.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorStopQuery.Enabled = false;
			this.bindingNavigatorStopQuery.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorStopQuery.Image")));
			this.bindingNavigatorStopQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.bindingNavigatorStopQuery.Name = "bindingNavigatorStopQuery";
			this.bindingNavigatorStopQuery.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorStopQuery.Text = "toolStripButton1";
			this.bindingNavigatorStopQuery.ToolTipText = "Stop retrieving data";
			this.bindingNavigatorStopQuery.Click += new System.EventHandler(this.bindingNavigatorStopQuery_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// bindingNavigatorStartProfiler
			// 
			this.bindingNavigatorStartProfiler.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorStartProfiler.Enabled = false;
			this.bindingNavigatorStartProfiler.Image = global::Bramelor.Properties.Resources.rundesigner;
			this.bindingNavigatorStartProfiler.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.bindingNavigatorStartProfiler.Name = "bindingNavigatorStartProfiler";
			this.bindingNavigatorStartProfiler.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorStartProfiler.Text = "Start Profiler";
			this.bindingNavigatorStartProfiler.Click += new System.EventHandler(this.bindingNavigatorStartProfiler_Click);
			// 
			// bindingNavigatorStoptProfiler
			// 
			this.bindingNavigatorStoptProfiler.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorStoptProfiler.Enabled = false;
			this.bindingNavigatorStoptProfiler.Image = global::Bramelor.Properties.Resources.stopdesigner;
			this.bindingNavigatorStoptProfiler.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.bindingNavigatorStoptProfiler.Name = "bindingNavigatorStoptProfiler";
			this.bindingNavigatorStoptProfiler.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorStoptProfiler.Text = "Stop Profiler";
			this.bindingNavigatorStoptProfiler.Click += new System.EventHandler(this.bindingNavigatorStoptProfiler_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// bindingNavigatorEditorMode
			// 
			this.bindingNavigatorEditorMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorEditorMode.Image = global::Bramelor.Properties.Resources.editcode;
			this.bindingNavigatorEditorMode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.bindingNavigatorEditorMode.Name = "bindingNavigatorEditorMode";
			this.bindingNavigatorEditorMode.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorEditorMode.Text = "Editor Mode";
			this.bindingNavigatorEditorMode.Click += new System.EventHandler(this.bindingNavigatorEditorMode_Click);
			// 
			// bindingNavigatorProfilerAnalyseMode
			// 
			this.bindingNavigatorProfilerAnalyseMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorProfilerAnalyseMode.Image = global::Bramelor.Properties.Resources.viewcode;
			this.bindingNavigatorProfilerAnalyseMode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.bindingNavigatorProfilerAnalyseMode.Name = "bindingNavigatorProfilerAnalyseMode";
			this.bindingNavigatorProfilerAnalyseMode.Size = new System.Drawing.Size(23, 22);
			this.bindingNavigatorProfilerAnalyseMode.Text = "Profiler Analyse Mode";
			this.bindingNavigatorProfilerAnalyseMode.Click += new System.EventHandler(this.bindingNavigatorProfilerAnalyseMode_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// tlsLabRowCount
			// 
			this.tlsLabRowCount.Name = "tlsLabRowCount";
			this.tlsLabRowCount.Size = new System.Drawing.Size(85, 22);
			this.tlsLabRowCount.Text = "tlsLabRowCount";
			// 
			// timer1
			// 
			// 
			// SQLEditorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Name = "SQLEditorControl";
			this.Size = new System.Drawing.Size(851, 483);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
			this.bindingNavigator1.ResumeLayout(false);
			this.bindingNavigator1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.BindingNavigator bindingNavigator1;
		private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
		private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
		private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
		private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
		private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
		internal ICSharpCode.TextEditor.TextEditorControl texteditorQuery;
		private System.Windows.Forms.ToolStripButton bindingNavigatorRunQuery;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton bindingNavigatorStopQuery;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tlsLabRowCount;
		private System.Windows.Forms.BindingSource bindingSourceMain;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ToolStripButton bindingNavigatorStartProfiler;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton bindingNavigatorEditorMode;
		private System.Windows.Forms.ToolStripButton bindingNavigatorProfilerAnalyseMode;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton bindingNavigatorStoptProfiler;
	}
}
