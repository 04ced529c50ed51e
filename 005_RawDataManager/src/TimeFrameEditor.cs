using System.Windows.Forms;
using Bramelor.Interconnect;

/// <summary>
/// The column group panel's editor for the cells of a time-frame column: the week schedule picker
/// the rate grids use, whose schedule is written into every listed cell.
/// </summary>
public sealed class TimeFrameEditor : ValueEditorBase
{
    public TimeFrameEditor()
    {
        this.ValueEditor.Behavior = new TimeScheduleBehavior();
    }

    public override void RefreshCellValues()
    {
        // While the hint shows, the cells keep their own differing schedules.
        foreach (DataGridViewCell cell in this.GetCells())
            if (!this.IsHintVisible())
                cell.Value = this.GetEditorValue();
    }
}
