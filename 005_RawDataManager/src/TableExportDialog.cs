/*
 * A dialog lets the user choose which columns of a named table from the DataImporter container to
 * write to a given file, then writes them synchronously in a format picked by the file's
 * extension. Callers construct it and must call LoadTable before showing it. LoadTable stores the
 * path and table name, fills the path labels and title, and fills a one-column grid with one row
 * per table column, all preselected. The export button passes the column names of the rows still
 * selected to DataImporter and hides the dialog; the cancel link only hides it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bramelor;
using Bramelor.Application;
using Bramelor.Application.Tests;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Bramelor.UI.Grid;

public sealed partial class TableExportDialog : CustomDialog {
    /// <summary>
    /// Read only by the cancel-button handler that LoadTable installs; while it is null, clicks on
    /// that button do nothing.
    /// </summary>
    private IAsyncCommand Export; // asynchronous command

    private IContainer components = null;
    private Panel panelInfo;
    private Panel panelDescription;
    private RichTextBox textDescription;
    private Panel panelButtons;
    private CLinkLabel linkCancel;
    private CButton buttonExport;
    private CSeparator separatorButtons;
    private CancelOperationUserControl _cancelOperationUserControl1;
    private CLabel labelTableName;
    private BramelorGrid columnsGrid;
    private BramelorGrigComboEditColumn columnCaption;
    private CLabel labelFileExtension;
    private CLabel labelFileName;
    private CLabel labelFileExtensionValue;
    private CLabel labelFileNameValue;
    private CLabel labelFileDirValue;
    private CLabel labelFileDir;
    private TableLayoutPanel tableLayoutPanel;

    public TableExportDialog() {
        InitComponents();
    }

    /// <summary>
    /// OnLoad puts the string returned by ImageResources.GetExportImage into the read-only
    /// description box through SetDialogImage.
    /// </summary>
    protected override void OnLoad(EventArgs e) {
        base.OnLoad(e);
        SetDialogImage(ImageResources.GetExportImage());
    }

    /// <summary>
    /// Both fields are set only by LoadTable and read by ButtonAccept, so an export before
    /// LoadTable has no path or table to work with.
    /// </summary>
    private string filePath;
    private string tableName;

    /// <summary>
    /// Shows the dialog's description.
    /// </summary>
    private void SetDialogImage(string description) {
        textDescription.Text = description;
    }

    public void LoadTable(string filePath, string tableName) {
        this.filePath = filePath;
        this.tableName = tableName;
        // The path is split into three labels; for "out\table.abc" these show "out", "table" and
        // ".abc".
        labelFileDirValue.Text = System.IO.Path.GetDirectoryName(filePath);
        labelFileNameValue.Text = System.IO.Path.GetFileNameWithoutExtension(filePath);
        labelFileExtensionValue.Text = System.IO.Path.GetExtension(filePath);
        Text = ResourceStrings.ResolveString(-1196781198);
        // Path.GetFileName keeps only the part of the table name after its last path separator, so
        // a table named like a path shows just its last segment.
        labelTableName.Text = string.Format(ResourceStrings.ResolveString(-1196780267), System.IO.Path.GetFileName(tableName));
        // The progress/cancel control is hidden, and the dialog loses its height less 36 pixels;
        // with the designer values (height 496, control 97) the height becomes 496 + 36 - 97 =
        // 435.
        _cancelOperationUserControl1.Visible = false;
        Height += 36;
        Height -= _cancelOperationUserControl1.Height;
        // The handler is added on every LoadTable call. The Enabled check and the disabling after
        // CancelAsync make sure one command is cancelled at most once through this button.
        _cancelOperationUserControl1.CancelButton.Click += (s, f) => {
            if (Export == null || !_cancelOperationUserControl1.CancelButton.Enabled) {
                return;
            }
            Export.CancelAsync();
            _cancelOperationUserControl1.CancelButton.Enabled = false;
        };

        // The designer leaves SourceController null, so the grid has no rows until these lines
        // create a controller and an empty BindingList as its data source.
        columnsGrid.ShowHeaderPanel = false;
        columnsGrid.SourceController = new ListController<ListItem>();
        var list = new BindingList<ListItem>();
        columnsGrid.SourceController.DataSource = list;

        // The DataTableCollection indexer returns null for a name that is not in the container,
        // and reading Columns on it then throws, so tableName must name an existing table.
        foreach (DataColumn column in DataImporter.GetInstance().GetContainer().Tables[tableName].Columns) {
            // Caption is what the grid shows; Column keeps the DataColumn so ButtonAccept can
            // export by its real ColumnName.
            list.Add(new ListItem { Caption = column.ColumnName, Column = column });
        }
        // Every column starts selected, so exporting without changes writes all columns.
        columnsGrid.SourceController.SelectAll();
    }


    private void ExportButton_Click(object sender, EventArgs e) {
        ButtonAccept();
    }

    /// <summary>
    /// Shared by the export button; the chosen writer runs on the UI thread and the dialog hides
    /// only after it returns.
    /// </summary>
    void ButtonAccept() {
        var dataLink = DataImporter.GetInstance();

        // Only rows both in SelectedRows and flagged Selected count. Names come from each row's
        // DataColumn in grid order, and an empty array is passed on unchanged if the user
        // deselects everything.
        var columns = columnsGrid.SourceController.SelectedRows.Where(a => a.Selected).Select(a => (ListItem)a.RowValue).Select(a => a.Column.ColumnName).ToArray();
        var extension = System.IO.Path.GetExtension(filePath);
        // Path.GetExtension gives null only for a null path, which skips all writing but still
        // hides the dialog.
        if (extension != null) {
            // Two resolved extensions go to WriteTableToFile and differ only in the ExportFormat
            // passed. For example, the first maps to Account and the second to Registration.
            if (extension == ResourceStrings.ResolveString(-1196778438) || extension == ResourceStrings.ResolveString(-1196778449)) {
                var format = extension == ResourceStrings.ResolveString(-1196778438) ? DataImporter.ExportFormat.Account : DataImporter.ExportFormat.Registration;
                dataLink.WriteTableToFile(tableName, filePath, columns, format, true, true, Bramelor.WeekDaysTimeTable.RecommendCulture, null);
            } else if (extension == ResourceStrings.ResolveString(-1196781174)) {
                dataLink.WriteScheduleFile(tableName, columns, filePath);
            }
        }
        HideDialog();
    }

    /// <summary>
    /// Closes without exporting; filePath and tableName stay as LoadTable left them.
    /// </summary>
    private void LinkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
        HideDialog();
    }

    /// <summary>
    /// Disposes the components container, when one exists, before the base dialog releases its own
    /// resources.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the control tree in code. All containers are suspended first so that none of the
    /// property changes below triggers a layout pass until the ResumeLayout calls at the end.
    /// </summary>
    private void InitComponents() {
        panelDescription = new Panel();
        textDescription = new RichTextBox();
        panelButtons = new Panel();
        linkCancel = new CLinkLabel();
        buttonExport = new CButton();
        separatorButtons = new CSeparator();
        _cancelOperationUserControl1 = new CancelOperationUserControl();
        panelInfo = new Panel();
        labelFileExtension = new CLabel();
        labelFileName = new CLabel();
        labelFileExtensionValue = new CLabel();
        labelFileNameValue = new CLabel();
        labelFileDirValue = new CLabel();
        labelFileDir = new CLabel();
        labelTableName = new CLabel();
        columnsGrid = new BramelorGrid();
        columnCaption = new BramelorGrigComboEditColumn();
        tableLayoutPanel = new TableLayoutPanel();
        panelGeneral.SuspendLayout();
        panelDescription.SuspendLayout();
        panelButtons.SuspendLayout();
        panelInfo.SuspendLayout();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();

        // Windows Forms docks the last-added control first. The cancel control therefore sits at
        // the very bottom (y 354), the buttons panel sits above it (y 308), and the table layout
        // fills the rest.
        panelGeneral.Controls.Add(tableLayoutPanel);
        panelGeneral.Controls.Add(panelButtons);
        panelGeneral.Controls.Add(_cancelOperationUserControl1);
        panelGeneral.Size = new Size(565, 451);

        panelDescription.Controls.Add(textDescription);
        panelDescription.Dock = DockStyle.Bottom;
        panelDescription.Location = new Point(0, 238);
        panelDescription.Name = ResourceStrings.ResolveString(-1196775555);
        panelDescription.Padding = new Padding(8, 8, 8, 0);
        panelDescription.Size = new Size(359, 64);
        panelDescription.TabIndex = 21;

        textDescription.BackColor = Color.FromArgb(237, 237, 237);
        textDescription.BorderStyle = BorderStyle.None;
        textDescription.Dock = DockStyle.Fill;
        textDescription.Location = new Point(8, 8);
        textDescription.Name = ResourceStrings.ResolveString(-1196773901);
        textDescription.ReadOnly = true;
        textDescription.Size = new Size(343, 56);
        textDescription.TabIndex = 2;
        textDescription.TabStop = false;
        textDescription.Text = string.Empty;

        panelButtons.Controls.Add(linkCancel);
        panelButtons.Controls.Add(buttonExport);
        panelButtons.Controls.Add(separatorButtons);
        panelButtons.Dock = DockStyle.Bottom;
        panelButtons.Location = new Point(0, 308);
        panelButtons.Name = ResourceStrings.ResolveString(-1196774442);
        panelButtons.Size = new Size(565, 46);
        panelButtons.TabIndex = 22;

        linkCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        linkCancel.AutoSize = true;
        linkCancel.ImageAlign = ContentAlignment.TopLeft;
        linkCancel.Location = new Point(380, 13);
        linkCancel.Name = ResourceStrings.ResolveString(-1196774072);
        linkCancel.Size = new Size(58, 17);
        linkCancel.TabIndex = 21;
        linkCancel.TabStop = true;
        linkCancel.Text = ResourceStrings.ResolveString(-1196773958);
        linkCancel.LinkClicked += LinkCancel_LinkClicked;

        buttonExport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonExport.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        buttonExport.ForeColor = Color.FromArgb(70, 70, 70);
        buttonExport.Location = new Point(447, 9);
        buttonExport.Name = ResourceStrings.ResolveString(-1196775650);
        buttonExport.Size = new Size(100, 25);
        buttonExport.TabIndex = 19;
        buttonExport.Text = ResourceStrings.ResolveString(-1196778385);
        buttonExport.UseVisualStyleBackColor = true;
        buttonExport.Click += ExportButton_Click;

        separatorButtons.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        separatorButtons.Location = new Point(0, 0);
        separatorButtons.Name = ResourceStrings.ResolveString(-1196774748);
        separatorButtons.Size = new Size(565, 3);
        separatorButtons.TabIndex = 5;
        separatorButtons.Text = ResourceStrings.ResolveString(-1196774748);

        // The cancel control starts with empty texts and zero progress; LoadTable hides it and
        // removes its height from the dialog.
        _cancelOperationUserControl1.Dock = DockStyle.Bottom;
        _cancelOperationUserControl1.Location = new Point(0, 354);
        _cancelOperationUserControl1.Name = ResourceStrings.ResolveString(-1196774034);
        _cancelOperationUserControl1.ProgressMessage = string.Empty;
        _cancelOperationUserControl1.ProgressText = string.Empty;
        _cancelOperationUserControl1.ProgressTime = string.Empty;
        _cancelOperationUserControl1.ProgressValue = 0;
        _cancelOperationUserControl1.Size = new Size(565, 97);
        // DateTime(0L) is zero ticks, the same value as DateTime.MinValue.
        _cancelOperationUserControl1.Start = new DateTime(0L);
        _cancelOperationUserControl1.TabIndex = 23;

        panelInfo.Controls.Add(panelDescription);
        panelInfo.Controls.Add(labelFileExtension);
        panelInfo.Controls.Add(labelFileName);
        panelInfo.Controls.Add(labelFileExtensionValue);
        panelInfo.Controls.Add(labelFileNameValue);
        panelInfo.Controls.Add(labelFileDirValue);
        panelInfo.Controls.Add(labelFileDir);
        panelInfo.Controls.Add(labelTableName);
        panelInfo.Dock = DockStyle.Fill;
        panelInfo.Location = new Point(3, 3);
        panelInfo.Name = ResourceStrings.ResolveString(-1196774415);
        panelInfo.Size = new Size(359, 302);
        panelInfo.TabIndex = 24;

        labelFileExtension.AutoSize = true;
        labelFileExtension.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        labelFileExtension.ForeColor = Color.FromArgb(70, 70, 70);
        labelFileExtension.Location = new Point(5, 98);
        labelFileExtension.Name = ResourceStrings.ResolveString(-1196774871);
        labelFileExtension.Size = new Size(52, 15);
        labelFileExtension.TabIndex = 29;
        labelFileExtension.Text = ResourceStrings.ResolveString(-1196776973);

        labelFileName.AutoSize = true;
        labelFileName.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        labelFileName.ForeColor = Color.FromArgb(70, 70, 70);
        labelFileName.Location = new Point(5, 70);
        labelFileName.Name = ResourceStrings.ResolveString(-1196774909);
        labelFileName.Size = new Size(62, 15);
        labelFileName.TabIndex = 30;
        labelFileName.Text = ResourceStrings.ResolveString(-1196777085);

        labelFileExtensionValue.AutoSize = true;
        labelFileExtensionValue.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
        labelFileExtensionValue.ForeColor = Color.FromArgb(70, 70, 70);
        labelFileExtensionValue.Location = new Point(91, 98);
        labelFileExtensionValue.Name = ResourceStrings.ResolveString(-1196773609);
        labelFileExtensionValue.Size = new Size(16, 15);
        labelFileExtensionValue.TabIndex = 31;
        labelFileExtensionValue.Text = ResourceStrings.ResolveString(-1196776989);

        labelFileNameValue.AutoSize = true;
        labelFileNameValue.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
        labelFileNameValue.ForeColor = Color.FromArgb(70, 70, 70);
        labelFileNameValue.Location = new Point(91, 70);
        labelFileNameValue.Name = ResourceStrings.ResolveString(-1196773623);
        labelFileNameValue.Size = new Size(16, 15);
        labelFileNameValue.TabIndex = 26;
        labelFileNameValue.Text = ResourceStrings.ResolveString(-1196776989);

        // Unlike the other value labels, the directory label keeps a fixed 271-pixel width with an
        // ellipsis, so a long directory is cut short instead of widening the panel.
        labelFileDirValue.AutoEllipsis = true;
        labelFileDirValue.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
        labelFileDirValue.ForeColor = Color.FromArgb(70, 70, 70);
        labelFileDirValue.Location = new Point(91, 43);
        labelFileDirValue.Name = ResourceStrings.ResolveString(-1196774455);
        labelFileDirValue.Size = new Size(271, 15);
        labelFileDirValue.TabIndex = 27;
        labelFileDirValue.Text = ResourceStrings.ResolveString(-1196776989);

        labelFileDir.AutoSize = true;
        labelFileDir.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        labelFileDir.ForeColor = Color.FromArgb(70, 70, 70);
        labelFileDir.Location = new Point(5, 43);
        labelFileDir.Name = ResourceStrings.ResolveString(-1196773386);
        labelFileDir.Size = new Size(42, 15);
        labelFileDir.TabIndex = 28;
        labelFileDir.Text = ResourceStrings.ResolveString(-1196777045);

        labelTableName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        labelTableName.AutoEllipsis = true;
        labelTableName.Font = new Font(ResourceStrings.ResolveString(-1196775264), 12.75F);
        labelTableName.ForeColor = Color.FromArgb(40, 40, 40);
        labelTableName.Location = new Point(3, 3);
        labelTableName.Name = ResourceStrings.ResolveString(-1196774790);
        labelTableName.Size = new Size(359, 21);
        labelTableName.TabIndex = 25;
        labelTableName.Text = ResourceStrings.ResolveString(-1196780280);

        // The grid has a single read-only column. Rows are only picked for export, never edited.
        columnsGrid.Columns.AddRange(new BramelorGridColumnBase[] { columnCaption });
        columnsGrid.Dock = DockStyle.Fill;
        columnsGrid.FilterEditorType = typeof(FilterFormBase);
        columnsGrid.FrozenColumnsCount = 0;
        columnsGrid.FrozenTotals = false;
        columnsGrid.GridMode = default(GridMode);
        columnsGrid.HeaderText = ResourceStrings.ResolveString(-1196775837);
        columnsGrid.ImportanceProperty = string.Empty;
        columnsGrid.Location = new Point(368, 3);
        columnsGrid.Name = ResourceStrings.ResolveString(-1196775850);
        columnsGrid.ScrollBars = ScrollBars.Both;
        columnsGrid.Selectable = true;
        columnsGrid.SettingsKey = null;
        columnsGrid.ShowCommandsInToolbar = true;
        columnsGrid.ShowFilterPanel = false;
        columnsGrid.ShowHeaders = true;
        columnsGrid.ShowHorizontalFrames = true;
        columnsGrid.ShowVerticalFrames = true;
        columnsGrid.Size = new Size(194, 302);
        // Set to null here; LoadTable installs the real controller later.
        columnsGrid.SourceController = null;
        columnsGrid.TabIndex = 25;
        columnsGrid.Text = ResourceStrings.ResolveString(-1196775850);
        columnsGrid.TotalProperty = string.Empty;

        columnCaption.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        columnCaption.BehaviorStyle = default(ComboEditBehaviorStyle);
        // The column reads each cell from the row object's property named by this resolved string;
        // the row objects are the ListItem instances LoadTable adds.
        columnCaption.DataPropertyName = ResourceStrings.ResolveString(-1196781566);
        columnCaption.DefaultCellStyle = null;
        columnCaption.Font = null;
        columnCaption.Format = null;
        columnCaption.HeaderText = ResourceStrings.ResolveString(-1196780194);
        columnCaption.MinimumWidth = 30;
        columnCaption.Name = ResourceStrings.ResolveString(-1196775777);
        columnCaption.Owner = columnsGrid.Columns;
        columnCaption.ReadOnly = true;
        columnCaption.Searchable = true;
        columnCaption.Sortable = true;

        // Column 0 takes whatever width the 200-pixel grid column leaves; at the designer width of
        // 565 that is 365 pixels for the info panel.
        tableLayoutPanel.ColumnCount = 2;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
        tableLayoutPanel.Controls.Add(panelInfo, 0, 0);
        tableLayoutPanel.Controls.Add(columnsGrid, 1, 0);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Name = ResourceStrings.ResolveString(-1196773569);
        tableLayoutPanel.RowCount = 1;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.Size = new Size(565, 308);
        tableLayoutPanel.TabIndex = 26;

        // ResumeLayout(false) applies the suspended changes without forcing layout. Only the two
        // panels with AutoSize labels get an explicit PerformLayout.
        AutoScaleDimensions = new SizeF(6F, 13F);
        Name = ResourceStrings.ResolveString(-1196780216);
        Size = new Size(589, 496);
        panelGeneral.ResumeLayout(false);
        panelDescription.ResumeLayout(false);
        panelButtons.ResumeLayout(false);
        panelButtons.PerformLayout();
        panelInfo.ResumeLayout(false);
        panelInfo.PerformLayout();
        tableLayoutPanel.ResumeLayout(false);
        ResumeLayout(false);
    }

    /// <summary>
    /// Row object for the columns grid. It pairs a display caption with the DataColumn it came
    /// from, and ButtonAccept casts each selected RowValue back to it.
    /// </summary>
    private class ListItem {
        public string Caption { get; set; }
        public System.Data.DataColumn Column { get; set; }
    }
}
