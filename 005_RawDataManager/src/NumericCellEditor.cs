/*
 * Writes the editor's numeric value into each cell from GetCells, unless the editor flags an error
 * or a hint is showing; a null value is first parsed from the text, falling back to zero.
 */
using System;
using System.Windows.Forms;
using Bramelor.UI.Editors;

public sealed class NumericCellEditor : ValueEditorBase {
    private bool integerMode;
    public NumericCellEditor() {
        InitializeComponent();
        ValueEditor.GetTextBox().KeyDown += new System.Windows.Forms.KeyEventHandler(EditorKeyDown);
    }

    public bool IsIntegerMode() {
        return this.integerMode;
    }

    public void SetIntegerMode(bool c) {
        this.integerMode = c;
    }

    private void InitializeComponent() {
        this.SuspendLayout();
        this.ValueEditor.BehaviorStyle = ComboEditBehaviorStyle.DarkStyle;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.Name = "txtSpan";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public override void RefreshCellValues() {
        if (!ValueEditor.ErrorField) {
            foreach (System.Windows.Forms.DataGridViewCell cell in GetCells()) {
                if (!IsHintVisible()) {
                    if (ValueEditor.Value == null) {
						try
						{
							// Commas are stripped before parsing, so "1,234" becomes 1234; any
							// parse failure stores 0 instead.
							ValueEditor.Value = double.Parse(ValueEditor.Text.Replace(",", ""));
						}
						catch
						{
							ValueEditor.Value = (double)0;
						}
                    }
                    if (IsIntegerMode()) {
                        // The cast truncates toward zero: 2.9 stores 2, -2.9 stores -2.
                        cell.Value = (int)(double)ValueEditor.Value;
                    } else {
                        cell.Value = ValueEditor.Value;
                    }
                }
            }
        }
    }
}
