namespace Bramelor.UI.Grid
{
    partial class GridPropertiesDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.topRightPanel = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.decimalPlacesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.sampleGroupBox = new System.Windows.Forms.GroupBox();
            this.exampleLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bottomRightPanel = new System.Windows.Forms.Panel();
            this.bottomLeftPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.freezeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.columsPropertiesGrid = new BramelorGrid();
            this.columnNameColumn = new BramelorGrigComboEditColumn();
            this.sortColumn = new BramelorGrigComboEditColumn();
            this.orderColumn = new BramelorGrigComboEditColumn();
            this.upColumn = new BramelorGridButtonColumn();
            this.downColumn = new BramelorGridButtonColumn();
            this.dataFormatComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.cancelButton = new CButton();
            this.okButton = new CButton();
            this.freezeTotalcheckBox = new CCheckBox();
            this.freezeFirstCheckBox = new CCheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.topRightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.decimalPlacesNumericUpDown)).BeginInit();
            this.sampleGroupBox.SuspendLayout();
            this.bottomRightPanel.SuspendLayout();
            this.bottomLeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.freezeNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 184F));
            this.tableLayoutPanel1.Controls.Add(this.columsPropertiesGrid, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.bottomRightPanel, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.bottomLeftPanel, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 80.10753F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 19.89247F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(591, 372);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.topRightPanel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(410, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(178, 292);
            this.panel1.TabIndex = 2;
            // 
            // topRightPanel
            // 
            this.topRightPanel.Controls.Add(this.label4);
            this.topRightPanel.Controls.Add(this.decimalPlacesNumericUpDown);
            this.topRightPanel.Controls.Add(this.sampleGroupBox);
            this.topRightPanel.Controls.Add(this.label1);
            this.topRightPanel.Controls.Add(this.dataFormatComboEdit);
            this.topRightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topRightPanel.Location = new System.Drawing.Point(0, 0);
            this.topRightPanel.Name = "topRightPanel";
            this.topRightPanel.Size = new System.Drawing.Size(178, 292);
            this.topRightPanel.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(9, 147);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 15);
            this.label4.TabIndex = 4;
            this.label4.Text = "Decimal places:";
            // 
            // decimalPlacesNumericUpDown
            // 
            this.decimalPlacesNumericUpDown.Location = new System.Drawing.Point(128, 142);
            this.decimalPlacesNumericUpDown.Name = "decimalPlacesNumericUpDown";
            this.decimalPlacesNumericUpDown.Size = new System.Drawing.Size(47, 20);
            this.decimalPlacesNumericUpDown.TabIndex = 3;
            // 
            // sampleGroupBox
            // 
            this.sampleGroupBox.Controls.Add(this.exampleLabel);
            this.sampleGroupBox.Location = new System.Drawing.Point(3, 58);
            this.sampleGroupBox.Name = "sampleGroupBox";
            this.sampleGroupBox.Size = new System.Drawing.Size(172, 76);
            this.sampleGroupBox.TabIndex = 2;
            this.sampleGroupBox.TabStop = false;
            this.sampleGroupBox.Text = "Sample";
            // 
            // exampleLabel
            // 
            this.exampleLabel.AutoSize = true;
            this.exampleLabel.Location = new System.Drawing.Point(6, 31);
            this.exampleLabel.Name = "exampleLabel";
            this.exampleLabel.Size = new System.Drawing.Size(64, 13);
            this.exampleLabel.TabIndex = 0;
            this.exampleLabel.Text = "13450.8432";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Data format";
            // 
            // bottomRightPanel
            // 
            this.bottomRightPanel.Controls.Add(this.cancelButton);
            this.bottomRightPanel.Controls.Add(this.okButton);
            this.bottomRightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomRightPanel.Location = new System.Drawing.Point(410, 301);
            this.bottomRightPanel.Name = "bottomRightPanel";
            this.bottomRightPanel.Size = new System.Drawing.Size(178, 68);
            this.bottomRightPanel.TabIndex = 3;
            // 
            // bottomLeftPanel
            // 
            this.bottomLeftPanel.Controls.Add(this.label2);
            this.bottomLeftPanel.Controls.Add(this.freezeNumericUpDown);
            this.bottomLeftPanel.Controls.Add(this.freezeTotalcheckBox);
            this.bottomLeftPanel.Controls.Add(this.freezeFirstCheckBox);
            this.bottomLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomLeftPanel.Location = new System.Drawing.Point(3, 301);
            this.bottomLeftPanel.Name = "bottomLeftPanel";
            this.bottomLeftPanel.Size = new System.Drawing.Size(401, 68);
            this.bottomLeftPanel.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(129, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "columns";
            // 
            // freezeNumericUpDown
            // 
            this.freezeNumericUpDown.Location = new System.Drawing.Point(92, 18);
            this.freezeNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.freezeNumericUpDown.Name = "freezeNumericUpDown";
            this.freezeNumericUpDown.Size = new System.Drawing.Size(31, 20);
            this.freezeNumericUpDown.TabIndex = 2;
            // 
            // columsPropertiesGrid
            // 
            this.columsPropertiesGrid.Columns.AddRange(new BramelorGridColumnBase[] {
            this.columnNameColumn,
            this.sortColumn,
            this.orderColumn,
            this.upColumn,
            this.downColumn});
            this.columsPropertiesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.columsPropertiesGrid.GridMode = GridMode.CellEdit;
            this.columsPropertiesGrid.HeaderText = "Column properties";
            this.columsPropertiesGrid.Location = new System.Drawing.Point(3, 3);
            this.columsPropertiesGrid.Name = "columsPropertiesGrid";
            this.columsPropertiesGrid.Selectable = true;
            this.columsPropertiesGrid.ShowCommandsInToolbar = false;
            this.columsPropertiesGrid.ShowFilterPanel = false;
            this.columsPropertiesGrid.Size = new System.Drawing.Size(401, 292);
            this.columsPropertiesGrid.TabIndex = 1;
            this.columsPropertiesGrid.Text = "columsPropertiesGrid";
            // 
            // columnNameColumn
            // 
            this.columnNameColumn.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.TextLine;
            this.columnNameColumn.DataPropertyName = "ColumnName";
            this.columnNameColumn.HeaderText = "Column name";
            this.columnNameColumn.MinimumWidth = 30;
            this.columnNameColumn.Name = "columnNameColumn";
            this.columnNameColumn.Owner = this.columsPropertiesGrid.Columns;
            this.columnNameColumn.ReadOnly = true;
            this.columnNameColumn.Searchable = true;
            this.columnNameColumn.Width = 180;
            // 
            // sortColumn
            // 
            this.sortColumn.Behavior = null;
            this.sortColumn.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.Custom;
            this.sortColumn.DataPropertyName = "SortDirection";
            this.sortColumn.HeaderText = "Sort";
            this.sortColumn.MinimumWidth = 14;
            this.sortColumn.Name = "sortColumn";
            this.sortColumn.Owner = this.columsPropertiesGrid.Columns;
            this.sortColumn.Sortable = false;
            this.sortColumn.Width = 60;
            // 
            // orderColumn
            // 
            this.orderColumn.Behavior = null;
            this.orderColumn.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.Custom;
            this.orderColumn.DataPropertyName = "SortOrder";
            this.orderColumn.HeaderText = "Order";
            this.orderColumn.MinimumWidth = 14;
            this.orderColumn.Name = "orderColumn";
            this.orderColumn.Owner = this.columsPropertiesGrid.Columns;
            this.orderColumn.Sortable = false;
            this.orderColumn.Width = 60;
            // 
            // upColumn
            // 
            this.upColumn.ButtonStyle = ButtonStyle.TextImage;
            this.upColumn.HeaderText = "Up";
            this.upColumn.Image = Bramelor.Properties.Resources.arrowgridup_hovered;
            this.upColumn.MinimumWidth = 30;
            this.upColumn.Name = "upColumn";
            this.upColumn.Owner = this.columsPropertiesGrid.Columns;
            this.upColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.upColumn.Sortable = false;
            this.upColumn.Width = 40;
            // 
            // downColumn
            // 
            this.downColumn.ButtonStyle = ButtonStyle.TextImage;
            this.downColumn.HeaderText = "Down";
            this.downColumn.Image = Bramelor.Properties.Resources.arrowgriddown_hovered;
            this.downColumn.MinimumWidth = 20;
            this.downColumn.Name = "downColumn";
            this.downColumn.Owner = this.columsPropertiesGrid.Columns;
            this.downColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.downColumn.Sortable = false;
            this.downColumn.Width = 40;
            // 
            // dataFormatComboEdit
            // 
            this.dataFormatComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.dataFormatComboEdit.Location = new System.Drawing.Point(3, 24);
            this.dataFormatComboEdit.Name = "dataFormatComboEdit";
            this.dataFormatComboEdit.Size = new System.Drawing.Size(172, 19);
            this.dataFormatComboEdit.TabIndex = 0;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cancelButton.Location = new System.Drawing.Point(84, 38);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.okButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.okButton.Location = new System.Drawing.Point(3, 38);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // freezeTotalcheckBox
            // 
            this.freezeTotalcheckBox.AutoSize = true;
            this.freezeTotalcheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.freezeTotalcheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.freezeTotalcheckBox.Location = new System.Drawing.Point(9, 44);
            this.freezeTotalcheckBox.Name = "freezeTotalcheckBox";
            this.freezeTotalcheckBox.Size = new System.Drawing.Size(123, 19);
            this.freezeTotalcheckBox.TabIndex = 1;
            this.freezeTotalcheckBox.Text = "Freeze Total rows";
            this.freezeTotalcheckBox.UseVisualStyleBackColor = true;
            // 
            // freezeFirstCheckBox
            // 
            this.freezeFirstCheckBox.AutoSize = true;
            this.freezeFirstCheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.freezeFirstCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.freezeFirstCheckBox.Location = new System.Drawing.Point(9, 21);
            this.freezeFirstCheckBox.Name = "freezeFirstCheckBox";
            this.freezeFirstCheckBox.Size = new System.Drawing.Size(86, 19);
            this.freezeFirstCheckBox.TabIndex = 0;
            this.freezeFirstCheckBox.Text = "Freeze first";
            this.freezeFirstCheckBox.UseVisualStyleBackColor = true;
            // 
            // GridPropertiesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.ClientSize = new System.Drawing.Size(591, 372);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "GridPropertiesDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Table properties";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.topRightPanel.ResumeLayout(false);
            this.topRightPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.decimalPlacesNumericUpDown)).EndInit();
            this.sampleGroupBox.ResumeLayout(false);
            this.sampleGroupBox.PerformLayout();
            this.bottomRightPanel.ResumeLayout(false);
            this.bottomLeftPanel.ResumeLayout(false);
            this.bottomLeftPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.freezeNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private BramelorGrid columsPropertiesGrid;
        private BramelorGrigComboEditColumn columnNameColumn;
        private BramelorGrigComboEditColumn sortColumn;
        private BramelorGrigComboEditColumn orderColumn;
        private BramelorGridButtonColumn upColumn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel bottomRightPanel;
        private CButton cancelButton;
        private CButton okButton;
        private System.Windows.Forms.Panel bottomLeftPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown freezeNumericUpDown;
        private CCheckBox freezeTotalcheckBox;
        private CCheckBox freezeFirstCheckBox;
        private System.Windows.Forms.Panel topRightPanel;
        private Bramelor.UI.Editors.ComboEdit dataFormatComboEdit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown decimalPlacesNumericUpDown;
        private System.Windows.Forms.GroupBox sampleGroupBox;
        private System.Windows.Forms.Label exampleLabel;
        private BramelorGridButtonColumn downColumn;
    }
}
