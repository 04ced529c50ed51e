/*
 * A popup panel, hosted in a ToolStripDropDown, that stacks one value editor per column between a
 * title header and an Apply/Close button row. AddColumnFilter picks an editor from the cell and
 * value type and fills it from the column's cells. Apply has every editor write its value back to
 * its cells, then closes the drop-down. When the control is created it hooks native windows on the
 * form that was active and on the hosting drop-down. The control's size follows the auto-sized
 * flow panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Bramelor.UI;
using ExpandPanel = Bramelor.UI.ExpandPanel;

public sealed class ColumnGroupPanel : UserControl
{
    private FlowLayoutPanel flpContent;
    private TableLayoutPanel tlpValues;
    private CLabel lblValue;
    private CButton btnOption;
    private Panel pnlButtons;
    private CButton btnApply;
    private CLinkLabel lnkClose;
    private Panel pnlHeader;
    private Label lblTitle;
    private CSeparator sepHeader;
    private IContainer components = null;
    /// <summary>
    /// Both set once in AttachToActiveForm; the native window keeps the active form's handle
    /// assigned.
    /// </summary>
    private Form activeForm = null;
    private ExpandPanel.ActiveFormNativeWindow activeFormWindow = null;

    public ColumnGroupPanel()
    {
        // Folds background erasing into WM_PAINT, so OnPaint's bitmap is the only thing drawn.
        this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.flpContent = new FlowLayoutPanel();
        this.pnlHeader = new Panel();
        this.pnlButtons = new Panel();
        this.lnkClose = new CLinkLabel();
        this.btnApply = new CButton();
        this.btnOption = new CButton();
        this.tlpValues = new TableLayoutPanel();
        this.lblValue = new CLabel();
        this.lblTitle = new Label();
        this.sepHeader = new CSeparator();
        this.flpContent.SuspendLayout();
        this.pnlHeader.SuspendLayout();
        this.pnlButtons.SuspendLayout();
        this.SuspendLayout();
        // 
        // flpContent
        // 
        this.flpContent.AutoSize = true;
        this.flpContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.flpContent.Controls.Add(this.pnlHeader);
        this.flpContent.Controls.Add(this.pnlButtons);
        this.flpContent.FlowDirection = FlowDirection.TopDown;
        this.flpContent.Location = new Point(3, 3);
        this.flpContent.Name = ResourceStrings.ResolveString(-1196771208);
        this.flpContent.Size = new Size(259, 77);
        this.flpContent.TabIndex = 4;
        this.flpContent.SizeChanged += (sender, e) => { this.Size = flpContent.Size; };
        // 
        // pnlHeader
        // 
        this.pnlHeader.Controls.Add(this.sepHeader);
        this.pnlHeader.Controls.Add(this.lblTitle);
        this.pnlHeader.Location = new Point(3, 3);
        this.pnlHeader.Name = ResourceStrings.ResolveString(-1196774442);
        this.pnlHeader.Size = new Size(253, 24);
        this.pnlHeader.TabIndex = 2;
        // 
        // pnlButtons
        // 
        this.pnlButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.pnlButtons.Controls.Add(this.lnkClose);
        this.pnlButtons.Controls.Add(this.btnApply);
        this.pnlButtons.Location = new Point(3, 33);
        this.pnlButtons.Name = ResourceStrings.ResolveString(-1196774415);
        this.pnlButtons.Size = new Size(253, 41);
        this.pnlButtons.TabIndex = 5;
        // 
        // lnkClose
        // 
        this.lnkClose.AutoSize = true;
        this.lnkClose.ImageAlign = ContentAlignment.TopLeft;
        this.lnkClose.Location = new Point(100, 9);
        this.lnkClose.Name = ResourceStrings.ResolveString(-1196774072);
        this.lnkClose.Size = new Size(58, 17);
        this.lnkClose.TabIndex = 1;
        this.lnkClose.TabStop = true;
        this.lnkClose.Text = ResourceStrings.ResolveString(-1196773958);
        this.lnkClose.LinkClicked += (sender, e) => ClosePopup();
        // 
        // btnApply
        // 
        this.btnApply.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        this.btnApply.ForeColor = Color.FromArgb(70, 70, 70);
        this.btnApply.Location = new Point(164, 4);
        this.btnApply.Name = ResourceStrings.ResolveString(-1196771247);
        this.btnApply.Size = new Size(75, 25);
        this.btnApply.TabIndex = 0;
        this.btnApply.Text = ResourceStrings.ResolveString(-1196776452);
        this.btnApply.UseVisualStyleBackColor = true;
        this.btnApply.Click += new EventHandler(this.btnApply_Click);
        // 
        // btnOption
        // 
        this.btnOption.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        this.btnOption.ForeColor = Color.FromArgb(70, 70, 70);
        this.btnOption.Location = new Point(3, 3);
        this.btnOption.Name = ResourceStrings.ResolveString(-1196773975);
        this.btnOption.Size = new Size(75, 25);
        this.btnOption.TabIndex = 1;
        this.btnOption.Text = ResourceStrings.ResolveString(-1196773975);
        this.btnOption.UseVisualStyleBackColor = true;
        // 
        // tlpValues
        // 
        this.tlpValues.Location = new Point(0, 0);
        this.tlpValues.Name = ResourceStrings.ResolveString(-1196773569);
        this.tlpValues.Size = new Size(200, 100);
        this.tlpValues.TabIndex = 0;
        // 
        // lblValue
        // 
        this.lblValue.AutoSize = true;
        this.lblValue.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        this.lblValue.ForeColor = Color.FromArgb(70, 70, 70);
        this.lblValue.Location = new Point(164, 0);
        this.lblValue.Name = ResourceStrings.ResolveString(-1196774790);
        this.lblValue.Size = new Size(51, 15);
        this.lblValue.TabIndex = 2;
        this.lblValue.Text = ResourceStrings.ResolveString(-1196774790);
        // 
        // lblTitle
        // 
        this.lblTitle.AutoSize = true;
        this.lblTitle.Font = new Font(ResourceStrings.ResolveString(-1196771261), 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
        this.lblTitle.ForeColor = Color.FromArgb(70, 70, 70);
        this.lblTitle.Location = new Point(7, -1);
        this.lblTitle.Name = ResourceStrings.ResolveString(-1196771164);
        this.lblTitle.Size = new Size(136, 18);
        this.lblTitle.TabIndex = 0;
        this.lblTitle.Text = ResourceStrings.ResolveString(-1196771157);
        // 
        // sepHeader
        // 
        this.sepHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.sepHeader.Location = new Point(0, 19);
        this.sepHeader.Name = ResourceStrings.ResolveString(-1196774748);
        this.sepHeader.Size = new Size(253, 3);
        this.sepHeader.TabIndex = 1;
        this.sepHeader.Text = ResourceStrings.ResolveString(-1196774748);
        // 
        // ColumnGroupPanel
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.FromArgb(237, 237, 237);
        this.Controls.Add(this.flpContent);
        this.Name = ResourceStrings.ResolveString(-1196771200);
        this.Size = new Size(264, 81);
        this.flpContent.ResumeLayout(false);
        this.pnlHeader.ResumeLayout(false);
        this.pnlHeader.PerformLayout();
        this.pnlButtons.ResumeLayout(false);
        this.pnlButtons.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Bitmap background = ImageResources.vu();
        // The stretched copy is rebuilt and disposed on every paint, and only the clip rectangle
        // is copied onto the screen.
        using (Image resized = background.Resize(this.Size, 8, 8, 8, 8))
            e.Graphics.DrawImage(resized, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
    }

    public void AddColumnFilter(string title, List<DataGridViewCell> cells, Type valueType)
    {
        ValueEditorBase editor = null;

        // Checked first, so a time-frame column gets its editor whatever valueType says; with no
        // cells, FirstOrDefault is null and the test fails.
        if (cells.FirstOrDefault() is DataGridViewTimeFrameCell)
            editor = new TimeFrameEditor();
        else if (valueType.Equals(typeof(int)) || valueType.Equals(typeof(float)) || valueType.Equals(typeof(double)) || valueType.Equals(typeof(decimal)))
        {
            NumericCellEditor numericEditor = new NumericCellEditor();
            // Only int switches integer mode on; float, double and decimal share the non-integer
            // mode.
            numericEditor.SetIntegerMode(valueType.Equals(typeof(int)));
            editor = numericEditor;
        }
        else if (valueType == typeof(DateTime))
            editor = new ReadOnlyTextBoxEditor();
        else
            editor = new ValueEditorBase();

        editor.SetTitle(title);
        editor.SetCells(cells);

        // One group per distinct cell value, e.g. values 5, 5, 5 give one group and show "5",
        // while 5, 7 give two groups and show the hint.
        IEnumerable<Duo<object, IGrouping<object, DataGridViewCell>>> groups = cells
            .GroupBy(cell => cell.Value)
            .Select(group => new Duo<object, IGrouping<object, DataGridViewCell>>(group.Key, group));

        // An empty cell list yields zero groups and falls to the hint branch.
        if (groups.ToList().Count == 1)
        {
            editor.SetEditorText(Convert.ToString(groups.FirstOrDefault().GetFirst()));
            if (cells.FirstOrDefault() is DataGridViewTimeFrameCell)
                editor.SetEditorValue(groups.FirstOrDefault().GetFirst());
        }
        else
            editor.SetHintVisible(true);

        flpContent.SuspendLayout();
        flpContent.Controls.Add(editor);
        // After Add the editor is last; moving it to Count-2 puts it just above pnlButtons, e.g.
        // header, buttons, editor becomes header, editor, buttons, so editors keep their add
        // order.
        flpContent.Controls.SetChildIndex(editor, flpContent.Controls.Count - 2);
        flpContent.ResumeLayout();
    }

    /// <summary>
    /// Closes the same drop-down that AttachToActiveForm hooks.
    /// </summary>
    private void ClosePopup()
    {
        (this.Parent as ToolStripDropDown).Close();
    }

    private void btnApply_Click(object sender, EventArgs e)
    {
        // Only ValueEditorBase children are refreshed; the header and button panels are skipped.
        foreach (Control control in flpContent.Controls)
        {
            ValueEditorBase editor = control as ValueEditorBase;
            if (editor != null)
                editor.RefreshCellValues();
        }

        ClosePopup();
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        AttachToActiveForm();
    }

    private void AttachToActiveForm()
    {
        // Whatever form is active at creation time is captured.
        activeForm = Form.ActiveForm;
        activeFormWindow = new ExpandPanel.ActiveFormNativeWindow(this.Parent as ToolStripDropDown);
        activeFormWindow.AssignHandle(activeForm.Handle);
        new ExpandPanel.ToolStripDropDownNativeWindow(this.Parent as ToolStripDropDown).AssignHandle();
    }
}
