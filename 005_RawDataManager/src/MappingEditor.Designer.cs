#pragma warning disable 1591
using System;
using System.Linq;
using Bramelor.UI;
using Bramelor.UI.Editors;

public sealed class MappingEditor : System.Windows.Forms.UserControl, IBindingHost
{
    private CSeparator separator;

    private CLabel titleLabel;
    private MultiEditorControl sourceEditor;
    private CLabel sourceLabel;
    private ComboEdit closeEdit;
    private CLabel closeLabel;
    private ComboEdit newEdit;
    private CLabel newLabel;
    private ComboEdit decreaseEdit;
    private CLabel decreaseLabel;
    private ComboEdit increaseEdit;
    private CLabel increaseLabel;
    private ComboEdit sameEdit;
    private CLabel sameLabel;
    private System.Windows.Forms.BindingSource dataSource;
    private string caption;
    private System.ComponentModel.IContainer components = null;

    public MappingEditor()
    {
        InitializeComponent();
    }

    private void ShowHint(string hint)
    {
        var dialog = this.Parent.Parent.Parent.Parent as ImportMappingDialog;
        dialog.SetHintLabel(hint);
    }

    private void OnEditorEnter(object sender, EventArgs e)
    {
        var control = sender as System.Windows.Forms.Control;
        if (control != null)
        {
            var name = control.Name;
            if (name != null)
            {
                if (name == ResourceStrings.ResolveString(-1196774701))
                {
                    ShowHint(ImageResources.GetDataSourceHint());
                }
                else if (name == ResourceStrings.ResolveString(-1196775115))
                {
                    ShowHint(ImageResources.GetSameHint());
                }
                else if (name == ResourceStrings.ResolveString(-1196775132))
                {
                    ShowHint(ImageResources.GetIncreaseHint());
                }
                else if (name == ResourceStrings.ResolveString(-1196775145))
                {
                    ShowHint(ImageResources.GetDecreaseHint());
                }
                else if (name == ResourceStrings.ResolveString(-1196775162))
                {
                    ShowHint(ImageResources.GetNewHint());
                }
                else if (name == ResourceStrings.ResolveString(-1196775055))
                {
                    ShowHint(ImageResources.GetCloseHint());
                }
            }
        }
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        var tableName = this.FindInstrument().SelectedWindow.InitParams[0] as string;
        var tables = DataImporter.GetInstance().GetContainer().Tables;
        var table = tables[tableName];
        sourceEditor.RadioButton1Image = ImageResources.GetSwitchButton1();
        sourceEditor.RadioButton2Image = ImageResources.GetSwitchButton2();
        var valueBehavior = new DropDownListBehavior();
        this.sourceEditor.Behavior1 = valueBehavior;
        valueBehavior.AllowSort = false;
        valueBehavior.SourceDictionary.Add(ResourceStrings.ResolveString(-1196773561), ResourceStrings.ResolveString(-1196773561));
        valueBehavior.SourceDictionary.Add(ResourceStrings.ResolveString(-1196773546), ResourceStrings.ResolveString(-1196773546));
        valueBehavior.SourceDictionary.Add(ResourceStrings.ResolveString(-1196773535), ResourceStrings.ResolveString(-1196773535));
        valueBehavior.SourceDictionary.Add(ResourceStrings.ResolveString(-1196773505), ResourceStrings.ResolveString(-1196773505));
        valueBehavior.SourceDictionary.Add(ResourceStrings.ResolveString(-1196773627), ResourceStrings.ResolveString(-1196773627));
        var columnBehavior = new DropDownListBehavior();
        columnBehavior.DropButtonImage = ImageResources.GetSwitchProperties();
        this.sourceEditor.Behavior2 = columnBehavior;
        foreach (System.Data.DataColumn column in table.Columns)
        {
            columnBehavior.SourceDictionary.Add(column.ColumnName, column.ColumnName);
        }

        sourceEditor.UsedFirstBehaviorChanged += (sender, args) =>
        {
            var usesFixedValue = this.sourceEditor.UsedFirstBehavior;
            this.sameEdit.Enabled = !usesFixedValue;
            this.decreaseEdit.Enabled = !usesFixedValue;
            this.increaseEdit.Enabled = !usesFixedValue;
            this.newEdit.Enabled = !usesFixedValue;
            this.closeEdit.Enabled = !usesFixedValue;
        };
        sourceEditor.UsedFirstBehavior = true;
    }

