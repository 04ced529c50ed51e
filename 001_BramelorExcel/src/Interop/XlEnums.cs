namespace Bramelor.Excel.Interop
{
    /// <summary>
    /// Values are Excel's own constants, so they must not be renumbered.
    /// </summary>
    public enum XlDirection
    {
        xlDown = -4121,
        xlToLeft = -4159,
        xlToRight = -4161,
        xlUp = -4162
    }

    public enum XlReferenceStyle
    {
        xlA1 = 1,
        xlR1C1 = -4150
    }

    public enum XlWindowState
    {
        xlMaximized = -4137,
        xlMinimized = -4140,
        xlNormal = -4143
    }

    public enum XlMousePointer
    {
        xlDefault = -4143,
        xlIBeam = 3,
        xlNorthwestArrow = 1,
        xlWait = 2
    }

    public enum XlSheetVisibility
    {
        xlSheetHidden = 0,
        xlSheetVeryHidden = 2,
        xlSheetVisible = -1
    }

    /// <summary>
    /// Only the visible cells are asked for (Range.SpecialCells).
    /// </summary>
    public enum XlCellType
    {
        xlCellTypeVisible = 12
    }

    // The enums below only appear in signatures nobody calls.

    public enum XlCreator
    {
    }

    public enum XlSortOrder
    {
    }

    public enum XlLocationInTable
    {
    }

    public enum XlFormulaLabel
    {
    }

    public enum XlFillWith
    {
    }

    public enum XlXmlImportResult
    {
    }

    public enum XlXmlExportResult
    {
    }
}
