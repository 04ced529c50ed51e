namespace Bramelor.SQLEditor {
	partial class SQLFilterControl {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent() {
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.cLabel1 = new Bramelor.UI.CLabel();
			this.cSplitter1 = new Bramelor.UI.CSplitter();
			this.sqlEditorBramelorGrid = new Bramelor.UI.Grid.BramelorGrid();
			this.notBramelorGrigComboEditColumn = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
			this.paramBramelorGrigComboEditColumn = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
			this.OperationBramelorGrigComboEditColumn = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
			this.v1BramelorGrigComboEditColumn = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
			this.v2BramelorGrigComboEditColumn = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
			this.andOrBramelorGrigComboEditColumn = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
			this.delButton = new Bramelor.UI.CButton();
			this.addButton = new Bramelor.UI.CButton();
			this.queriesComboEdit = new Bramelor.UI.Editors.ComboEdit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.Location = new System.Drawing.Point(3, 26);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(679, 159);
			this.textBox1.TabIndex = 5;
			this.textBox1.Text = "SELECT * FROM RATES WHERE ( CN = A ) AND ( CODE = %7 ) ";
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.cSplitter1);
			this.panel1.Controls.Add(this.sqlEditorBramelorGrid);
			this.panel1.Location = new System.Drawing.Point(15, 32);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(680, 606);
			this.panel1.TabIndex = 6;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.textBox1);
			this.panel2.Controls.Add(this.cLabel1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 421);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(680, 185);
			this.panel2.TabIndex = 7;
			// 
			// cLabel1
			// 
			this.cLabel1.AutoSize = true;
			this.cLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.cLabel1.Location = new System.Drawing.Point(8, 6);
			this.cLabel1.Name = "cLabel1";
			this.cLabel1.Size = new System.Drawing.Size(82, 15);
			this.cLabel1.TabIndex = 4;
			this.cLabel1.Text = "SQL preview :";
			// 
			// cSplitter1
			// 
			this.cSplitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.cSplitter1.Location = new System.Drawing.Point(0, 416);
			this.cSplitter1.Name = "cSplitter1";
			this.cSplitter1.TabIndex = 6;
			this.cSplitter1.TabStop = false;
			// 
			// sqlEditorBramelorGrid
			// 
			this.sqlEditorBramelorGrid.Columns.AddRange(new Bramelor.UI.Grid.BramelorGridColumnBase[] {
				this.notBramelorGrigComboEditColumn,
				this.paramBramelorGrigComboEditColumn,
				this.OperationBramelorGrigComboEditColumn,
				this.v1BramelorGrigComboEditColumn,
				this.v2BramelorGrigComboEditColumn,
				this.andOrBramelorGrigComboEditColumn});
			this.sqlEditorBramelorGrid.Dock = System.Windows.Forms.DockStyle.Top;
			this.sqlEditorBramelorGrid.GridMode = Bramelor.UI.Grid.GridMode.CellEdit;
			this.sqlEditorBramelorGrid.HeaderText = "SQL query parametrs :";
			this.sqlEditorBramelorGrid.Location = new System.Drawing.Point(0, 0);
			this.sqlEditorBramelorGrid.Name = "sqlEditorBramelorGrid";
			this.sqlEditorBramelorGrid.ShowFilterPanel = false;
			this.sqlEditorBramelorGrid.Size = new System.Drawing.Size(680, 416);
			this.sqlEditorBramelorGrid.TabIndex = 0;
			this.sqlEditorBramelorGrid.Text = "bramelorGrid1";
			// 
			// notBramelorGrigComboEditColumn
			// 
			this.notBramelorGrigComboEditColumn.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.TextLine;
			this.notBramelorGrigComboEditColumn.HeaderText = "Not";
			this.notBramelorGrigComboEditColumn.Name = "notBramelorGrigComboEditColumn";
			this.notBramelorGrigComboEditColumn.Owner = this.sqlEditorBramelorGrid.Columns;
			this.notBramelorGrigComboEditColumn.Width = 50;
			// 
			// paramBramelorGrigComboEditColumn
			// 
			this.paramBramelorGrigComboEditColumn.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.TextLine;
			this.paramBramelorGrigComboEditColumn.DataPropertyName = "Param";
			this.paramBramelorGrigComboEditColumn.HeaderText = "Param";
			this.paramBramelorGrigComboEditColumn.Name = "paramBramelorGrigComboEditColumn";
			this.paramBramelorGrigComboEditColumn.Owner = this.sqlEditorBramelorGrid.Columns;
			this.paramBramelorGrigComboEditColumn.Width = 200;
			// 
			// OperationBramelorGrigComboEditColumn
			// 
			this.OperationBramelorGrigComboEditColumn.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.TextLine;
			this.OperationBramelorGrigComboEditColumn.DataPropertyName = "Operation";
			this.OperationBramelorGrigComboEditColumn.HeaderText = "Operation";
			this.OperationBramelorGrigComboEditColumn.Name = "OperationBramelorGrigComboEditColumn";
			this.OperationBramelorGrigComboEditColumn.Owner = this.sqlEditorBramelorGrid.Columns;
			// 
			// v1BramelorGrigComboEditColumn
			// 
			this.v1BramelorGrigComboEditColumn.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.TextLine;
			this.v1BramelorGrigComboEditColumn.DataPropertyName = "V1";
			this.v1BramelorGrigComboEditColumn.HeaderText = "V1";
			this.v1BramelorGrigComboEditColumn.Name = "v1BramelorGrigComboEditColumn";
			this.v1BramelorGrigComboEditColumn.Owner = this.sqlEditorBramelorGrid.Columns;
			// 
			// v2BramelorGrigComboEditColumn
			// 
			this.v2BramelorGrigComboEditColumn.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.TextLine;
			this.v2BramelorGrigComboEditColumn.DataPropertyName = "V2";
			this.v2BramelorGrigComboEditColumn.HeaderText = "V2";
			this.v2BramelorGrigComboEditColumn.Name = "v2BramelorGrigComboEditColumn";
			this.v2BramelorGrigComboEditColumn.Owner = this.sqlEditorBramelorGrid.Columns;
			// 
			// andOrBramelorGrigComboEditColumn
			// 
			this.andOrBramelorGrigComboEditColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.andOrBramelorGrigComboEditColumn.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.TextLine;
			this.andOrBramelorGrigComboEditColumn.DataPropertyName = "AndOr";
			this.andOrBramelorGrigComboEditColumn.HeaderText = "AND / OR";
			this.andOrBramelorGrigComboEditColumn.Name = "andOrBramelorGrigComboEditColumn";
			this.andOrBramelorGrigComboEditColumn.Owner = this.sqlEditorBramelorGrid.Columns;
			// 
			// delButton
			// 
			this.delButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.delButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.delButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.delButton.Image = Bramelor.Properties.Resources.GridDelete;
			this.delButton.Location = new System.Drawing.Point(670, 1);
			this.delButton.Name = "delButton";
			this.delButton.Size = new System.Drawing.Size(25, 25);
			this.delButton.TabIndex = 3;
			this.delButton.UseVisualStyleBackColor = true;
			this.delButton.Click += new System.EventHandler(this.delButton_Click);
			// 
			// addButton
			// 
			this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.addButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.addButton.Image = Bramelor.Properties.Resources.Apply;
			this.addButton.Location = new System.Drawing.Point(647, 1);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(25, 25);
			this.addButton.TabIndex = 2;
			this.addButton.UseVisualStyleBackColor = true;
			// 
			// queriesComboEdit
			// 
			this.queriesComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.queriesComboEdit.BackColor = System.Drawing.SystemColors.Window;
			this.queriesComboEdit.Location = new System.Drawing.Point(15, 4);
			this.queriesComboEdit.Name = "queriesComboEdit";
			this.queriesComboEdit.Size = new System.Drawing.Size(626, 19);
			this.queriesComboEdit.TabIndex = 1;
			this.queriesComboEdit.ValueChanged += new System.EventHandler(this.queriesComboEdit_ValueChanged);
			this.queriesComboEdit.Validating += new System.ComponentModel.CancelEventHandler(this.queriesComboEdit_Validating_1);
			// 
			// SQLFilterControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.delButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.queriesComboEdit);
			this.Name = "SQLFilterControl";
			this.Size = new System.Drawing.Size(708, 654);
			this.Load += new System.EventHandler(this.SQLFilterControl_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private Bramelor.UI.Editors.ComboEdit queriesComboEdit;
		private Bramelor.UI.CButton addButton;
		private Bramelor.UI.CButton delButton;
		private Bramelor.UI.CLabel cLabel1;
		private System.Windows.Forms.TextBox textBox1;
		private Bramelor.UI.Grid.BramelorGrid sqlEditorBramelorGrid;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private Bramelor.UI.Grid.BramelorGrigComboEditColumn paramBramelorGrigComboEditColumn;
		private Bramelor.UI.Grid.BramelorGrigComboEditColumn notBramelorGrigComboEditColumn;
		private Bramelor.UI.Grid.BramelorGrigComboEditColumn OperationBramelorGrigComboEditColumn;
		private Bramelor.UI.Grid.BramelorGrigComboEditColumn v1BramelorGrigComboEditColumn;
		private Bramelor.UI.Grid.BramelorGrigComboEditColumn v2BramelorGrigComboEditColumn;
		private Bramelor.UI.Grid.BramelorGrigComboEditColumn andOrBramelorGrigComboEditColumn;
		private Bramelor.UI.CSplitter cSplitter1;
	}
}