    public System.Windows.Forms.BindingSource GetDataSource()
    {
        return this.dataSource;
    }

    public void SetDataSource(System.Windows.Forms.BindingSource source)
    {
        this.dataSource = source;
    }

    public string GetCaption()
    {
        return this.caption;
    }

    public void SetCaption(string value)
    {
        this.caption = value;
    }

    public void RefreshData()
    {
        var tableName = this.FindInstrument().SelectedWindow.InitParams[0] as string;
        var mappingTable = DataImporter.GetInstance().GetContainer().MappingTable;
        var row = mappingTable.Rows.Cast<RawDataManager.RawDataContainer.MappingTableRow>().FirstOrDefault(r => (r.RowState != System.Data.DataRowState.Deleted && r.RowState != System.Data.DataRowState.Detached) && (r.TableName == tableName && r.Direction == this.GetCaption()));
        if (row != null)
        {
            sourceEditor.UsedFirstBehavior = row.Change_type == null || !row.Change_type.StartsWith(ResourceStrings.ResolveString(-1196777310));
            sourceEditor.ComboEdit.Value = sourceEditor.UsedFirstBehavior ? row.Change_type : row.Change_type?.Trim('\'');
            sameEdit.Value = row.Same;
            increaseEdit.Value = row.Increase;
            decreaseEdit.Value = row.Decrease;
            newEdit.Value = row.New;
            closeEdit.Value = row.Close;
        }

        if (string.IsNullOrEmpty(sourceEditor.ComboEdit.Value as string))
        {
            sourceEditor.UsedFirstBehavior = false;
        }
    }

    public void SaveData()
    {
        var tableName = this.FindInstrument().SelectedWindow.InitParams[0] as string;
        var mappingTable = DataImporter.GetInstance().GetContainer().MappingTable;
        var row = mappingTable.Rows.Cast<RawDataManager.RawDataContainer.MappingTableRow>().FirstOrDefault(r => (r.RowState != System.Data.DataRowState.Deleted && r.RowState != System.Data.DataRowState.Detached) && (r.TableName == tableName && r.Direction == this.GetCaption()));
        object value;

        if (row == null)
        {
            row = mappingTable.NewMappingTableRow();
            row.TableName = tableName;
            if (string.IsNullOrEmpty(this.GetCaption()) || this.GetCaption() == ResourceStrings.ResolveString(-1196775243)) throw new System.NotSupportedException();
            mappingTable.Rows.Add(row);
        }

        row.Direction = this.GetCaption();
        row.Change_type = sourceEditor.UsedFirstBehavior ? sourceEditor.ComboEdit.TryGetValue(out value) ? (string)value : null : sourceEditor.ComboEdit.TryGetValue(out value) && value != null ? string.Format(ResourceStrings.ResolveString(-1196775236), value) : null;
        row.Same = sameEdit.TryGetValue(out value) ? value as string : null;
        row.Increase = increaseEdit.TryGetValue(out value) ? value as string : null;
        row.Decrease = decreaseEdit.TryGetValue(out value) ? value as string : null;
        row.New = newEdit.TryGetValue(out value) ? value as string : null;
        row.Close = closeEdit.TryGetValue(out value) ? value as string : null;
    }

