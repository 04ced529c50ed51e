namespace Bramelor.UI.Grid
{
    /// <summary>
    /// Behavior, when object-editor is spawned outside,- edit action is pushed to form.
    /// </summary>
    internal class RowEditStrategyInForm : RowEditStrategy
    {

        protected override void CustomInitialize(BramelorGrid grid)
        {
            // Passes this.Grid rather than the grid argument, so this.Grid must already be set
            // when it is called.
            base.CustomInitialize(this.Grid);
            this.Grid.EditColumn.EditInForm = true;
        }

        protected override void Edit(int rowIndex)
        {
            // No inline editor is used. The row index is handed to listeners through OnRowEdit.
            this.Grid.OnRowEdit(new EditRowArgs(rowIndex));
        }
    }
}
