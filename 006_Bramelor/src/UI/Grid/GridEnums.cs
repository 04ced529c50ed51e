namespace Bramelor.UI.Grid
{
    public enum ChangedActions
    {
        Deleted = 0,
        Added = 1,
        ValueChanged = 2,
        Moved = 3,
        ItemChanged = 4
    }

    public enum DepthType
    {
        OneStepPerK = 0,
        FullK = 1,
        Custom = 2
    }

    public enum GridMode
    {
        ReadOnly = 0,
        FullRowEdit = 1,
        CellEdit = 2,
        FullRowEditInForm = 3,

        // The other names the callers use for a grid whose rows are only looked at.
        Detail = ReadOnly,
        Standard = ReadOnly,
        Normal = ReadOnly,
        ListView = ReadOnly,
        CrudSelectable = ReadOnly,

        // A grid whose cells are edited in place.
        Edit = CellEdit,
        Overall = CellEdit,
        EditFilter = CellEdit
    }

    /// <summary>
    /// UnImportant is -1 so that Normal stays 0, which is the enum default.
    /// </summary>
    public enum Importance
    {
        UnImportant = -1,
        Normal = 0,
        Important = 1,
        Significant = 2,
        Highlighted = 3,
        Regular = Normal,

        // A row that can't be used is shown as an unimportant one.
        Blocked = UnImportant,
        Low = UnImportant,
        Critical = UnImportant
    }

    /// <summary>
    /// One means a single row changed; otherwise the change is Undefined.
    /// </summary>
    public enum SelectedRowsChangedType
    {
        One = 0,
        Undefined = 1
    }
}
