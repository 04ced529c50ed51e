partial class WeekDayRestrictionEditor
{
    /// <summary> 
    /// Требуется переменная конструктора.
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
    /// Обязательный метод для поддержки конструктора - не изменяйте 
    /// содержимое данного метода при помощи редактора кода.
    /// </summary>
    private void InitializeComponent()
    {
        this.bramelorGrid = new Bramelor.UI.Grid.BramelorGrid();
        this.bramelorGridColorTextColumn = new Bramelor.UI.Grid.BramelorGridColorTextColumn();
        this.bramelorGrigComboEditColumn = new Bramelor.UI.Grid.BramelorGrigComboEditColumn();
        this.bramelorGridCheckBoxColumn = new Bramelor.UI.Grid.BramelorGridCheckBoxColumn();
        this.SuspendLayout();
        // 
        // bramelorGrid
        // 
        this.bramelorGrid.Columns.AddRange(new Bramelor.UI.Grid.BramelorGridColumnBase[] {
        this.bramelorGridColorTextColumn,
        this.bramelorGrigComboEditColumn,
        this.bramelorGridCheckBoxColumn});
        this.bramelorGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.bramelorGrid.FilterEditorType = typeof(Bramelor.UI.Grid.FilterFormBase);
        this.bramelorGrid.FrozenColumnsCount = 0;
        this.bramelorGrid.FrozenTotals = false;
        this.bramelorGrid.GridMode = Bramelor.UI.Grid.GridMode.Edit;
        this.bramelorGrid.HeaderText = "Time list";
        this.bramelorGrid.ImportanceProperty = "";
        this.bramelorGrid.Location = new System.Drawing.Point(0, 0);
        this.bramelorGrid.Name = "bramelorGrid";
        this.bramelorGrid.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        this.bramelorGrid.Selectable = false;
        this.bramelorGrid.SettingsKey = null;
        this.bramelorGrid.ShowCommandsInToolbar = true;
        this.bramelorGrid.ShowCommandsMenu = false;
        this.bramelorGrid.ShowFilterPanel = false;
        this.bramelorGrid.ShowHeaders = true;
        this.bramelorGrid.ShowHorizontalFrames = true;
        this.bramelorGrid.ShowVerticalFrames = true;
        this.bramelorGrid.Size = new System.Drawing.Size(403, 188);
        this.bramelorGrid.SourceController = null;
        this.bramelorGrid.TabIndex = 0;
        this.bramelorGrid.Text = "bramelorGrid";
        this.bramelorGrid.TotalProperty = "";
        // 
        // bramelorGridColorTextColumn
        // 
        this.bramelorGridColorTextColumn.DataPropertyName = "Text";
        this.bramelorGridColorTextColumn.DefaultCellStyle = null;
        this.bramelorGridColorTextColumn.Font = null;
        this.bramelorGridColorTextColumn.Format = null;
        this.bramelorGridColorTextColumn.HeaderText = "Time List";
        this.bramelorGridColorTextColumn.MinimumWidth = 14;
        this.bramelorGridColorTextColumn.Name = "bramelorGridColorTextColumnTimeList";
        this.bramelorGridColorTextColumn.Owner = this.bramelorGrid.Columns;
        this.bramelorGridColorTextColumn.ReadOnly = true;
        this.bramelorGridColorTextColumn.Searchable = false;
        this.bramelorGridColorTextColumn.Sortable = true;
        this.bramelorGridColorTextColumn.Width = 200;
        // 
        // bramelorGrigComboEditColumn
        // 
        this.bramelorGrigComboEditColumn.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDown;
        this.bramelorGrigComboEditColumn.DataPropertyName = "Price";
        this.bramelorGrigComboEditColumn.DefaultCellStyle = null;
        this.bramelorGrigComboEditColumn.Font = null;
        this.bramelorGrigComboEditColumn.Format = null;
        this.bramelorGrigComboEditColumn.HeaderText = "Price";
        this.bramelorGrigComboEditColumn.MinimumWidth = 14;
        this.bramelorGrigComboEditColumn.Name = "bramelorGrigComboEditColumnPrice";
        this.bramelorGrigComboEditColumn.Owner = this.bramelorGrid.Columns;
        this.bramelorGrigComboEditColumn.Searchable = false;
        this.bramelorGrigComboEditColumn.Sortable = true;
        // 
        // bramelorGridCheckBoxColumn
        // 
        this.bramelorGridCheckBoxColumn.DataPropertyName = "Blocked";
        this.bramelorGridCheckBoxColumn.DefaultCellStyle = null;
        this.bramelorGridCheckBoxColumn.Font = null;
        this.bramelorGridCheckBoxColumn.Format = null;
        this.bramelorGridCheckBoxColumn.HeaderText = "Blocked";
        this.bramelorGridCheckBoxColumn.Image = null;
        this.bramelorGridCheckBoxColumn.MinimumWidth = 20;
        this.bramelorGridCheckBoxColumn.Name = "bramelorGridCheckBoxColumnBlocked";
        this.bramelorGridCheckBoxColumn.Owner = this.bramelorGrid.Columns;
        this.bramelorGridCheckBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.bramelorGridCheckBoxColumn.Searchable = false;
        this.bramelorGridCheckBoxColumn.Sortable = false;
        this.bramelorGridCheckBoxColumn.Width = 50;
        // 
        // WeekDayRestrictionEditor
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.bramelorGrid);
        this.Name = "TimeStampPickerControl";
        this.Size = new System.Drawing.Size(403, 188);
        this.ResumeLayout(false);

    }

    #endregion

    private Bramelor.UI.Grid.BramelorGrid bramelorGrid;
    private Bramelor.UI.Grid.BramelorGridColorTextColumn bramelorGridColorTextColumn;
    private Bramelor.UI.Grid.BramelorGrigComboEditColumn bramelorGrigComboEditColumn;
    private Bramelor.UI.Grid.BramelorGridCheckBoxColumn bramelorGridCheckBoxColumn;

}
