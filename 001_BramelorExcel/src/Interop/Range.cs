using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Bramelor.Excel.Interop
{
    /// <summary>
    /// Cell range; most setters take object because COM stores variants and multi-cell ranges may
    /// hold mixed values.
    /// </summary>
    [ComImport]
    [ComVisible(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("00020846-0000-0000-C000-000000000046")]
    public interface Range
    {
        object AddIndent { get; set; }

        /// <summary>
        /// DispId 0 is the default member, so this indexer resolves cells relative to the range.
        /// </summary>
        [DispId(0)]
        Range this[int RowIndex, int ColumnIndex] { get; }

        /// <summary>
        /// DispId 236 returns the range address as text in the chosen reference style.
        /// </summary>
        [DispId(236)]
        string this[
            object RowAbsolute,
            object ColumnAbsolute,
            XlReferenceStyle ReferenceStyle,
            object External,
            object RelativeTo] { get; }

        bool AllowEdit { get; }

        Application Application { get; }

        Areas Areas { get; }

        Borders Borders { get; }

        Range Cells { get; }

        int Column { get; }

        Range Columns { get; }

        object ColumnWidth { get; set; }

        Comment Comment { get; }

        int Count { get; }

        XlCreator Creator { get; }

        Range CurrentArray { get; }

        Range CurrentRegion { get; }

        Range Dependents { get; }

        Range DirectDependents { get; }

        Range DirectPrecedents { get; }

        /// <summary>
        /// DispId 500 finds the edge cell in the given direction from this range.
        /// </summary>
        [DispId(500)]
        Range this[XlDirection Direction] { get; }

        Range EntireColumn { get; }

        Range EntireRow { get; }

        Errors Errors { get; }

        Font Font { get; }

        FormatConditions FormatConditions { get; }

        /// <summary>
        /// Reading this on a multi-cell range gives an array of values rather than one string.
        /// </summary>
        object Formula { get; set; }

        object FormulaArray { get; set; }

        object FormulaHidden { get; set; }

        XlFormulaLabel FormulaLabel { get; set; }

        object FormulaLocal { get; set; }

        object FormulaR1C1 { get; set; }

        object FormulaR1C1Local { get; set; }

        object HasArray { get; }

        object HasFormula { get; }

        object Height { get; }

        object Hidden { get; set; }

        object HorizontalAlignment { get; set; }

        Hyperlinks Hyperlinks { get; }

        string ID { get; set; }

        object IndentLevel { get; set; }

        Interior Interior { get; }

        object Left { get; }

        int ListHeaderRows { get; }

        ListObject ListObject { get; }

        XlLocationInTable LocationInTable { get; }

        object Locked { get; set; }

        Range MergeArea { get; }

        object MergeCells { get; set; }

        object Name { get; set; }

        Range Next { get; }

        object NumberFormat { get; set; }

        object NumberFormatLocal { get; set; }

        [DispId(235)]
        void Select();

        object Orientation { get; set; }

        object OutlineLevel { get; set; }

        int PageBreak { get; set; }

        object Parent { get; }

        Phonetic Phonetic { get; }

        Phonetics Phonetics { get; }

        PivotCell PivotCell { get; }

        PivotField PivotField { get; }

        PivotItem PivotItem { get; }

        PivotTable PivotTable { get; }

        Range Precedents { get; }

        object PrefixCharacter { get; }

        Range Previous { get; }

        QueryTable QueryTable { get; }

        int ReadingOrder { get; set; }

        int Row { get; }

        object RowHeight { get; set; }

        Range Rows { get; }

        object ShowDetail { get; set; }

        object ShrinkToFit { get; set; }

        /// <summary>
        /// The cells of the given kind within the range, such as the visible ones, as a range of
        /// one or more areas; throws when there are none.
        /// </summary>
        [DispId(410)]
        Range SpecialCells(
            XlCellType Type);

        SmartTags SmartTags { get; }

        SoundNote SoundNote { get; }

        object Style { get; set; }

        object Summary { get; }

        object Text { get; }

        object Top { get; }

        object UseStandardHeight { get; set; }

        object UseStandardWidth { get; set; }

        Validation Validation { get; }

        /// <summary>
        /// DispId 6 is the value with a data-type argument, which is how it differs from Value and
        /// Value2.
        /// </summary>
        [DispId(6)]
        object this[
            object RangeValueDataType] { get; set; }

        object Value { get; set; }

        /// <summary>
        /// Unlike Value, this leaves out currency and date conversion of cell values.
        /// </summary>
        object Value2 { get; set; }

        object VerticalAlignment { get; set; }

        object Width { get; }

        Worksheet Worksheet { get; }

        object WrapText { get; set; }

        XPath XPath { get; }

        /// <summary>
        /// Only one sort key and order are declared for DispId 880.
        /// </summary>
        [DispId(880)]
        object Sort(
            Range Key1,
            XlSortOrder Order1);

        /// <summary>
        /// Shift chooses which way the neighbouring cells move to fill the gap.
        /// </summary>
        void Delete(
            XlDirection Shift);

        void ClearContents();

        object Activate();

        object Show();

        void Copy();
    }
}
