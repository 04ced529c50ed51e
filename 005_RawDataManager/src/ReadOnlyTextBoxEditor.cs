/*
 * A value editor whose text box is read-only but still routes key presses to EditorKeyDown, and
 * whose refresh writes the editor text into every cell it edits.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.UI.Editors;

#region class ReadOnlyTextBoxEditor

public sealed class ReadOnlyTextBoxEditor : ValueEditorBase
{
    #region constructors

    public ReadOnlyTextBoxEditor()
    {
        this.InitializeComponent();
        
        this.ValueEditor.GetTextBox().ReadOnly = true;
        this.ValueEditor.GetTextBox().KeyDown += EditorKeyDown;
    }

    #endregion

    #region methods
    
    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.ValueEditor.BehaviorStyle = ComboEditBehaviorStyle.List;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.Name = "ColumnSelectionUserControl";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public override void RefreshCellValues()
    {
        // Cells are left untouched while the hint is showing, so hint text is never written into
        // the grid.
        foreach (DataGridViewCell cell in this.GetCells())
            if (!this.IsHintVisible())
                cell.Value = this.GetEditorText();
    }

    #endregion
}

#endregion