    protected override void Dispose(bool disposing)
    {
        if ((disposing && (components != null)))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.separator = new Bramelor.UI.CSeparator();
        this.titleLabel = new Bramelor.UI.CLabel();
        this.sourceEditor = new Bramelor.UI.MultiEditorControl();
        this.sourceLabel = new Bramelor.UI.CLabel();
        this.closeEdit = new Bramelor.UI.Editors.ComboEdit();
        this.closeLabel = new Bramelor.UI.CLabel();
        this.newEdit = new Bramelor.UI.Editors.ComboEdit();
        this.newLabel = new Bramelor.UI.CLabel();
        this.decreaseEdit = new Bramelor.UI.Editors.ComboEdit();
        this.decreaseLabel = new Bramelor.UI.CLabel();
        this.increaseEdit = new Bramelor.UI.Editors.ComboEdit();
        this.increaseLabel = new Bramelor.UI.CLabel();
        this.sameEdit = new Bramelor.UI.Editors.ComboEdit();
        this.sameLabel = new Bramelor.UI.CLabel();
        this.SuspendLayout();
        this.separator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.separator.Location = new System.Drawing.Point(0, 27);
        this.separator.Name = ResourceStrings.ResolveString(-1196773416);
        this.separator.Size = new System.Drawing.Size(324, 3);
        this.separator.TabIndex = 16;
        this.separator.Text = ResourceStrings.ResolveString(-1196773416);
        this.titleLabel.AutoSize = true;
        this.titleLabel.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196775264), 12.75F);
        this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
        this.titleLabel.Location = new System.Drawing.Point(3, 3);
        this.titleLabel.Name = ResourceStrings.ResolveString(-1196774790);
        this.titleLabel.Size = new System.Drawing.Size(70, 21);
        this.titleLabel.TabIndex = 15;
        this.titleLabel.Text = ResourceStrings.ResolveString(-1196771272);
        this.sourceEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.sourceEditor.Behavior1 = null;
        this.sourceEditor.Behavior2 = null;
        this.sourceEditor.Location = new System.Drawing.Point(132, 43);
        this.sourceEditor.MaximumSize = new System.Drawing.Size(1000, 21);
        this.sourceEditor.MinimumSize = new System.Drawing.Size(0, 21);
        this.sourceEditor.Name = ResourceStrings.ResolveString(-1196774701);
        this.sourceEditor.RadioButton1Image = null;
        this.sourceEditor.RadioButton2Image = null;
        this.sourceEditor.Size = new System.Drawing.Size(176, 21);
        this.sourceEditor.TabIndex = 17;
        this.sourceEditor.Enter += ( (System.Object sender,System.EventArgs e) =>
        {OnEditorEnter(sender, e);}
         );
        this.sourceLabel.AutoSize = true;
        this.sourceLabel.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196774459), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.sourceLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.sourceLabel.Location = new System.Drawing.Point(17, 46);
        this.sourceLabel.Name = ResourceStrings.ResolveString(-1196774909);
        this.sourceLabel.Size = new System.Drawing.Size(76, 15);
        this.sourceLabel.TabIndex = 18;
        this.sourceLabel.Text = ResourceStrings.ResolveString(-1196771282);
        this.closeEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.closeEdit.BackColor = System.Drawing.SystemColors.Window;
        this.closeEdit.Location = new System.Drawing.Point(132, 181);
        this.closeEdit.Name = ResourceStrings.ResolveString(-1196775055);
        this.closeEdit.Size = new System.Drawing.Size(176, 19);
        this.closeEdit.TabIndex = 24;
        this.closeEdit.Enter += ( (System.Object sender,System.EventArgs e) =>
        {OnEditorEnter(sender, e);}
         );
        this.closeLabel.AutoSize = true;
        this.closeLabel.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196774459), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.closeLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.closeLabel.Location = new System.Drawing.Point(47, 183);
        this.closeLabel.Name = ResourceStrings.ResolveString(-1196773609);
        this.closeLabel.Size = new System.Drawing.Size(40, 15);
        this.closeLabel.TabIndex = 22;
        this.closeLabel.Text = ResourceStrings.ResolveString(-1196773627);
        this.newEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.newEdit.BackColor = System.Drawing.SystemColors.Window;
        this.newEdit.Location = new System.Drawing.Point(132, 156);
        this.newEdit.Name = ResourceStrings.ResolveString(-1196775162);
        this.newEdit.Size = new System.Drawing.Size(176, 19);
        this.newEdit.TabIndex = 26;
        this.newEdit.Enter += ( (System.Object sender,System.EventArgs e) =>
        {OnEditorEnter(sender, e);}
         );
        this.newLabel.AutoSize = true;
        this.newLabel.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196774459), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.newLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.newLabel.Location = new System.Drawing.Point(47, 158);
        this.newLabel.Name = ResourceStrings.ResolveString(-1196773623);
        this.newLabel.Size = new System.Drawing.Size(32, 15);
        this.newLabel.TabIndex = 19;
        this.newLabel.Text = ResourceStrings.ResolveString(-1196773505);
        this.decreaseEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.decreaseEdit.BackColor = System.Drawing.SystemColors.Window;
        this.decreaseEdit.Location = new System.Drawing.Point(132, 131);
        this.decreaseEdit.Name = ResourceStrings.ResolveString(-1196775145);
        this.decreaseEdit.Size = new System.Drawing.Size(176, 19);
        this.decreaseEdit.TabIndex = 27;
        this.decreaseEdit.Enter += ( (System.Object sender,System.EventArgs e) =>
        {OnEditorEnter(sender, e);}
         );
        this.decreaseLabel.AutoSize = true;
        this.decreaseLabel.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196774459), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.decreaseLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.decreaseLabel.Location = new System.Drawing.Point(47, 133);
        this.decreaseLabel.Name = ResourceStrings.ResolveString(-1196774871);
        this.decreaseLabel.Size = new System.Drawing.Size(61, 15);
        this.decreaseLabel.TabIndex = 20;
        this.decreaseLabel.Text = ResourceStrings.ResolveString(-1196773535);
        this.increaseEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.increaseEdit.BackColor = System.Drawing.SystemColors.Window;
        this.increaseEdit.Location = new System.Drawing.Point(132, 106);
        this.increaseEdit.Name = ResourceStrings.ResolveString(-1196775132);
        this.increaseEdit.Size = new System.Drawing.Size(176, 19);
        this.increaseEdit.TabIndex = 28;
        this.increaseEdit.Enter += ( (System.Object sender,System.EventArgs e) =>
        {OnEditorEnter(sender, e);}
         );
        this.increaseLabel.AutoSize = true;
        this.increaseLabel.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196774459), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.increaseLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.increaseLabel.Location = new System.Drawing.Point(47, 108);
        this.increaseLabel.Name = ResourceStrings.ResolveString(-1196774455);
        this.increaseLabel.Size = new System.Drawing.Size(55, 15);
        this.increaseLabel.TabIndex = 21;
        this.increaseLabel.Text = ResourceStrings.ResolveString(-1196773546);
        this.sameEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.sameEdit.BackColor = System.Drawing.SystemColors.Window;
        this.sameEdit.Location = new System.Drawing.Point(132, 81);
        this.sameEdit.Name = ResourceStrings.ResolveString(-1196775115);
        this.sameEdit.Size = new System.Drawing.Size(176, 19);
        this.sameEdit.TabIndex = 25;
        this.sameEdit.Enter += ( (System.Object sender,System.EventArgs e) =>
        {OnEditorEnter(sender, e);}
         );
        this.sameLabel.AutoSize = true;
        this.sameLabel.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196774459), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.sameLabel.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
        this.sameLabel.Location = new System.Drawing.Point(47, 83);
        this.sameLabel.Name = ResourceStrings.ResolveString(-1196773386);
        this.sameLabel.Size = new System.Drawing.Size(40, 15);
        this.sameLabel.TabIndex = 23;
        this.sameLabel.Text = ResourceStrings.ResolveString(-1196773561);
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(this.closeEdit);
        Controls.Add(this.closeLabel);
        Controls.Add(this.newEdit);
        Controls.Add(this.newLabel);
        Controls.Add(this.decreaseEdit);
        Controls.Add(this.decreaseLabel);
        Controls.Add(this.increaseEdit);
        Controls.Add(this.increaseLabel);
        Controls.Add(this.sameEdit);
        Controls.Add(this.sameLabel);
        Controls.Add(this.sourceLabel);
        Controls.Add(this.sourceEditor);
        Controls.Add(this.separator);
        Controls.Add(this.titleLabel);
        Name = ResourceStrings.ResolveString(-1196771304);
        Size = new System.Drawing.Size(324, 228);
        ResumeLayout(false);
        PerformLayout();
    }
}
#pragma warning restore 1591
