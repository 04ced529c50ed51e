/*
 * A WinForms user control that edits the Billing_increment value of one mapping-table row. The row
 * is found by the table named in the selected window's first init parameter and by a direction
 * equal to this control's caption. OnLoad fills the multi-editor's two drop-down behaviors, and
 * RefreshData and SaveData move the value between that row and the editor. The caption must be set
 * through SetCaption before RefreshData or SaveData runs, because both match rows on it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RawDataManager;
using Bramelor.UI;
using Bramelor.UI.Editors;

public sealed class DataEntryControl : UserControl, IBindingHost
{
    private Bramelor.UI.CLabel incrementLabel;
    private Bramelor.UI.MultiEditorControl multiEditorControl1;
    private Bramelor.UI.CSeparator separator;
    private Bramelor.UI.CLabel captionLabel;
    private BindingSource dataSource;
    private string caption;
    private IContainer components = null;

    /// <summary>
    /// Initializes a new instance of the <see cref="DataEntryControl"/> class.
    /// </summary>
    public DataEntryControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Changes no visibility. It casts the control four levels up to ImportMappingDialog and passes
    /// the given string to SetHintLabel.
    /// </summary>
    void ToggleControlVisible(string controlName)
    {
        var dialog = Parent.Parent.Parent.Parent as ImportMappingDialog;
        dialog.SetHintLabel(controlName);
    }

    void DataEntryControl_Enter(object sender, EventArgs e)
    {
        var control = sender as Control;
        // Only the multi-editor's Enter event is wired here, so only that name shows a hint; any
        // other sender falls to the empty default.
        switch (control.Name)
        {
            case "multiEditorControl1":
                ToggleControlVisible(ImageResources.RawData);
                break;
            default: break;
        }
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // The indexer on the table collection looks the table up by this name, so its columns can
        // fill the second behavior below.
        var tableName = this.FindInstrument().SelectedWindow.InitParams[0] as string;
        var tableNames = DataImporter.GetInstance().GetContainer().Tables;
        var table = tableNames[tableName];
        multiEditorControl1.RadioButton1Image = ImageResources.Radio1;
        multiEditorControl1.RadioButton2Image = ImageResources.Radio2;
        var behavior1 = new DropDownListBehavior();
        multiEditorControl1.Behavior1 = behavior1;
        // Each entry in the first behavior's fixed list uses the same resolved string as key and
        // as displayed value.
        behavior1.SourceDictionary.Add(ResourceStrings.ResolveString(-1196777451), ResourceStrings.ResolveString(-1196777451));
        behavior1.SourceDictionary.Add(ResourceStrings.ResolveString(-1196777447), ResourceStrings.ResolveString(-1196777447));
        behavior1.SourceDictionary.Add(ResourceStrings.ResolveString(-1196777457), ResourceStrings.ResolveString(-1196777457));
        behavior1.SourceDictionary.Add(ResourceStrings.ResolveString(-1196777358), ResourceStrings.ResolveString(-1196777358));
        behavior1.SourceDictionary.Add(ResourceStrings.ResolveString(-1196777375), ResourceStrings.ResolveString(-1196777375));
        behavior1.SourceDictionary.Add(ResourceStrings.ResolveString(-1196777387), ResourceStrings.ResolveString(-1196777387));
        behavior1.SourceDictionary.Add(ResourceStrings.ResolveString(-1196777384), ResourceStrings.ResolveString(-1196777384));
        behavior1.SourceDictionary.Add(ResourceStrings.ResolveString(-1196777394), ResourceStrings.ResolveString(-1196777394));
        behavior1.SourceDictionary.Add(ResourceStrings.ResolveString(-1196777281), ResourceStrings.ResolveString(-1196777281));
        var behavior2 = new DropDownListBehavior();
        behavior2.DropButtonImage = ImageResources.DownArrow;
        multiEditorControl1.Behavior2 = behavior2;
        // Each column of the target table becomes one entry in the second behavior, keyed and
        // shown by its column name.
        foreach (DataColumn dataColumn in table.Columns)
        {
            behavior2.SourceDictionary.Add(dataColumn.ColumnName, dataColumn.ColumnName);
        }
        // Starts in first-behavior mode. RefreshData may switch the mode once a stored value is
        // read.
        multiEditorControl1.UsedFirstBehavior = true;
    }

    public BindingSource GetDataSource()
    {
        return dataSource;
    }

    public void SetDataSource(BindingSource value)
    {
        dataSource = value;
    }

    public string GetCaption()
    {
        return caption;
    }

    public void SetCaption(string value)
    {
        caption = value;
    }

    public void RefreshData()
    {
        var tableName = this.FindInstrument().SelectedWindow.InitParams[0] as string;
        var table = DataImporter.GetInstance().GetContainer().MappingTable;
        // Deleted and detached rows are skipped, and the first row whose table name and Direction
        // match wins. SaveData uses the same query, so both methods touch the same row.
        var mappingTableRow = table.Cast<RawDataContainer.MappingTableRow>().FirstOrDefault(c => c.RowState != DataRowState.Deleted && c.RowState != DataRowState.Detached && c.TableName == tableName && c.Direction == this.GetCaption());
        if (mappingTableRow != null)
        {
            // A stored value that begins with the resolved prefix selects the second behavior; any
            // other value selects the fixed list.
            multiEditorControl1.UsedFirstBehavior =
                !mappingTableRow.Billing_increment.StartsWith(ResourceStrings.ResolveString(-1196777310));
            // In second-behavior mode, single quotes are trimmed from both ends before the value
            // is shown; in first-behavior mode it is shown unchanged.
            multiEditorControl1.ComboEdit.Value = !multiEditorControl1.UsedFirstBehavior ? mappingTableRow.Billing_increment == null ? null : mappingTableRow.Billing_increment.Trim('\'') : mappingTableRow.Billing_increment;
        }
        // An empty or non-string editor value, including when no row matched, leaves the control
        // in second-behavior mode.
        if (string.IsNullOrEmpty(multiEditorControl1.ComboEdit.Value as string))
            multiEditorControl1.UsedFirstBehavior = false;
    }

    public void SaveData()
    {
        var tableName = this.FindInstrument().SelectedWindow.InitParams[0] as string;
        var table = DataImporter.GetInstance().GetContainer().MappingTable;
        var mappingTableRow = table.Cast<RawDataContainer.MappingTableRow>().FirstOrDefault(c => c.RowState != DataRowState.Deleted && c.RowState != DataRowState.Detached && c.TableName == tableName && c.Direction == this.GetCaption());
        // With no matching row, a new one is built. It is added to the table only after the
        // caption check passes, so a NotSupportedException leaves the table unchanged.
        if(mappingTableRow == null)
        {
            mappingTableRow = table.NewMappingTableRow();
            mappingTableRow.TableName = tableName;
            if(string.IsNullOrEmpty(this.GetCaption()) || this.GetCaption() == ResourceStrings.ResolveString(-1196775243))
            {
                throw new NotSupportedException();
            }
            table.Rows.Add(mappingTableRow);
        }
        mappingTableRow.Direction = this.GetCaption();
        object value;
        // First-behavior mode stores the editor value as a string. Second-behavior mode passes a
        // non-null value through a resolved format string. Both store null when the editor yields
        // no value.
        mappingTableRow.Billing_increment = multiEditorControl1.UsedFirstBehavior ? (multiEditorControl1.ComboEdit.TryGetValue(out value) ? (string)value : null) : (multiEditorControl1.ComboEdit.TryGetValue(out value) && value != null ? string.Format(ResourceStrings.ResolveString(-1196775236), value) : null);
    }


    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Leaves the multi-editor's behaviors and radio images null; OnLoad assigns them.
    /// </summary>
    private void InitializeComponent()
    {
        this.incrementLabel = new Bramelor.UI.CLabel();
        this.multiEditorControl1 = new Bramelor.UI.MultiEditorControl();
        this.separator = new Bramelor.UI.CSeparator();
        this.captionLabel = new Bramelor.UI.CLabel();
        this.SuspendLayout();
        // 
        // incrementLabel
        // 
        this.incrementLabel.AutoSize = true;
        this.incrementLabel.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196774459), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.incrementLabel.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
        this.incrementLabel.Location = new System.Drawing.Point(6, 38);
        this.incrementLabel.Name = ResourceStrings.ResolveString(-1196774909);
        this.incrementLabel.Size = new System.Drawing.Size(99, 15);
        this.incrementLabel.TabIndex = 19;
        this.incrementLabel.Text = ResourceStrings.ResolveString(-1196777302);
        // 
        // multiEditorControl1
        // 
        this.multiEditorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.multiEditorControl1.Behavior1 = null;
        this.multiEditorControl1.Behavior2 = null;
        this.multiEditorControl1.Location = new System.Drawing.Point(154, 36);
        this.multiEditorControl1.MaximumSize = new System.Drawing.Size(1000, 21);
        this.multiEditorControl1.MinimumSize = new System.Drawing.Size(0, 21);
        this.multiEditorControl1.Name = "multiEditorControl1";
        this.multiEditorControl1.RadioButton1Image = null;
        this.multiEditorControl1.RadioButton2Image = null;
        this.multiEditorControl1.Size = new System.Drawing.Size(172, 21);
        this.multiEditorControl1.TabIndex = 18;
        this.multiEditorControl1.Enter += new System.EventHandler(this.DataEntryControl_Enter);
        // 
        // separator
        // 
        this.separator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.separator.Location = new System.Drawing.Point(0, 27);
        this.separator.Name = ResourceStrings.ResolveString(-1196773416);
        this.separator.Size = new System.Drawing.Size(337, 3);
        this.separator.TabIndex = 17;
        this.separator.Text = ResourceStrings.ResolveString(-1196773416);
        // 
        // captionLabel
        // 
        this.captionLabel.AutoSize = true;
        this.captionLabel.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196775264), 12.75F);
        this.captionLabel.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
        this.captionLabel.Location = new System.Drawing.Point(3, 3);
        this.captionLabel.Name = ResourceStrings.ResolveString(-1196774790);
        this.captionLabel.Size = new System.Drawing.Size(128, 21);
        this.captionLabel.TabIndex = 16;
        this.captionLabel.Text = ResourceStrings.ResolveString(-1196777302);
        // 
        // DataEntryControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.incrementLabel);
        this.Controls.Add(this.multiEditorControl1);
        this.Controls.Add(this.separator);
        this.Controls.Add(this.captionLabel);
        this.Name = ResourceStrings.ResolveString(-1196777342);
        this.Size = new System.Drawing.Size(337, 77);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
