/*
 * Builds one row placed under an ImportMappingDialog: a check box, colour swatch, value label,
 * title label and combo editor, laid out left to right. Clicks on either label or on the swatch
 * notify handlers registered through AddChanged. Focus or hover on the check box, combo and title
 * puts a hint on the dialog. Click and paint handlers are attached in OnLoad, and only when an
 * instrument is found.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Bramelor.UI;
using Bramelor.UI.Editors;

public sealed class WindowSelectorPanel : UserControl
{
    private EventHandler changed;

    private CLabel titleLabel;

    private CLabel valueLabel;

    private Panel colorPanel;

    private CCheckBox checkBox;

    private ComboEdit comboEdit;

    /// <summary>
    /// Painted into the swatch on each Paint; setting it does not repaint, so a new colour shows
    /// only when the swatch next redraws.
    /// </summary>
    private Color selectionColor;

    private IContainer components = null;

    public WindowSelectorPanel()
    {
        InitializeComponent();
    }

    private void ShowHint(string text)
    {
        // Requires the panel to sit exactly eight parent levels below an ImportMappingDialog;
        // otherwise the cast yields null and the next call throws.
        ImportMappingDialog dialog = Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent as ImportMappingDialog;
        dialog.SetHintLabel(text);
    }

    private void OnControlHint(object sender, EventArgs e)
    {
        Control control = sender as Control;
        string name = control.Name;
        // These names match the ones assigned in InitializeComponent, so the check box, combo
        // editor and title label each get their own hint, and other controls get none.
        if (name != null)
        {
            if (name == ResourceStrings.ResolveString(-1196774821))
            {
                ShowHint(ImageResources.xv());
            }
            else if (name == ResourceStrings.ResolveString(-1196775115))
            {
                ShowHint(ImageResources.xx());
            }
            else if (name == ResourceStrings.ResolveString(-1196774909))
            {
                ShowHint(ImageResources.xu());
            }
        }
    }

    public CCheckBox GetCheckBox()
    {
        return checkBox;
    }

    public Color GetSelectionColor()
    {
        return selectionColor;
    }

    public void SetSelectionColor(Color color)
    {
        selectionColor = color;
    }

    public string GetValueText()
    {
        return valueLabel.Text;
    }

    public void SetValueText(string text)
    {
        valueLabel.Text = text;
    }

    public string GetTitleText()
    {
        return titleLabel.Text;
    }

    public void SetTitleText(string text)
    {
        titleLabel.Text = text;
    }

    public ComboEdit GetComboEdit()
    {
        return comboEdit;
    }

    public bool IsComboHidden()
    {
        return !GetComboEdit().Visible;
    }

    /// <summary>
    /// Passing true hides the combo editor and false shows it; either way the check box is hidden.
    /// </summary>
    public void SetComboVisible(bool hidden)
    {
        GetComboEdit().Visible = !hidden;
        checkBox.Visible = false;
    }

    protected override void OnLoad(EventArgs c)
    {
        base.OnLoad(c);
        // Without an instrument no handlers are attached, so clicks raise nothing and the swatch
        // keeps default painting.
        if (ControlExtension.FindInstrument(this) == null)
        {
            return;
        }
        valueLabel.Click += OnValueLabelClick;
        titleLabel.Click += delegate (object sender, EventArgs args)
        {
            RaiseChanged();
        };
        colorPanel.Click += OnColorPanelClick;
        // Fills a 16 by 16 square at (3,3) with the selection colour and draws an inset border
        // around it.
        colorPanel.Paint += delegate (object sender, PaintEventArgs args)
        {
            bool flag = false;
            Color color = Color.FromArgb(132, 132, 132);
            int width = 2;
            using (Pen pen = new Pen(color, width))
            {
                Rectangle rectangle = new Rectangle(3, 3, 16, 16);
                using (Brush brush = new SolidBrush(GetSelectionColor()))
                {
                    args.Graphics.FillRectangle(brush, rectangle);
                }
                if (flag)
                {
                    args.Graphics.DrawRectangle(pen, rectangle);
                }
                else
                {
                    args.Graphics.DrawBorderInset(rectangle);
                }
            }
        };
        string name = ControlExtension.FindInstrument(this).SelectedWindow.InitParams[0] as string;
        DataTable dataTable = DataImporter.GetInstance().GetContainer().Tables[name];
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddChanged(EventHandler handler)
    {
        changed = (EventHandler)Delegate.Combine(changed, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveChanged(EventHandler handler)
    {
        changed = (EventHandler)Delegate.Remove(changed, handler);
    }

    private void RaiseChanged()
    {
        // Does nothing when no handler is registered; the sender passed is this panel.
        if (changed != null)
        {
            changed(this, EventArgs.Empty);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Places the five controls in a 422 by 21 row: check box at x 0, swatch at 29, value label at
    /// 58, title at 147 and combo at 291.
    /// </summary>
    private void InitializeComponent()
    {
        titleLabel = new CLabel();
        valueLabel = new CLabel();
        colorPanel = new Panel();
        checkBox = new CCheckBox();
        comboEdit = new ComboEdit();
        SuspendLayout();
        titleLabel.AutoEllipsis = true;
        titleLabel.Cursor = Cursors.Hand;
        titleLabel.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9f, FontStyle.Regular, GraphicsUnit.Point, 204);
        titleLabel.ForeColor = Color.FromArgb(70, 70, 70);
        titleLabel.Location = new Point(147, 0);
        titleLabel.Name = ResourceStrings.ResolveString(-1196774909);
        titleLabel.Padding = new Padding(0, 4, 0, 0);
        titleLabel.Size = new Size(138, 21);
        titleLabel.TabIndex = 7;
        titleLabel.Text = ResourceStrings.ResolveString(-1196777984);
        titleLabel.MouseHover += OnControlHint;
        valueLabel.Cursor = Cursors.Hand;
        valueLabel.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9f, FontStyle.Regular, GraphicsUnit.Point, 204);
        valueLabel.ForeColor = Color.FromArgb(70, 70, 70);
        valueLabel.Location = new Point(58, 0);
        valueLabel.Name = ResourceStrings.ResolveString(-1196774790);
        valueLabel.Size = new Size(83, 21);
        valueLabel.TabIndex = 6;
        valueLabel.Text = ResourceStrings.ResolveString(-1196779226);
        valueLabel.TextAlign = ContentAlignment.MiddleLeft;
        colorPanel.Cursor = Cursors.Hand;
        colorPanel.Location = new Point(29, 0);
        colorPanel.Name = ResourceStrings.ResolveString(-1196774415);
        colorPanel.Size = new Size(23, 21);
        colorPanel.TabIndex = 5;
        checkBox.Font = new Font(ResourceStrings.ResolveString(-1196774459), 9f, FontStyle.Regular, GraphicsUnit.Point, 204);
        checkBox.ForeColor = Color.FromArgb(70, 70, 70);
        checkBox.Location = new Point(0, 0);
        checkBox.Name = ResourceStrings.ResolveString(-1196774821);
        checkBox.Size = new Size(23, 21);
        checkBox.TabIndex = 4;
        checkBox.UseVisualStyleBackColor = true;
        checkBox.Enter += OnControlHint;
        comboEdit.BackColor = SystemColors.Window;
        comboEdit.Location = new Point(291, 0);
        comboEdit.Name = ResourceStrings.ResolveString(-1196775115);
        comboEdit.Size = new Size(129, 21);
        comboEdit.TabIndex = 8;
        comboEdit.Enter += OnControlHint;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        Controls.Add(comboEdit);
        Controls.Add(titleLabel);
        Controls.Add(valueLabel);
        Controls.Add(colorPanel);
        Controls.Add(checkBox);
        Name = ResourceStrings.ResolveString(-1196779969);
        Size = new Size(422, 21);
        ResumeLayout(false);
    }

    private void OnValueLabelClick(object sender, EventArgs e)
    {
        RaiseChanged();
    }

    private void OnColorPanelClick(object sender, EventArgs e)
    {
        RaiseChanged();
    }
}
