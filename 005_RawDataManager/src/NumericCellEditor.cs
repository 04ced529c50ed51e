using System;
using System.Windows.Forms;
using Bramelor.UI.Editors;

public sealed class NumericCellEditor : ValueEditorBase {
    private bool integerMode;
    public NumericCellEditor() {
        InitializeComponent();
        zk.GetTextBox().KeyDown += new System.Windows.Forms.KeyEventHandler(zn);
    }

    public bool IsIntegerMode() {
        return this.integerMode;
    }

    public void SetIntegerMode(bool c) {
        this.integerMode = c;
    }

    private void InitializeComponent() {
        this.SuspendLayout();
        this.zk.BehaviorStyle = ComboEditBehaviorStyle.DarkStyle;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.Name = "txtSpan";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public override void ApplyValueToSelection() {
        // Nothing is written to any cell while the editor reports an error.
        if (!zk.ErrorField) {
            foreach (System.Windows.Forms.DataGridViewCell cell in zu()) {
                if (!zo()) {
                    if (zk.Value == null) {
						try
						{
							// A null Value is filled by parsing the text with commas stripped, so
							// "1,250.5" becomes 1250.5; any parse failure stores 0 instead.
							zk.Value = double.Parse(zk.Text.Replace(",", ""));
						}
						catch
						{
							zk.Value = (double)0;
						}
                    }
                    if (IsIntegerMode()) {
                        // The cast truncates toward zero, so 3.9 is stored as 3 and -3.9 as -3.
                        cell.Value = (int)(double)zk.Value;
                    } else {
                        cell.Value = zk.Value;
                    }
                }
            }
        }
    }
}
