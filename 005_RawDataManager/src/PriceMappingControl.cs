/*
 * A Windows Forms control that edits how one imported table maps to up to five timeframe prices
 * for one direction, stored as one row of the container's MappingTable. OnLoad fills the editors'
 * choice lists from the selected table's columns, builds the offset and time-zone-name lists, and
 * wires both schedule panels. RefreshData copies the matching row into the editors and SaveData
 * writes them back, adding a row when none matches. The two radio buttons switch between a
 * prices-in-columns layout and a prices-in-rows layout, both showing subtitles from one shared
 * WeekDaysTimeTable. OnLoad must run before RefreshData or SaveData, because TimeTable and the
 * editor behaviours are created there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Bramelor;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Bramelor.Interconnect;
using Bramelor.Interconnect.Demo;

public sealed class PriceMappingControl : UserControl, IBindingHost {

    private CLabel CaptionLabel;
    private CSeparator Separator1;
    private CCheckBox DayLightCheckBox;
    private ComboEdit ComboEdit1;
    private ComboEdit ComboEdit2;
    private CLabel ModeLabel;
    private CRadioButton RadioButton1;
    private CRadioButton RadioButton2;
    private MultiEditorControl MultiEditor1;
    private Panel Panel1;
    private SelectionPanel2 ColumnsSchedule;
    private SelectionPanel2 RowsSchedule;
    private Panel Panel2;
    private ComboEdit ComboEdit3;
    private CLabel PriceColumnLabel;
    private ComboEdit ComboEdit4;
    private CLabel DayTimeLabel;
    /// <summary>
    /// Set in OnLoad from WeekDaysTimeTable.RecommendCulture and handed both to TimeTable and to
    /// the time picker opened by Schedule_SelectionChanged.
    /// </summary>
    private CultureInfo Culture;
    /// <summary>
    /// The weekday timeframe schedule that both layouts edit; it stays null until OnLoad creates
    /// it.
    /// </summary>
    private WeekDaysTimeTable TimeTable;
    private IContainer components = null;

    /// <summary>
    /// The caption also serves as the Direction key that RefreshData and SaveData use to find this
    /// control's mapping row.
    /// </summary>
    string __InstrName;
    /// <summary>
    /// SaveData stores this source's Filter, so SetDataSource has to be called before saving.
    /// </summary>
    BindingSource __BindingSource;

    /// <summary>
    /// The last offset taken from ComboEdit1; with daylight checked, the time table is shifted by
    /// the difference between a new offset and this one.
    /// </summary>
    int __HoursInt = 0;
    /// <summary>
    /// Lists every GmtSynonyms name, each mapped to a name/value pair; ComboEdit1_ValueChanged
    /// searches it to find names for an offset.
    /// </summary>
    DropDownListBehavior SourceDictionaryHandler;
    /// <summary>
    /// Set while ComboEdit2 writes into ComboEdit1, so the offset handler skips looking up a zone
    /// name.
    /// </summary>
    bool UpdatingOffset;
    /// <summary>
    /// Set while the offset handler writes into ComboEdit2, so ComboEdit2_ValueChanged does not
    /// write back into ComboEdit1.
    /// </summary>
    bool UpdatingSynonym;

    public PriceMappingControl() {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing) {
        if (disposing && (components != null))
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Both schedule panels and Panel2 start hidden and MultiEditor1 starts disabled;
    /// RadioButton_CheckedChanged later shows the parts that belong to the chosen layout.
    /// </summary>
    private void InitializeComponent() {
        this.CaptionLabel = new CLabel();
        this.Separator1 = new CSeparator();
        this.DayLightCheckBox = new CCheckBox();
        this.ModeLabel = new CLabel();
        this.RadioButton1 = new CRadioButton();
        this.RadioButton2 = new CRadioButton();
        this.Panel1 = new Panel();
        this.Panel2 = new Panel();
        this.ComboEdit4 = new ComboEdit();
        this.DayTimeLabel = new CLabel();
        this.ComboEdit3 = new ComboEdit();
        this.PriceColumnLabel = new CLabel();
        this.RowsSchedule = new SelectionPanel2();
        this.ColumnsSchedule = new SelectionPanel2();
        this.MultiEditor1 = new MultiEditorControl();
        this.ComboEdit1 = new ComboEdit();
        this.ComboEdit2 = new ComboEdit();
        this.Panel1.SuspendLayout();
        this.Panel2.SuspendLayout();
        this.SuspendLayout();
        // 
        // CaptionLabel
        // 
        this.CaptionLabel.AutoSize = true;
        this.CaptionLabel.Font = new Font(ResourceStrings.ResolveString(-1196775264), 12.75F);
        this.CaptionLabel.ForeColor = Color.FromArgb(40, 40, 40);
        this.CaptionLabel.Location = new Point(3, 3);
        this.CaptionLabel.Name = ResourceStrings.ResolveString(-1196774790);
        this.CaptionLabel.Size = new Size(52, 21);
        this.CaptionLabel.TabIndex = 6;
        this.CaptionLabel.Text = ResourceStrings.ResolveString(-1196778923);
        // 
        // Separator1
        // 
        this.Separator1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.Separator1.Location = new Point(0, 27);
        this.Separator1.Name = ResourceStrings.ResolveString(-1196773416);
        this.Separator1.Size = new Size(537, 3);
        this.Separator1.TabIndex = 14;
        this.Separator1.Text = ResourceStrings.ResolveString(-1196773416);
        // 
        // DayLightCheckBox
        // 
        this.DayLightCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.DayLightCheckBox.AutoSize = true;
        this.DayLightCheckBox.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        this.DayLightCheckBox.ForeColor = Color.FromArgb(70, 70, 70);
        this.DayLightCheckBox.Location = new Point(233, 63);
        this.DayLightCheckBox.Name = ResourceStrings.ResolveString(-1196774821);
        this.DayLightCheckBox.Size = new Size(126, 19);
        this.DayLightCheckBox.TabIndex = 15;
        this.DayLightCheckBox.Text = ResourceStrings.ResolveString(-1196778920);
        this.DayLightCheckBox.UseVisualStyleBackColor = true;
        this.DayLightCheckBox.Enter += new EventHandler(this.Control_Enter);
        // 
        // ModeLabel
        // 
        this.ModeLabel.AutoSize = true;
        this.ModeLabel.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        this.ModeLabel.ForeColor = Color.FromArgb(70, 70, 70);
        this.ModeLabel.Location = new Point(6, 38);
        this.ModeLabel.Name = ResourceStrings.ResolveString(-1196774909);
        this.ModeLabel.Size = new Size(42, 15);
        this.ModeLabel.TabIndex = 18;
        this.ModeLabel.Text = ResourceStrings.ResolveString(-1196778923);
        // 
        // RadioButton1
        // 
        this.RadioButton1.Appearance = Appearance.Button;
        this.RadioButton1.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        this.RadioButton1.ForeColor = Color.FromArgb(70, 70, 70);
        this.RadioButton1.Location = new Point(54, 33);
        this.RadioButton1.Name = ResourceStrings.ResolveString(-1196775283);
        this.RadioButton1.Size = new Size(85, 24);
        this.RadioButton1.TabIndex = 19;
        this.RadioButton1.TabStop = true;
        this.RadioButton1.Text = ResourceStrings.ResolveString(-1196778832);
        this.RadioButton1.TextAlign = ContentAlignment.MiddleCenter;
        this.RadioButton1.UseVisualStyleBackColor = true;
        this.RadioButton1.Enter += new EventHandler(this.Control_Enter);
        // 
        // RadioButton2
        // 
        this.RadioButton2.Appearance = Appearance.Button;
        this.RadioButton2.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        this.RadioButton2.ForeColor = Color.FromArgb(70, 70, 70);
        this.RadioButton2.Location = new Point(139, 33);
        this.RadioButton2.Name = ResourceStrings.ResolveString(-1196775214);
        this.RadioButton2.Size = new Size(85, 24);
        this.RadioButton2.TabIndex = 20;
        this.RadioButton2.TabStop = true;
        this.RadioButton2.Text = ResourceStrings.ResolveString(-1196778845);
        this.RadioButton2.TextAlign = ContentAlignment.MiddleCenter;
        this.RadioButton2.UseVisualStyleBackColor = true;
        this.RadioButton2.Enter += new EventHandler(this.Control_Enter);
        // 
        // Panel1
        // 
        this.Panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.Panel1.AutoScroll = true;
        this.Panel1.Controls.Add(this.Panel2);
        this.Panel1.Controls.Add(this.RowsSchedule);
        this.Panel1.Controls.Add(this.ColumnsSchedule);
        this.Panel1.Location = new Point(0, 88);
        this.Panel1.Name = ResourceStrings.ResolveString(-1196774415);
        this.Panel1.Size = new Size(534, 203);
        this.Panel1.TabIndex = 22;
        // 
        // Panel2
        // 
        this.Panel2.Controls.Add(this.ComboEdit4);
        this.Panel2.Controls.Add(this.DayTimeLabel);
        this.Panel2.Controls.Add(this.ComboEdit3);
        this.Panel2.Controls.Add(this.PriceColumnLabel);
        this.Panel2.Location = new Point(440, 3);
        this.Panel2.Name = ResourceStrings.ResolveString(-1196774442);
        this.Panel2.Size = new Size(94, 163);
        this.Panel2.TabIndex = 2;
        this.Panel2.Visible = false;
        // 
        // ComboEdit4
        // 
        this.ComboEdit4.BackColor = SystemColors.Window;
        this.ComboEdit4.BehaviorStyle = ComboEditBehaviorStyle.Custom;
        this.ComboEdit4.Location = new Point(1, 73);
        this.ComboEdit4.Name = ResourceStrings.ResolveString(-1196775162);
        this.ComboEdit4.Size = new Size(89, 19);
        this.ComboEdit4.TabIndex = 1;
        this.ComboEdit4.Enter += new EventHandler(this.Control_Enter);
        // 
        // DayTimeLabel
        // 
        this.DayTimeLabel.AutoSize = true;
        this.DayTimeLabel.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        this.DayTimeLabel.ForeColor = Color.FromArgb(70, 70, 70);
        this.DayTimeLabel.Location = new Point(2, 50);
        this.DayTimeLabel.Name = ResourceStrings.ResolveString(-1196774455);
        this.DayTimeLabel.Size = new Size(70, 15);
        this.DayTimeLabel.TabIndex = 0;
        this.DayTimeLabel.Text = ResourceStrings.ResolveString(-1196774849);
        // 
        // ComboEdit3
        // 
        this.ComboEdit3.BackColor = SystemColors.Window;
        this.ComboEdit3.BehaviorStyle = ComboEditBehaviorStyle.Custom;
        this.ComboEdit3.Location = new Point(1, 29);
        this.ComboEdit3.Name = ResourceStrings.ResolveString(-1196775132);
        this.ComboEdit3.Size = new Size(89, 19);
        this.ComboEdit3.TabIndex = 1;
        this.ComboEdit3.Enter += new EventHandler(this.Control_Enter);
        // 
        // PriceColumnLabel
        // 
        this.PriceColumnLabel.AutoSize = true;
        this.PriceColumnLabel.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        this.PriceColumnLabel.ForeColor = Color.FromArgb(70, 70, 70);
        this.PriceColumnLabel.Location = new Point(2, 6);
        this.PriceColumnLabel.Name = ResourceStrings.ResolveString(-1196774871);
        this.PriceColumnLabel.Size = new Size(87, 15);
        this.PriceColumnLabel.TabIndex = 0;
        this.PriceColumnLabel.Text = ResourceStrings.ResolveString(-1196778863);
        // 
        // RowsSchedule
        // 
        this.RowsSchedule.Location = new Point(3, 3);
        this.RowsSchedule.Name = ResourceStrings.ResolveString(-1196778878);
        this.RowsSchedule.Size = new Size(437, 163);
        this.RowsSchedule.TabIndex = 1;
        this.RowsSchedule.Visible = false;
        // 
        // ColumnsSchedule
        // 
        this.ColumnsSchedule.Location = new Point(3, 3);
        this.ColumnsSchedule.Name = ResourceStrings.ResolveString(-1196778783);
        this.ColumnsSchedule.Size = new Size(527, 163);
        this.ColumnsSchedule.TabIndex = 0;
        this.ColumnsSchedule.Visible = false;
        // 
        // MultiEditor1
        // 
        this.MultiEditor1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.MultiEditor1.Behavior1 = null;
        this.MultiEditor1.Behavior2 = null;
        this.MultiEditor1.Enabled = false;
        this.MultiEditor1.Location = new Point(230, 36);
        this.MultiEditor1.MaximumSize = new Size(1000, 21);
        this.MultiEditor1.MinimumSize = new Size(0, 21);
        this.MultiEditor1.Name = ResourceStrings.ResolveString(-1196774701);
        this.MultiEditor1.RadioButton1Image = null;
        this.MultiEditor1.RadioButton2Image = null;
        this.MultiEditor1.Size = new Size(291, 21);
        this.MultiEditor1.TabIndex = 21;
        this.MultiEditor1.Enter += new EventHandler(this.Control_Enter);
        // 
        // ComboEdit1
        // 
        this.ComboEdit1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.ComboEdit1.BackColor = SystemColors.Window;
        this.ComboEdit1.BehaviorStyle = ComboEditBehaviorStyle.Custom;
        this.ComboEdit1.Location = new Point(365, 63);
        this.ComboEdit1.Name = ResourceStrings.ResolveString(-1196775115);
        this.ComboEdit1.Size = new Size(75, 19);
        this.ComboEdit1.TabIndex = 17;
        // 
        // ComboEdit2
        // 
        this.ComboEdit2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.ComboEdit2.BackColor = SystemColors.Window;
        this.ComboEdit2.BehaviorStyle = ComboEditBehaviorStyle.Custom;
        this.ComboEdit2.Location = new Point(446, 63);
        this.ComboEdit2.Name = ResourceStrings.ResolveString(-1196775145);
        this.ComboEdit2.Size = new Size(75, 19);
        this.ComboEdit2.TabIndex = 16;
        // 
        // PriceMappingControl
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.Panel1);
        this.Controls.Add(this.MultiEditor1);
        this.Controls.Add(this.RadioButton2);
        this.Controls.Add(this.RadioButton1);
        this.Controls.Add(this.ModeLabel);
        this.Controls.Add(this.DayLightCheckBox);
        this.Controls.Add(this.ComboEdit1);
        this.Controls.Add(this.ComboEdit2);
        this.Controls.Add(this.Separator1);
        this.Controls.Add(this.CaptionLabel);
        this.Name = ResourceStrings.ResolveString(-1196778815);
        this.Size = new Size(537, 294);
        this.Panel1.ResumeLayout(false);
        this.Panel2.ResumeLayout(false);
        this.Panel2.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// RefreshData and SaveData use the caption to match the Direction column.
    /// </summary>
    public string GetCaption() { return __InstrName; }
    public void SetCaption(string value) { __InstrName = value; }

    public BindingSource GetDataSource() { return __BindingSource; }
    public void SetDataSource(BindingSource value) { __BindingSource = value; }

    /// <summary>
    /// Walks up four parent levels to reach the ImportMappingDialog that displays hint text.
    /// </summary>
    void ShowHint(string text) {
        ImportMappingDialog dialog = this.Parent.Parent.Parent.Parent as ImportMappingDialog;
        dialog.SetHintLabel(text);
    }

    /// <summary>
    /// Picks a hint from the focused control's Name, comparing against the same resource keys that
    /// InitializeComponent assigns as names, so a renamed control must be changed in both places.
    /// Names not listed here show no hint.
    /// </summary>
    void Control_Enter(object sender, EventArgs e) {
        string name = (sender as Control).Name;
        // A control with a null name gets no hint.
        if (name == null)
            return;
        if (name == ResourceStrings.ResolveString(-1196775283))
            ShowHint(ImageResources.PricesInColumnsHint());
        else if (name == ResourceStrings.ResolveString(-1196775214))
            ShowHint(ImageResources.PricesInRowsHint());
        else if (name == ResourceStrings.ResolveString(-1196774701))
            ShowHint(ImageResources.InRowsPriceHint());
        else if (name == ResourceStrings.ResolveString(-1196774821))
            ShowHint(ImageResources.DayLightHint());
        else if (name == ResourceStrings.ResolveString(-1196775132))
            ShowHint(ImageResources.PriceColumnHint());
        else if (name == ResourceStrings.ResolveString(-1196775162))
            ShowHint(ImageResources.DayTimeColumnsHint());
    }

    /// <summary>
    /// Static, so one delegate instance serves every control; the balloon appears at the mouse's x
    /// position along the control's bottom edge.
    /// </summary>
    static EventHandler RadioButtonHoverHandle1 = delegate(object sender, EventArgs e) {
        (sender as Control).ShowBalloon(string.Empty, "Prices inside columns of table row", ToolTipIcon.None, AnchorStyles.None, new Point((sender as Control).PointToClient(MousePosition).X, (sender as Control).Height), 250, 5000, true);
    };
    static EventHandler RadioButtonHoverHandle2 = delegate(object sender, EventArgs e) {
        (sender as Control).ShowBalloon(string.Empty, "Prices as table rows", ToolTipIcon.None, AnchorStyles.None, new Point((sender as Control).PointToClient(MousePosition).X, (sender as Control).Height), 250, 5000, true);
    };

    protected override void OnLoad(EventArgs e) {
        base.OnLoad(e);

        // Only RadioButton1 gets CheckedChanged, which is enough: the two buttons share a parent,
        // so checking either one changes RadioButton1's state.
        RadioButton1.MouseHover += RadioButtonHoverHandle1;
        RadioButton2.MouseHover += RadioButtonHoverHandle2;
        RadioButton1.CheckedChanged += RadioButton_CheckedChanged;
        // The handler is attached before this assignment so that the change from unchecked runs
        // RadioButton_CheckedChanged and shows the columns layout.
        RadioButton1.Checked = true;

        // The first init parameter of the selected window names the table whose columns feed all
        // of the column pickers below.
        string TableName = this.FindInstrument().SelectedWindow.InitParams[0] as string;
        DataTable SelectedTable = DataImporter.GetInstance().GetContainer().Tables[TableName];

        MultiEditor1.RadioButton1Image = ImageResources.EditModeImage();
        MultiEditor1.RadioButton2Image = ImageResources.ListModeImage();
        // One behaviour instance serves both as MultiEditor1's second behaviour and as
        // ComboEdit3's list, and both show the table's column names as keys and values.
        DropDownListBehavior ColumnsBehavior = new DropDownListBehavior();
        ColumnsBehavior.DropButtonImage = ImageResources.DropDownImage();
        MultiEditor1.Behavior2 = ColumnsBehavior;
        foreach (DataColumn column in SelectedTable.Columns)
            ColumnsBehavior.SourceDictionary.Add(column.ColumnName, column.ColumnName);
        MultiEditor1.UsedFirstBehavior = true;
        ComboEdit3.Behavior = ColumnsBehavior;

        // This picker holds DataColumn objects and allows several to be chosen; SaveData and
        // RefreshData convert them to and from quoted names.
        MultiSelectListBehavior DayTimeBehavior = new MultiSelectListBehavior();
        DayTimeBehavior.DropButtonImage = ImageResources.DropDownImage();
        DayTimeBehavior.AllowSort = false;
        DayTimeBehavior.SourceList = SelectedTable.Columns.Cast<DataColumn>().ToArray();
        DayTimeBehavior.DisplayMember = ResourceStrings.ResolveString(-1196774260);
        ComboEdit4.Behavior = DayTimeBehavior;

        Culture = WeekDaysTimeTable.RecommendCulture;
        // Index 0 is the default timeframe and indexes 1 to 5 are the numbered ones;
        // UpdateTimeframeSubtitles relies on this order.
        TimeTable = new WeekDaysTimeTable(new string[] {
            ResourceStrings.ResolveString(-1196770501),
            "Timeframe 1",
            "Timeframe 2",
            "Timeframe 3",
            "Timeframe 4",
            "Timeframe 5"
        });
        TimeTable.CurrentCulture = Culture;

        DropDownListBehavior OffsetBehavior = new DropDownListBehavior();
        OffsetBehavior.AllowSort = false;
        // Builds 51 offset entries whose values run from -24 to 26. The label shows the absolute
        // value of the integer quotient by 2 and adds a suffix for odd values. For example, -3
        // gives -3/2 = -1 (truncated toward zero), so "1" plus the suffix with the negative sign
        // string, while 4 gives "2".
        for (int halfHours = -24; halfHours <= 26; halfHours++) {
            string hours = halfHours % 2 != 0
                ? Math.Abs(halfHours / 2).ToString() + ResourceStrings.ResolveString(-1196779146)
                : Math.Abs(halfHours / 2).ToString();
            string text = ResourceStrings.ResolveString(-1196778909) + (halfHours >= 0 ? ResourceStrings.ResolveString(-1196779168) : ResourceStrings.ResolveString(-1196779144)) + hours;
            // Zero gets only the base label; ComboEdit1_ValueChanged looks for the same string
            // among the zone names when the offset is zero.
            if (halfHours == 0)
                text = ResourceStrings.ResolveString(-1196778909);
            OffsetBehavior.SourceDictionary.Add(text, halfHours);
        }
        ComboEdit1.Behavior = OffsetBehavior;

        // Resets the baseline so the first daylight shift is measured from zero.
        __HoursInt = 0;
        SourceDictionaryHandler = new DropDownListBehavior();
        foreach (string name in Enum.GetNames(typeof(GmtSynonyms)))
            SourceDictionaryHandler.SourceDictionary.Add(name, new KeyValuePair<string, GmtSynonyms>(name, (GmtSynonyms)Enum.Parse(typeof(GmtSynonyms), name)));
        ComboEdit2.Behavior = SourceDictionaryHandler;
        // Both guard flags are cleared and both handlers subscribed before the initial offset is
        // assigned, so that this assignment can select the matching zone name.
        UpdatingOffset = false;
        UpdatingSynonym = false;
        ComboEdit1.ValueChanged += ComboEdit1_ValueChanged;
        ComboEdit2.ValueChanged += ComboEdit2_ValueChanged;
        ComboEdit1.Value = __HoursInt;

        // Both panels open the same time picker when their selection changes.
        ColumnsSchedule.AddSelectionChanged(Schedule_SelectionChanged);
        RowsSchedule.AddSelectionChanged(Schedule_SelectionChanged);

        // Each row's border colour and title match the pen list in Schedule_SelectionChanged in
        // order, since the picker's active pen is the row index minus one.
        ColumnsSchedule.GetRow1().SetBorderColor(Color.FromArgb(255, 250, 202));
        ColumnsSchedule.GetRow1().SetTitle("Timeframe 1");
        ColumnsSchedule.GetRow1().SetSubtitle(string.Empty);
        ColumnsSchedule.GetRow2().SetBorderColor(Color.FromArgb(208, 226, 199));
        ColumnsSchedule.GetRow2().SetTitle("Timeframe 2");
        ColumnsSchedule.GetRow2().SetSubtitle(string.Empty);
        ColumnsSchedule.GetRow3().SetBorderColor(Color.FromArgb(255, 220, 220));
        ColumnsSchedule.GetRow3().SetTitle("Timeframe 3");
        ColumnsSchedule.GetRow3().SetSubtitle(string.Empty);
        ColumnsSchedule.GetRow4().SetBorderColor(Color.FromArgb(200, 200, 200));
        ColumnsSchedule.GetRow4().SetTitle("Timeframe 4");
        ColumnsSchedule.GetRow4().SetSubtitle(string.Empty);
        ColumnsSchedule.GetRow5().SetBorderColor(Color.FromArgb(186, 212, 233));
        ColumnsSchedule.GetRow5().SetTitle("Timeframe 5");
        ColumnsSchedule.GetRow5().SetSubtitle(string.Empty);
        // Row 6 stands for the default timeframe: it has a white border, the resource title used
        // for index 0 of TimeTable, and a hidden editor.
        ColumnsSchedule.GetRow6().SetBorderColor(Color.FromKnownColor(KnownColor.White));
        ColumnsSchedule.GetRow6().SetTitle(ResourceStrings.ResolveString(-1196770501));
        ColumnsSchedule.GetRow6().SetSubtitle(string.Empty);
        ColumnsSchedule.GetRow6().SetEditorHidden(true);

        RowsSchedule.GetRow1().SetBorderColor(Color.FromArgb(255, 250, 202));
        RowsSchedule.GetRow1().SetTitle("Timeframe 1");
        RowsSchedule.GetRow1().SetSubtitle(string.Empty);
        RowsSchedule.GetRow2().SetBorderColor(Color.FromArgb(208, 226, 199));
        RowsSchedule.GetRow2().SetTitle("Timeframe 2");
        RowsSchedule.GetRow2().SetSubtitle(string.Empty);
        RowsSchedule.GetRow3().SetBorderColor(Color.FromArgb(255, 220, 220));
        RowsSchedule.GetRow3().SetTitle("Timeframe 3");
        RowsSchedule.GetRow3().SetSubtitle(string.Empty);
        RowsSchedule.GetRow4().SetBorderColor(Color.FromArgb(200, 200, 200));
        RowsSchedule.GetRow4().SetTitle("Timeframe 4");
        RowsSchedule.GetRow4().SetSubtitle(string.Empty);
        RowsSchedule.GetRow5().SetBorderColor(Color.FromArgb(186, 212, 233));
        RowsSchedule.GetRow5().SetTitle("Timeframe 5");
        RowsSchedule.GetRow5().SetSubtitle(string.Empty);
        RowsSchedule.GetRow6().SetBorderColor(Color.FromKnownColor(KnownColor.White));
        RowsSchedule.GetRow6().SetTitle(ResourceStrings.ResolveString(-1196770501));
        RowsSchedule.GetRow6().SetSubtitle(string.Empty);
        RowsSchedule.GetRow6().SetEditorHidden(true);

        UpdateTimeframeSubtitles();

        // Check boxes for rows 1 to 5 are mirrored between the layouts; SaveData reads enable
        // state only from ColumnsSchedule, so the mirror keeps what the rows layout shows
        // consistent with what gets saved.
        ColumnsSchedule.GetRow1().GetCheckBox().CheckedChanged += (sender, args) => SyncPriceCheckBox(sender, 1);
        ColumnsSchedule.GetRow2().GetCheckBox().CheckedChanged += (sender, args) => SyncPriceCheckBox(sender, 2);
        ColumnsSchedule.GetRow3().GetCheckBox().CheckedChanged += (sender, args) => SyncPriceCheckBox(sender, 3);
        ColumnsSchedule.GetRow4().GetCheckBox().CheckedChanged += (sender, args) => SyncPriceCheckBox(sender, 4);
        ColumnsSchedule.GetRow5().GetCheckBox().CheckedChanged += (sender, args) => SyncPriceCheckBox(sender, 5);
        RowsSchedule.GetRow1().GetCheckBox().CheckedChanged += (sender, args) => SyncPriceCheckBox(sender, 1);
        RowsSchedule.GetRow2().GetCheckBox().CheckedChanged += (sender, args) => SyncPriceCheckBox(sender, 2);
        RowsSchedule.GetRow3().GetCheckBox().CheckedChanged += (sender, args) => SyncPriceCheckBox(sender, 3);
        RowsSchedule.GetRow4().GetCheckBox().CheckedChanged += (sender, args) => SyncPriceCheckBox(sender, 4);
        RowsSchedule.GetRow5().GetCheckBox().CheckedChanged += (sender, args) => SyncPriceCheckBox(sender, 5);
    }

    // Keeps the "enabled" check boxes of both layouts in step
    void SyncPriceCheckBox(object sender, int index) {
        // A change runs only once through the pair: setting the target raises its own
        // CheckedChanged, which calls back here, but the other box already matches and the check
        // below stops the loop.
        CCheckBox source = sender as CCheckBox;
        bool isChecked = source.Checked;
        CheckBox columnsCheckBox;
        CheckBox rowsCheckBox;
        switch (index) {
            case 1: columnsCheckBox = ColumnsSchedule.GetRow1().GetCheckBox(); rowsCheckBox = RowsSchedule.GetRow1().GetCheckBox(); break;
            case 2: columnsCheckBox = ColumnsSchedule.GetRow2().GetCheckBox(); rowsCheckBox = RowsSchedule.GetRow2().GetCheckBox(); break;
            case 3: columnsCheckBox = ColumnsSchedule.GetRow3().GetCheckBox(); rowsCheckBox = RowsSchedule.GetRow3().GetCheckBox(); break;
            case 4: columnsCheckBox = ColumnsSchedule.GetRow4().GetCheckBox(); rowsCheckBox = RowsSchedule.GetRow4().GetCheckBox(); break;
            case 5: columnsCheckBox = ColumnsSchedule.GetRow5().GetCheckBox(); rowsCheckBox = RowsSchedule.GetRow5().GetCheckBox(); break;
            // Indexes outside 1 to 5 have no partner box and are ignored.
            default: return;
        }
        CheckBox target = columnsCheckBox.Equals(source) ? rowsCheckBox : columnsCheckBox;
        if (target.Checked != isChecked)
            target.Checked = isChecked;
    }

    /// <summary>
    /// Row n shows TimeTable.ToString(n) for n from 1 to 5, and row 6 shows index 0. Call this
    /// after any change to TimeTable.
    /// </summary>
    void UpdateTimeframeSubtitles() {
        ColumnsSchedule.GetRow1().SetSubtitle(TimeTable.ToString(1));
        ColumnsSchedule.GetRow2().SetSubtitle(TimeTable.ToString(2));
        ColumnsSchedule.GetRow3().SetSubtitle(TimeTable.ToString(3));
        ColumnsSchedule.GetRow4().SetSubtitle(TimeTable.ToString(4));
        ColumnsSchedule.GetRow5().SetSubtitle(TimeTable.ToString(5));
        ColumnsSchedule.GetRow6().SetSubtitle(TimeTable.ToString(0));
        RowsSchedule.GetRow1().SetSubtitle(TimeTable.ToString(1));
        RowsSchedule.GetRow2().SetSubtitle(TimeTable.ToString(2));
        RowsSchedule.GetRow3().SetSubtitle(TimeTable.ToString(3));
        RowsSchedule.GetRow4().SetSubtitle(TimeTable.ToString(4));
        RowsSchedule.GetRow5().SetSubtitle(TimeTable.ToString(5));
        RowsSchedule.GetRow6().SetSubtitle(TimeTable.ToString(0));
    }

    /// <summary>
    /// Finds the live row (neither deleted nor detached) for this table and caption. If there is
    /// none, the editors keep their current values and only the fallback step below runs.
    /// </summary>
    public void RefreshData() {
        string TableName = this.FindInstrument().SelectedWindow.InitParams[0] as string;
        RawDataManager.RawDataContainer.MappingTableDataTable __DataTable = DataImporter.GetInstance().GetContainer().MappingTable;

        RawDataManager.RawDataContainer.MappingTableRow TableMappingRow = __DataTable.Rows.Cast<RawDataManager.RawDataContainer.MappingTableRow>()
            .FirstOrDefault(e => ((e.RowState != DataRowState.Deleted) && (e.RowState != DataRowState.Detached))
                && (e.TableName == TableName) && (e.Direction == this.GetCaption()));

        if (TableMappingRow != null) {
            // The schedule is loaded before subtitles are refreshed, so the subtitles show the
            // stored timeframes.
            TimeTable.WeekDaysTimeTableFullString = TableMappingRow.DefaultTimeframes;
            UpdateTimeframeSubtitles();

            // Setting a radio button switches the visible layout through
            // RadioButton_CheckedChanged.
            if (TableMappingRow.IsPrices_in_columns) { RadioButton1.Checked = true; }
            else { RadioButton2.Checked = true; }

            // Quoted values are column names picked from the list, so they select the second
            // behaviour and have their quotes trimmed; unquoted values stay in the first behaviour
            // as stored. For example, 'Close' becomes Close in the column list.
            MultiEditor1.UsedFirstBehavior = !TableMappingRow.In_rows_price.StartsWith("'");
            MultiEditor1.ComboEdit.Value = MultiEditor1.UsedFirstBehavior ? TableMappingRow.In_rows_price : TableMappingRow.In_rows_price == null ? null : TableMappingRow.In_rows_price.Trim('\'');

            DataTable SelectedTable = DataImporter.GetInstance().GetContainer().Tables[TableName];

            // This column is always saved quoted; Trim removes the quote at each end.
            ComboEdit3.Value = TableMappingRow.Price_in_rows_column == null ? null : TableMappingRow.Price_in_rows_column.Trim('\'');

            // A stored value such as 'Date' 'Time' splits on the quote-space-quote sequence into
            // 'Date and Time', which are trimmed and looked up by name; a name missing from the
            // table yields a null entry from the column collection.
            if (string.IsNullOrEmpty(TableMappingRow.Day_and_time_in_row))
                ComboEdit4.Value = null;
            else { ComboEdit4.Value = TableMappingRow.Day_and_time_in_row.Split(new string[] { "' '" }, StringSplitOptions.None).Select(arg => SelectedTable.Columns[arg.Trim('\'')]).ToArray(); }

            // Price 1 to 5 each repeat the same steps: enable flag, the column editor with the
            // same quoting rule as above, the day-and-time columns, and the row marker copied as
            // is into the rows layout.
            ColumnsSchedule.GetRow1().GetCheckBox().Checked = TableMappingRow.Price1_enable;
            ColumnsSchedule.GetRow1().GetEditor().UsedFirstBehavior = !TableMappingRow.Price1_in_column.StartsWith("'");
            ColumnsSchedule.GetRow1().GetEditor().ComboEdit.Value = ColumnsSchedule.GetRow1().GetEditor().UsedFirstBehavior ? TableMappingRow.Price1_in_column : TableMappingRow.Price1_in_column == null ? null : TableMappingRow.Price1_in_column.Trim('\'');
            if (string.IsNullOrEmpty(TableMappingRow.Price1_day_and_time_in_column))
                ColumnsSchedule.GetRow1().GetComboBox().Value = null;
            else { ColumnsSchedule.GetRow1().GetComboBox().Value = TableMappingRow.Price1_day_and_time_in_column.Split(new string[] { "' '" }, StringSplitOptions.None).Select(arg => SelectedTable.Columns[arg.Trim('\'')]).ToArray(); }
            RowsSchedule.GetRow1().GetEditor().Value = TableMappingRow.Price1_in_row_marker;

            ColumnsSchedule.GetRow2().GetCheckBox().Checked = TableMappingRow.Price2_enable;
            ColumnsSchedule.GetRow2().GetEditor().UsedFirstBehavior = !TableMappingRow.Price2_in_column.StartsWith("'");
            ColumnsSchedule.GetRow2().GetEditor().ComboEdit.Value = ColumnsSchedule.GetRow2().GetEditor().UsedFirstBehavior ? TableMappingRow.Price2_in_column : TableMappingRow.Price2_in_column == null ? null : TableMappingRow.Price2_in_column.Trim('\'');
            if (string.IsNullOrEmpty(TableMappingRow.Price2_day_and_time_in_column))
                ColumnsSchedule.GetRow2().GetComboBox().Value = null;
            else { ColumnsSchedule.GetRow2().GetComboBox().Value = TableMappingRow.Price2_day_and_time_in_column.Split(new string[] { "' '" }, StringSplitOptions.None).Select(arg => SelectedTable.Columns[arg.Trim('\'')]).ToArray(); }
            RowsSchedule.GetRow2().GetEditor().Value = TableMappingRow.Price2_in_row_marker;

            ColumnsSchedule.GetRow3().GetCheckBox().Checked = TableMappingRow.Price3_enable;
            ColumnsSchedule.GetRow3().GetEditor().UsedFirstBehavior = !TableMappingRow.Price3_in_column.StartsWith("'");
            ColumnsSchedule.GetRow3().GetEditor().ComboEdit.Value = ColumnsSchedule.GetRow3().GetEditor().UsedFirstBehavior ? TableMappingRow.Price3_in_column : TableMappingRow.Price3_in_column == null ? null : TableMappingRow.Price3_in_column.Trim('\'');
            if (string.IsNullOrEmpty(TableMappingRow.Price3_day_and_time_in_column))
                ColumnsSchedule.GetRow3().GetComboBox().Value = null;
            else { ColumnsSchedule.GetRow3().GetComboBox().Value = TableMappingRow.Price3_day_and_time_in_column.Split(new string[] { "' '" }, StringSplitOptions.None).Select(arg => SelectedTable.Columns[arg.Trim('\'')]).ToArray(); }
            RowsSchedule.GetRow3().GetEditor().Value = TableMappingRow.Price3_in_row_marker;

            ColumnsSchedule.GetRow4().GetCheckBox().Checked = TableMappingRow.Price4_enable;
            ColumnsSchedule.GetRow4().GetEditor().UsedFirstBehavior = !TableMappingRow.Price4_in_column.StartsWith("'");
            ColumnsSchedule.GetRow4().GetEditor().ComboEdit.Value = ColumnsSchedule.GetRow4().GetEditor().UsedFirstBehavior ? TableMappingRow.Price4_in_column : TableMappingRow.Price4_in_column == null ? null : TableMappingRow.Price4_in_column.Trim('\'');
            if (string.IsNullOrEmpty(TableMappingRow.Price4_day_and_time_in_column))
                ColumnsSchedule.GetRow4().GetComboBox().Value = null;
            else { ColumnsSchedule.GetRow4().GetComboBox().Value = TableMappingRow.Price4_day_and_time_in_column.Split(new string[] { "' '" }, StringSplitOptions.None).Select(arg => SelectedTable.Columns[arg.Trim('\'')]).ToArray(); }
            RowsSchedule.GetRow4().GetEditor().Value = TableMappingRow.Price4_in_row_marker;

            ColumnsSchedule.GetRow5().GetCheckBox().Checked = TableMappingRow.Price5_enable;
            ColumnsSchedule.GetRow5().GetEditor().UsedFirstBehavior = !TableMappingRow.Price5_in_column.StartsWith("'");
            ColumnsSchedule.GetRow5().GetEditor().ComboEdit.Value = ColumnsSchedule.GetRow5().GetEditor().UsedFirstBehavior ? TableMappingRow.Price5_in_column : TableMappingRow.Price5_in_column == null ? null : TableMappingRow.Price5_in_column.Trim('\'');
            if (string.IsNullOrEmpty(TableMappingRow.Price5_day_and_time_in_column))
                ColumnsSchedule.GetRow5().GetComboBox().Value = null;
            else { ColumnsSchedule.GetRow5().GetComboBox().Value = TableMappingRow.Price5_day_and_time_in_column.Split(new string[] { "' '" }, StringSplitOptions.None).Select(arg => SelectedTable.Columns[arg.Trim('\'')]).ToArray(); }
            RowsSchedule.GetRow5().GetEditor().Value = TableMappingRow.Price5_in_row_marker;
        }

        // An editor left empty, including when no row matched, falls back to the second behaviour
        // (the column list).
        if (string.IsNullOrEmpty(MultiEditor1.ComboEdit.Value as string))
            MultiEditor1.UsedFirstBehavior = false;
        if (string.IsNullOrEmpty(ColumnsSchedule.GetRow1().GetEditor().ComboEdit.Value as string))
            ColumnsSchedule.GetRow1().GetEditor().UsedFirstBehavior = false;
        if (string.IsNullOrEmpty(ColumnsSchedule.GetRow2().GetEditor().ComboEdit.Value as string))
            ColumnsSchedule.GetRow2().GetEditor().UsedFirstBehavior = false;
        if (string.IsNullOrEmpty(ColumnsSchedule.GetRow3().GetEditor().ComboEdit.Value as string))
            ColumnsSchedule.GetRow3().GetEditor().UsedFirstBehavior = false;
        if (string.IsNullOrEmpty(ColumnsSchedule.GetRow4().GetEditor().ComboEdit.Value as string))
            ColumnsSchedule.GetRow4().GetEditor().UsedFirstBehavior = false;
        if (string.IsNullOrEmpty(ColumnsSchedule.GetRow5().GetEditor().ComboEdit.Value as string))
            ColumnsSchedule.GetRow5().GetEditor().UsedFirstBehavior = false;

        RowsSchedule.RefreshSelectAll();
        ColumnsSchedule.GetRow1().GetEditor().Focus();
    }

    /// <summary>
    /// Uses the same row lookup as RefreshData, so a save followed by a refresh finds the same row.
    /// </summary>
    public void SaveData() {
        string TableName = this.FindInstrument().SelectedWindow.InitParams[0] as string;
        RawDataManager.RawDataContainer.MappingTableDataTable __DataTable = DataImporter.GetInstance().GetContainer().MappingTable;

        RawDataManager.RawDataContainer.MappingTableRow MappingTableRowToSet = __DataTable.Rows.Cast<RawDataManager.RawDataContainer.MappingTableRow>()
            .FirstOrDefault(e => ((e.RowState != DataRowState.Deleted) && (e.RowState != DataRowState.Detached))
                && (e.TableName == TableName) && (e.Direction == this.GetCaption()));

        if (MappingTableRowToSet == null) {
            MappingTableRowToSet = __DataTable.NewMappingTableRow();
            MappingTableRowToSet.TableName = TableName;
            // The check comes after the row is created but before it is added, so an empty or
            // reserved caption throws without changing the table.
            if (string.IsNullOrEmpty(this.GetCaption()) || (this.GetCaption() == ResourceStrings.ResolveString(-1196775243)))
                throw new NotSupportedException();
            __DataTable.Rows.Add(MappingTableRowToSet);
        }

        object dynValue;

        MappingTableRowToSet.Direction = this.GetCaption();
        MappingTableRowToSet.Filter = GetDataSource().Filter;
        MappingTableRowToSet.DefaultTimeframes = this.TimeTable.WeekDaysTimeTableFullString;
        MappingTableRowToSet.IsPrices_in_columns = this.RadioButton1.Checked;

        // This is the reverse of RefreshData: the first behaviour stores the raw string, the
        // second wraps the picked column in single quotes, so Close becomes 'Close'. When
        // TryGetValue fails, null is stored.
        MappingTableRowToSet.In_rows_price = MultiEditor1.UsedFirstBehavior
            ? MultiEditor1.ComboEdit.TryGetValue(out dynValue) ? (string)dynValue : null
            : MultiEditor1.ComboEdit.TryGetValue(out dynValue) && dynValue != null ? "\'" + dynValue + "'" : null;
        // Always quoted, since ComboEdit3 offers only column names.
        MappingTableRowToSet.Price_in_rows_column = ComboEdit3.TryGetValue(out dynValue) && dynValue != null ? "'" + dynValue + "'" : null;
        // Selected columns are stored as quoted names joined by single spaces, for example 'Date'
        // 'Time'. RefreshData splits on the space between closing and opening quotes and looks
        // each name up in the selected table.
        // Each item must be a DataColumn, as listed by the SourceList set in OnLoad.
        MappingTableRowToSet.Day_and_time_in_row = ComboEdit4.TryGetValue(out dynValue) && dynValue != null ? String.Join(" ", (dynValue as IEnumerable<object>).Select(p => "'" + (p as DataColumn).ColumnName + "'").ToArray()) : null;

        // Enable flags come only from the columns layout; SyncPriceCheckBox keeps the rows
        // layout's boxes equal to them.
        MappingTableRowToSet.Price1_enable = ColumnsSchedule.GetRow1().GetCheckBox().Checked;
        MappingTableRowToSet.Price1_in_column = ColumnsSchedule.GetRow1().GetEditor().UsedFirstBehavior
            ? ColumnsSchedule.GetRow1().GetEditor().ComboEdit.TryGetValue(out dynValue) ? (string)dynValue : null
            : ColumnsSchedule.GetRow1().GetEditor().ComboEdit.TryGetValue(out dynValue) && dynValue != null ? "\'" + dynValue + "'" : null;
        MappingTableRowToSet.Price1_day_and_time_in_column = ColumnsSchedule.GetRow1().GetComboBox().TryGetValue(out dynValue) && dynValue != null ? String.Join(" ", (dynValue as IEnumerable<object>).Select(p => "'" + (p as DataColumn).ColumnName + "'").ToArray()) : null;
        // TryGetValue only gates the read; the stored marker is the editor's Value cast to string.
        MappingTableRowToSet.Price1_in_row_marker = RowsSchedule.GetRow1().GetEditor().TryGetValue(out dynValue) ? (string)RowsSchedule.GetRow1().GetEditor().Value : null;

        MappingTableRowToSet.Price2_enable = ColumnsSchedule.GetRow2().GetCheckBox().Checked;
        MappingTableRowToSet.Price2_in_column = ColumnsSchedule.GetRow2().GetEditor().UsedFirstBehavior
            ? ColumnsSchedule.GetRow2().GetEditor().ComboEdit.TryGetValue(out dynValue) ? (string)dynValue : null
            : ColumnsSchedule.GetRow2().GetEditor().ComboEdit.TryGetValue(out dynValue) && dynValue != null ? "\'" + dynValue + "'" : null;
        MappingTableRowToSet.Price2_day_and_time_in_column = ColumnsSchedule.GetRow2().GetComboBox().TryGetValue(out dynValue) && dynValue != null ? String.Join(" ", (dynValue as IEnumerable<object>).Select(p => "'" + (p as DataColumn).ColumnName + "'").ToArray()) : null;
        MappingTableRowToSet.Price2_in_row_marker = RowsSchedule.GetRow2().GetEditor().TryGetValue(out dynValue) ? (string)RowsSchedule.GetRow2().GetEditor().Value : null;

        MappingTableRowToSet.Price3_enable = ColumnsSchedule.GetRow3().GetCheckBox().Checked;
        MappingTableRowToSet.Price3_in_column = ColumnsSchedule.GetRow3().GetEditor().UsedFirstBehavior
            ? ColumnsSchedule.GetRow3().GetEditor().ComboEdit.TryGetValue(out dynValue) ? (string)dynValue : null
            : ColumnsSchedule.GetRow3().GetEditor().ComboEdit.TryGetValue(out dynValue) && dynValue != null ? "\'" + dynValue + "'" : null;
        MappingTableRowToSet.Price3_day_and_time_in_column = ColumnsSchedule.GetRow3().GetComboBox().TryGetValue(out dynValue) && dynValue != null ? String.Join(" ", (dynValue as IEnumerable<object>).Select(p => "'" + (p as DataColumn).ColumnName + "'").ToArray()) : null;
        MappingTableRowToSet.Price3_in_row_marker = RowsSchedule.GetRow3().GetEditor().TryGetValue(out dynValue) ? (string)RowsSchedule.GetRow3().GetEditor().Value : null;

        MappingTableRowToSet.Price4_enable = ColumnsSchedule.GetRow4().GetCheckBox().Checked;
        MappingTableRowToSet.Price4_in_column = ColumnsSchedule.GetRow4().GetEditor().UsedFirstBehavior
            ? ColumnsSchedule.GetRow4().GetEditor().ComboEdit.TryGetValue(out dynValue) ? (string)dynValue : null
            : ColumnsSchedule.GetRow4().GetEditor().ComboEdit.TryGetValue(out dynValue) && dynValue != null ? "\'" + dynValue + "'" : null;
        MappingTableRowToSet.Price4_day_and_time_in_column = ColumnsSchedule.GetRow4().GetComboBox().TryGetValue(out dynValue) && dynValue != null ? String.Join(" ", (dynValue as IEnumerable<object>).Select(p => "'" + (p as DataColumn).ColumnName + "'").ToArray()) : null;
        MappingTableRowToSet.Price4_in_row_marker = RowsSchedule.GetRow4().GetEditor().TryGetValue(out dynValue) ? (string)RowsSchedule.GetRow4().GetEditor().Value : null;

        MappingTableRowToSet.Price5_enable = ColumnsSchedule.GetRow5().GetCheckBox().Checked;
        MappingTableRowToSet.Price5_in_column = ColumnsSchedule.GetRow5().GetEditor().UsedFirstBehavior
            ? ColumnsSchedule.GetRow5().GetEditor().ComboEdit.TryGetValue(out dynValue) ? (string)dynValue : null
            : ColumnsSchedule.GetRow5().GetEditor().ComboEdit.TryGetValue(out dynValue) && dynValue != null ? "\'" + dynValue + "'" : null;
        MappingTableRowToSet.Price5_day_and_time_in_column = ColumnsSchedule.GetRow5().GetComboBox().TryGetValue(out dynValue) && dynValue != null ? String.Join(" ", (dynValue as IEnumerable<object>).Select(p => "'" + (p as DataColumn).ColumnName + "'").ToArray()) : null;
        MappingTableRowToSet.Price5_in_row_marker = RowsSchedule.GetRow5().GetEditor().TryGetValue(out dynValue) ? (string)RowsSchedule.GetRow5().GetEditor().Value : null;

        // Marks the row unchanged, so this row's edits count as already accepted in the
        // container's change tracking.
        MappingTableRowToSet.AcceptChanges();
    }

    /// <summary>
    /// Only one layout is visible at a time; the rows layout also enables MultiEditor1 and shows
    /// Panel2, which holds ComboEdit3 and ComboEdit4.
    /// </summary>
    void RadioButton_CheckedChanged(object sender, EventArgs e) {
        if (RadioButton1.Checked) {
            RowsSchedule.Visible = false;
            Panel2.Visible = false;
            MultiEditor1.Enabled = false;
            ColumnsSchedule.Visible = true;
        } else {
            ColumnsSchedule.Visible = false;
            MultiEditor1.Enabled = true;
            Panel2.Visible = true;
            RowsSchedule.Visible = true;
        }
    }

    void Schedule_SelectionChanged(object sender, SelectionPanel2.SelectionChangedEventArgs e) {
        // The pop-up comes from ColumnsSchedule even when RowsSchedule raised the event, so both
        // layouts share one picker.
        PopUpManager<TimeRestrictPiker> popUp = ColumnsSchedule.GetPopUpInstance<TimeRestrictPiker>(true, true);
        popUp.ChildControl.Culture = Culture;
        (popUp.ChildControl as Control).BackColor = Color.FromArgb(237, 237, 237);
        popUp.ChildControl.Focus();
        popUp.ChildControl.Pens =
            new KeyValuePair<Color, String>[] {
                new KeyValuePair<Color, String>(Color.FromArgb(255, 250, 202), "Timeframe 1"),
                new KeyValuePair<Color, String>(Color.FromArgb(208, 226, 199), "Timeframe 2"),
                new KeyValuePair<Color, String>(Color.FromArgb(255, 220, 220), "Timeframe 3"),
                new KeyValuePair<Color, String>(Color.FromArgb(200, 200, 200), "Timeframe 4"),
                new KeyValuePair<Color, String>(Color.FromArgb(186, 212, 233), "Timeframe 5")
            };
        // The picker starts from the current schedule, and its changes come back through
        // TimeRestrictPiker_ValueChanged.
        popUp.ChildControl.Value2 = TimeTable.WeekDaysTimeTableShortString;
        // Row 6 is the default timeframe, which has no pen, so it gets -1; row 3, for example,
        // gets pen 2, the pink entry.
        if (e.RowIndex == 6) popUp.ChildControl.ActivePen = -1;
        else popUp.ChildControl.ActivePen = e.RowIndex - 1;
        popUp.ChildControl.ValueChanged += TimeRestrictPiker_ValueChanged;
    }

    /// <summary>
    /// Writes the picker's schedule back into TimeTable and refreshes both layouts' subtitles.
    /// </summary>
    void TimeRestrictPiker_ValueChanged(Object sender, EventArgs e) {
        TimeTable.WeekDaysTimeTableShortString = (sender as TimeRestrictPiker).Value2;
        UpdateTimeframeSubtitles();
    }

    // Offset entered: pick the matching time zone name in the second field.
    void ComboEdit1_ValueChanged(object sender, EventArgs e) {
        // When ComboEdit2 started the change, the name lookup is skipped so the name the user
        // picked is not replaced by another name with the same offset.
        if (!UpdatingOffset) {
            if (ComboEdit1.Value == null) {
                UpdatingSynonym = true;
                try { ComboEdit2.Value = null; }
                finally { UpdatingSynonym = false; }
            } else {
                int offset = (int)ComboEdit1.Value;
                // Collects every zone whose enum value equals the offset, sorted by name. For
                // zero, only the name equal to the zero label is accepted; otherwise the first
                // name alphabetically is used. With no match, the default pair has a null Key and
                // ComboEdit2 is cleared.
                var allMatches = SourceDictionaryHandler.SourceDictionary
                    .Where(t2 => (int)((KeyValuePair<string, GmtSynonyms>)t2.Value).Value == offset)
                    .OrderBy(t2 => t2.Key);
                KeyValuePair<string, object> TimeZone = offset == 0
                    ? allMatches.Where(t2 => t2.Key == ResourceStrings.ResolveString(-1196778909)).FirstOrDefault()
                    : allMatches.FirstOrDefault();
                // The flag stops ComboEdit2_ValueChanged from echoing this assignment back, and
                // finally resets it even if the assignment throws.
                UpdatingSynonym = true;
                try { ComboEdit2.Value = TimeZone.Key == null ? null : TimeZone.Value; }
                finally { UpdatingSynonym = false; }
            }
        }

        // This part runs on every offset change, including ones written by ComboEdit2. With
        // daylight checked, going from 2 to 6 moves the time table by 4 and stores 6. Unchecked,
        // it only records the offset, which becomes the baseline for later shifts; with no value,
        // the baseline stays as it was.
        object dynValue;
        if (DayLightCheckBox.Checked) {
            if (!ComboEdit1.TryGetValue(out dynValue))
                return;
            this.TimeTable.MoveTimeZone((int)dynValue - __HoursInt);
            UpdateTimeframeSubtitles();
            __HoursInt = (int)dynValue;
        } else {
            if (!ComboEdit1.TryGetValue(out dynValue))
                return;
            __HoursInt = (int)dynValue;
        }
    }

    /// <summary>
    /// Clearing the name clears the offset without setting UpdatingOffset, so the offset handler
    /// runs and clears the name again under its own guard. A chosen name writes its enum value as
    /// the offset; the guard makes the offset handler skip the name lookup but still apply any
    /// daylight shift.
    /// </summary>
    void ComboEdit2_ValueChanged(object sender, EventArgs e) {
        if (UpdatingSynonym)
            return;
        if (ComboEdit2.Value == null) {
            ComboEdit1.Value = null;
            return;
        }
        // Values in ComboEdit2 are the name/value pairs built in OnLoad.
        GmtSynonyms gmt = ((KeyValuePair<string, GmtSynonyms>)ComboEdit2.Value).Value;
        UpdatingOffset = true;
        try { ComboEdit1.Value = (int)gmt; }
        finally { UpdatingOffset = false; }
    }
}
