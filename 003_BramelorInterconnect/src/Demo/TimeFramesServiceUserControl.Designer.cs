
namespace Bramelor.Interconnect.Demo
{
	partial class TimeFramesServiceUserControl
	{
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeFramesServiceUserControl));
			this.cLabel1 = new Bramelor.UI.CLabel();
			this.cCheckBox1 = new Bramelor.UI.CCheckBox();
			this.comboEdit1 = new Bramelor.UI.Editors.ComboEdit();
			this.comboEdit2 = new Bramelor.UI.Editors.ComboEdit();
			this.bramelorGrid1 = new Bramelor.UI.Grid.BramelorGrid();
			this.bramelorGridColorTextColumn1 = new Bramelor.UI.Grid.BramelorGridColorTextColumn();
			this.bramelorGrigComboEditColumn1 = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
			this.timeRestrictPiker1 = new TimeRestrictPiker();
			this.stringBehavior1 = new Bramelor.UI.Editors.StringBehavior();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.comboEdit3 = new Bramelor.UI.Editors.ComboEdit();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// cLabel1
			// 
			this.cLabel1.AutoSize = true;
			this.cLabel1.Font = new System.Drawing.Font("Corbel", 12.75F);
			this.cLabel1.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.cLabel1.Location = new System.Drawing.Point(3, 12);
			this.cLabel1.Name = "cLabel1";
			this.cLabel1.Size = new System.Drawing.Size(96, 21);
			this.cLabel1.TabIndex = 3;
			this.cLabel1.Text = "Time frames";
			// 
			// cCheckBox1
			// 
			this.cCheckBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cCheckBox1.AutoSize = true;
			this.cCheckBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cCheckBox1.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
			this.cCheckBox1.Location = new System.Drawing.Point(237, 15);
			this.cCheckBox1.Name = "cCheckBox1";
			this.cCheckBox1.Size = new System.Drawing.Size(126, 19);
			this.cCheckBox1.TabIndex = 4;
			this.cCheckBox1.Text = "Show in time zone";
			this.cCheckBox1.UseVisualStyleBackColor = true;
			// 
			// comboEdit1
			// 
			this.comboEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboEdit1.BackColor = System.Drawing.SystemColors.Window;
			this.comboEdit1.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownList;
			this.comboEdit1.Location = new System.Drawing.Point(369, 15);
			this.comboEdit1.Name = "comboEdit1";
			this.comboEdit1.Size = new System.Drawing.Size(75, 19);
			this.comboEdit1.TabIndex = 5;
			// 
			// comboEdit2
			// 
			this.comboEdit2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboEdit2.BackColor = System.Drawing.SystemColors.Window;
			this.comboEdit2.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownList;
			this.comboEdit2.Location = new System.Drawing.Point(450, 15);
			this.comboEdit2.Name = "comboEdit2";
			this.comboEdit2.Size = new System.Drawing.Size(75, 19);
			this.comboEdit2.TabIndex = 5;
			// 
			// bramelorGrid1
			// 
			this.bramelorGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bramelorGrid1.Columns.AddRange(new Bramelor.UI.Grid.BramelorGridColumnBase[] {
            this.bramelorGridColorTextColumn1,
            this.bramelorGrigComboEditColumn1});
			this.bramelorGrid1.FilterEditorType = typeof(Bramelor.UI.Grid.FilterFormBase);
			this.bramelorGrid1.FrozenColumnsCount = 0;
			this.bramelorGrid1.FrozenTotals = false;
			this.bramelorGrid1.GridMode = Bramelor.UI.Grid.GridMode.Normal;
			this.bramelorGrid1.HeaderText = "Header";
			this.bramelorGrid1.ImportanceProperty = "";
			this.bramelorGrid1.Location = new System.Drawing.Point(3, 40);
			this.bramelorGrid1.Name = "bramelorGrid1";
			this.bramelorGrid1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.bramelorGrid1.Selectable = false;
			this.bramelorGrid1.SettingsKey = null;
			this.bramelorGrid1.ShowCommandsInToolbar = true;
			this.bramelorGrid1.ShowFilterPanel = false;
			this.bramelorGrid1.ShowHeaders = true;
			this.bramelorGrid1.ShowHorizontalFrames = true;
			this.bramelorGrid1.ShowVerticalFrames = true;
			this.bramelorGrid1.Size = new System.Drawing.Size(524, 154);
			this.bramelorGrid1.SourceController = null;
			this.bramelorGrid1.TabIndex = 6;
			this.bramelorGrid1.Text = "bramelorGrid1";
			this.bramelorGrid1.TotalProperty = "";
			// 
			// bramelorGridColorTextColumn1
			// 
			this.bramelorGridColorTextColumn1.DataPropertyName = "ColoredText";
			this.bramelorGridColorTextColumn1.DefaultCellStyle = null;
			this.bramelorGridColorTextColumn1.Font = null;
			this.bramelorGridColorTextColumn1.Format = null;
			this.bramelorGridColorTextColumn1.HeaderText = "Time frame";
			this.bramelorGridColorTextColumn1.MinimumWidth = 14;
			this.bramelorGridColorTextColumn1.Name = "bramelorGridColorTextColumn1";
			this.bramelorGridColorTextColumn1.Owner = this.bramelorGrid1.Columns;
			this.bramelorGridColorTextColumn1.ReadOnly = true;
			this.bramelorGridColorTextColumn1.Searchable = false;
			this.bramelorGridColorTextColumn1.Sortable = false;
			this.bramelorGridColorTextColumn1.Width = 200;
			// 
			// bramelorGrigComboEditColumn1
			// 
			this.bramelorGrigComboEditColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.bramelorGrigComboEditColumn1.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.String;
			this.bramelorGrigComboEditColumn1.DataPropertyName = "Time";
			this.bramelorGrigComboEditColumn1.DefaultCellStyle = null;
			this.bramelorGrigComboEditColumn1.Font = null;
			this.bramelorGrigComboEditColumn1.Format = null;
			this.bramelorGrigComboEditColumn1.HeaderText = "Time";
			this.bramelorGrigComboEditColumn1.MinimumWidth = 14;
			this.bramelorGrigComboEditColumn1.Name = "bramelorGrigComboEditColumn1";
			this.bramelorGrigComboEditColumn1.Owner = this.bramelorGrid1.Columns;
			this.bramelorGrigComboEditColumn1.ReadOnly = true;
			this.bramelorGrigComboEditColumn1.Searchable = false;
			this.bramelorGrigComboEditColumn1.Sortable = false;
			// 
			// timeRestrictPiker1
			// 
			this.timeRestrictPiker1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.timeRestrictPiker1.Culture = new System.Globalization.CultureInfo("ru-RU");
			this.timeRestrictPiker1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.timeRestrictPiker1.Location = new System.Drawing.Point(23, 3);
			this.timeRestrictPiker1.MinimumSize = new System.Drawing.Size(483, 211);
			this.timeRestrictPiker1.Name = "timeRestrictPiker1";
			this.timeRestrictPiker1.Pens = new System.Collections.Generic.KeyValuePair<System.Drawing.Color, string>[] {
            ((System.Collections.Generic.KeyValuePair<System.Drawing.Color, string>)(resources.GetObject("timeRestrictPiker1.Pens"))),
            ((System.Collections.Generic.KeyValuePair<System.Drawing.Color, string>)(resources.GetObject("timeRestrictPiker1.Pens1"))),
            ((System.Collections.Generic.KeyValuePair<System.Drawing.Color, string>)(resources.GetObject("timeRestrictPiker1.Pens2"))),
            ((System.Collections.Generic.KeyValuePair<System.Drawing.Color, string>)(resources.GetObject("timeRestrictPiker1.Pens3"))),
            ((System.Collections.Generic.KeyValuePair<System.Drawing.Color, string>)(resources.GetObject("timeRestrictPiker1.Pens4")))};
			this.timeRestrictPiker1.Size = new System.Drawing.Size(483, 211);
			this.timeRestrictPiker1.TabIndex = 7;
			this.timeRestrictPiker1.Text = "timeRestrictPiker1";
			// 
			// stringBehavior1
			// 
			this.stringBehavior1.CurrentCulture = new System.Globalization.CultureInfo("ru-RU");
			this.stringBehavior1.DropButtonWidth = 18;
			this.stringBehavior1.Multiline = true;
			this.stringBehavior1.TextFormat = "";
			this.stringBehavior1.WordWrap = false;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.timeRestrictPiker1, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(530, 215);
			this.tableLayoutPanel1.TabIndex = 9;
			// 
			// comboEdit3
			// 
			this.comboEdit3.BackColor = System.Drawing.SystemColors.Window;
			this.comboEdit3.Behavior = this.stringBehavior1;
			this.comboEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboEdit3.Location = new System.Drawing.Point(10, 10);
			this.comboEdit3.Name = "comboEdit3";
			this.comboEdit3.Size = new System.Drawing.Size(510, 40);
			this.comboEdit3.TabIndex = 8;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.cLabel1);
			this.panel1.Controls.Add(this.cCheckBox1);
			this.panel1.Controls.Add(this.comboEdit1);
			this.panel1.Controls.Add(this.bramelorGrid1);
			this.panel1.Controls.Add(this.comboEdit2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(530, 200);
			this.panel1.TabIndex = 10;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.comboEdit3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 215);
			this.panel2.MinimumSize = new System.Drawing.Size(0, 50);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(10);
			this.panel2.Size = new System.Drawing.Size(530, 60);
			this.panel2.TabIndex = 11;
			// 
			// panel3
			// 
			this.panel3.AutoScroll = true;
			this.panel3.AutoScrollMinSize = new System.Drawing.Size(0, 275);
			this.panel3.Controls.Add(this.panel2);
			this.panel3.Controls.Add(this.tableLayoutPanel1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 200);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(530, 275);
			this.panel3.TabIndex = 12;
			// 
			// TimeFramesServiceUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Name = "TimeFramesServiceUserControl";
			this.Size = new System.Drawing.Size(530, 475);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private Bramelor.UI.CLabel cLabel1;
		private Bramelor.UI.CCheckBox cCheckBox1;
		private Bramelor.UI.Editors.ComboEdit comboEdit1;
		private Bramelor.UI.Editors.ComboEdit comboEdit2;
		private Bramelor.UI.Grid.BramelorGrid bramelorGrid1;
		private TimeRestrictPiker timeRestrictPiker1;
		private Bramelor.UI.Editors.StringBehavior stringBehavior1;
		private Bramelor.UI.Grid.BramelorGridColorTextColumn bramelorGridColorTextColumn1;
		private Bramelor.UI.Grid.BramelorGrigComboEditColumn bramelorGrigComboEditColumn1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Bramelor.UI.Editors.ComboEdit comboEdit3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
	}
}
