// Stand-in for Microsoft Excel: a range of cells on a sheet, of one area or several. Offset,
// Resize and AddressLocal are parameterized properties that ExcelExtensions reads late-bound by
// name; C# gives a class one indexer name, so each sits on its own class in the chain below.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Bramelor.Excel.Interop
{
	internal abstract class AddressLocalRange
	{
		/// <summary>
		/// AddressLocal(RowAbsolute, ColumnAbsolute, ReferenceStyle, External), e.g. "$B$3:$C$4".
		/// </summary>
		[IndexerName("AddressLocal")]
		public string this[object RowAbsolute, object ColumnAbsolute, XlReferenceStyle ReferenceStyle, object External]
		{
			get { return Address(Convert.ToBoolean(RowAbsolute), Convert.ToBoolean(ColumnAbsolute), Convert.ToBoolean(External)); }
		}

		internal abstract string Address(bool rowAbsolute, bool columnAbsolute, bool external);
	}

	internal abstract class ResizeRange : AddressLocalRange
	{
		/// <summary>
		/// Resize(RowSize, ColumnSize): the same top-left cell with that many rows and columns.
		/// </summary>
		[IndexerName("Resize")]
		public Range this[int RowSize, int ColumnSize]
		{
			get { CellRange r = (CellRange)this; return new CellRange(r.Sheet, r.Top, r.Left, RowSize, ColumnSize); }
		}
	}

	internal sealed class CellRange : ResizeRange, Range
	{
		internal const int CellsKind = 0, RowsKind = 1, ColumnsKind = 2;

		internal readonly WorksheetClass Sheet;
		internal readonly int Top, Left, RowCount, ColumnCount;
		private readonly int _kind;
		private readonly CellRange[] _areas;

		internal CellRange(WorksheetClass sheet, int top, int left, int rowCount, int columnCount, int kind = CellsKind)
		{
			if (top < 1 || left < 1 || rowCount < 1 || columnCount < 1 || top + rowCount - 1 > WorksheetClass.MaxRows || left + columnCount - 1 > WorksheetClass.MaxColumns)
				throw new COMException("Application-defined or object-defined error", unchecked((int)0x800A03EC));
			Sheet = sheet;
			Top = top;
			Left = left;
			RowCount = rowCount;
			ColumnCount = columnCount;
			_kind = kind;
		}

		/// <summary>
		/// A range of several areas; its position and size are those of the first.
		/// </summary>
		internal CellRange(CellRange[] areas)
			: this(areas[0].Sheet, areas[0].Top, areas[0].Left, areas[0].RowCount, areas[0].ColumnCount)
		{
			_areas = areas;
		}

		private IEnumerable<CellRange> AreaList { get { return _areas ?? new[] { this }; } }

		/// <summary>
		/// Offset(RowOffset, ColumnOffset): the same size, moved.
		/// </summary>
		[IndexerName("Offset")]
		public new Range this[int RowOffset, int ColumnOffset]
		{
			get { return new CellRange(Sheet, Top + RowOffset, Left + ColumnOffset, RowCount, ColumnCount); }
		}

		internal override string Address(bool rowAbsolute, bool columnAbsolute, bool external)
		{
			string r = rowAbsolute ? "$" : "", c = columnAbsolute ? "$" : "";
			string address = string.Join(",", AreaList.Select(a =>
			{
				string first = c + WorksheetClass.ColumnLetters(a.Left) + r + a.Top;
				return a.RowCount == 1 && a.ColumnCount == 1 ? first : first + ":" + c + WorksheetClass.ColumnLetters(a.Left + a.ColumnCount - 1) + r + (a.Top + a.RowCount - 1);
			}));
			if (!external) return address;
			string sheet = "[" + Sheet.Book.Name + "]" + Sheet.Name;
			return (sheet.Any(ch => !char.IsLetterOrDigit(ch) && ch != '[' && ch != ']' && ch != '.' && ch != '_') ? "'" + sheet.Replace("'", "''") + "'" : sheet) + "!" + address;
		}

		string Range.this[object RowAbsolute, object ColumnAbsolute, XlReferenceStyle ReferenceStyle, object External, object RelativeTo]
		{
			get { return Address(Convert.ToBoolean(RowAbsolute), Convert.ToBoolean(ColumnAbsolute), Convert.ToBoolean(External)); }
		}

		/// <summary>
		/// Item(RowIndex, ColumnIndex): one cell, counted from this range's top-left cell.
		/// </summary>
		Range Range.this[int RowIndex, int ColumnIndex]
		{
			get { return new CellRange(Sheet, Top + RowIndex - 1, Left + ColumnIndex - 1, 1, 1); }
		}

		/// <summary>
		/// End(Direction), as Ctrl+arrow moves from the top-left cell: to the last filled cell of
		/// a filled block, or else to the next filled cell, or to the sheet's edge.
		/// </summary>
		Range Range.this[XlDirection Direction]
		{
			get
			{
				int dr = Direction == XlDirection.xlUp ? -1 : Direction == XlDirection.xlDown ? 1 : 0;
				int dc = Direction == XlDirection.xlToLeft ? -1 : Direction == XlDirection.xlToRight ? 1 : 0;
				int row = Top, column = Left;
				Func<int, int, bool> inside = (r, c) => r >= 1 && c >= 1 && r <= WorksheetClass.MaxRows && c <= WorksheetClass.MaxColumns;
				Func<int, int, bool> filled = (r, c) => Sheet.GetValue(r, c) != null;
				if (inside(row + dr, column + dc))
				{
					if (filled(row, column) && filled(row + dr, column + dc))
						while (inside(row + dr, column + dc) && filled(row + dr, column + dc)) { row += dr; column += dc; }
					else
						do { row += dr; column += dc; } while (!filled(row, column) && inside(row + dr, column + dc));
				}
				return new CellRange(Sheet, row, column, 1, 1);
			}
		}

		public Application Application { get { return Sheet.Application; } }

		public object Parent { get { return Sheet; } }

		public Worksheet Worksheet { get { return Sheet; } }

		public Areas Areas { get { return new RangeAreas(this, AreaList.ToList()); } }

		public Range Cells { get { return _areas == null ? new CellRange(Sheet, Top, Left, RowCount, ColumnCount) : new CellRange(_areas); } }

		public Range Rows { get { return new CellRange(Sheet, Top, Left, RowCount, ColumnCount, RowsKind); } }

		public Range Columns { get { return new CellRange(Sheet, Top, Left, RowCount, ColumnCount, ColumnsKind); } }

		public Range EntireRow { get { return new CellRange(Sheet, Top, 1, RowCount, WorksheetClass.MaxColumns, RowsKind); } }

		public int Row { get { return Top; } }

		public int Column { get { return Left; } }

		/// <summary>
		/// Rows or columns for Rows and Columns, else the cells of every area.
		/// </summary>
		public int Count
		{
			get { return _kind == RowsKind ? RowCount : _kind == ColumnsKind ? ColumnCount : AreaList.Sum(a => a.RowCount * a.ColumnCount); }
		}

		/// <summary>
		/// One cell gives its value (null when empty); more give a 1-based [row, column] array of
		/// the first area. Setting an array fills the cells by position, any other value fills
		/// them all.
		/// </summary>
		public object Value
		{
			get { return Get(c => c.Value); }
			set { Set(value, (c, v) => c.Value = v); }
		}

		/// <summary>
		/// Reading gives the cells' entries as text. Setting takes text as a typed entry
		/// (a number, a date, ...).
		/// </summary>
		public object Formula
		{
			get { return Get(c => Convert.ToString(c.Value, CultureInfo.CurrentCulture)); }
			set { Set(value, (c, v) => c.Value = v is string ? WorksheetClass.Entry((string)v) : v); }
		}

		public object NumberFormat
		{
			get { return Get(c => c.NumberFormat); }
			set { Set(value, (c, v) => c.NumberFormat = v); }
		}

		public Interior Interior { get { return new CellInterior(this); } }

		/// <summary>
		/// True when every row of the range is hidden; setting hides or shows the rows.
		/// </summary>
		public object Hidden
		{
			get { return AreaList.All(a => Enumerable.Range(a.Top, a.RowCount).All(Sheet.HiddenRows.Contains)); }
			set
			{
				foreach (CellRange a in AreaList)
					for (int row = a.Top; row < a.Top + a.RowCount; row++)
						if (Convert.ToBoolean(value)) Sheet.HiddenRows.Add(row); else Sheet.HiddenRows.Remove(row);
			}
		}

		/// <summary>
		/// The visible cells: each area split around its hidden rows. None left throws, as in
		/// Excel.
		/// </summary>
		public Range SpecialCells(XlCellType Type)
		{
			var visible = new List<CellRange>();
			foreach (CellRange a in AreaList)
				for (int row = a.Top; row < a.Top + a.RowCount; row++)
				{
					if (Sheet.HiddenRows.Contains(row)) continue;
					int first = row;
					while (row + 1 < a.Top + a.RowCount && !Sheet.HiddenRows.Contains(row + 1)) row++;
					visible.Add(new CellRange(Sheet, first, a.Left, row - first + 1, a.ColumnCount));
				}
			if (visible.Count == 0)
				throw new COMException("No cells were found.", unchecked((int)0x800A03EC));
			return visible.Count == 1 ? visible[0] : new CellRange(visible.ToArray());
		}

		/// <summary>
		/// Activates the sheet and makes this its selection; the application raises
		/// SheetSelectionChange.
		/// </summary>
		public void Select()
		{
			Sheet.Activate();
			Sheet.Selection = this;
			Sheet.Book.App.OnSheetSelectionChange(Sheet, this);
		}

		/// <summary>
		/// Scrolls the window to the range; the stand-in has no window.
		/// </summary>
		public object Show()
		{
			return null;
		}

		/// <summary>
		/// Puts the first area's cells on the clipboard as tab-separated text.
		/// </summary>
		public void Copy()
		{
			var text = new StringBuilder();
			for (int row = Top; row < Top + RowCount; row++)
			{
				for (int column = Left; column < Left + ColumnCount; column++)
					text.Append(column > Left ? "\t" : "").Append(Convert.ToString(Sheet.GetValue(row, column), CultureInfo.CurrentCulture));
				text.Append("\r\n");
			}
			Clipboard.SetText(text.ToString());
		}

		private object Get(Func<WorksheetClass.Cell, object> read)
		{
			Func<int, int, object> cell = (r, c) => { var x = Sheet.GetCell(r, c, false); return x == null ? null : read(x); };
			if (RowCount == 1 && ColumnCount == 1) return cell(Top, Left);
			object[,] values = (object[,])Array.CreateInstance(typeof(object), new[] { RowCount, ColumnCount }, new[] { 1, 1 });
			for (int r = 0; r < RowCount; r++)
				for (int c = 0; c < ColumnCount; c++)
					values[r + 1, c + 1] = cell(Top + r, Left + c);
			return values;
		}

		private void Set(object value, Action<WorksheetClass.Cell, object> write)
		{
			Array values = value as Array;
			foreach (CellRange a in AreaList)
				for (int r = 0; r < a.RowCount; r++)
					for (int c = 0; c < a.ColumnCount; c++)
						write(Sheet.GetCell(a.Top + r, a.Left + c, true), values == null ? value
							: r < values.GetLength(0) && c < values.GetLength(1) ? values.GetValue(values.GetLowerBound(0) + r, values.GetLowerBound(1) + c) : null);
			Sheet.Book.Saved = false;
		}

		// Not called by the project.
		object Range.AddIndent { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Range.AllowEdit { get { throw new NotSupportedException(); } }
		Borders Range.Borders { get { throw new NotSupportedException(); } }
		object Range.ColumnWidth { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		Comment Range.Comment { get { throw new NotSupportedException(); } }
		XlCreator Range.Creator { get { throw new NotSupportedException(); } }
		Range Range.CurrentArray { get { throw new NotSupportedException(); } }
		Range Range.CurrentRegion { get { throw new NotSupportedException(); } }
		Range Range.Dependents { get { throw new NotSupportedException(); } }
		Range Range.DirectDependents { get { throw new NotSupportedException(); } }
		Range Range.DirectPrecedents { get { throw new NotSupportedException(); } }
		Range Range.EntireColumn { get { throw new NotSupportedException(); } }
		Errors Range.Errors { get { throw new NotSupportedException(); } }
		Font Range.Font { get { throw new NotSupportedException(); } }
		FormatConditions Range.FormatConditions { get { throw new NotSupportedException(); } }
		object Range.FormulaArray { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.FormulaHidden { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		XlFormulaLabel Range.FormulaLabel { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.FormulaLocal { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.FormulaR1C1 { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.FormulaR1C1Local { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.HasArray { get { throw new NotSupportedException(); } }
		object Range.HasFormula { get { throw new NotSupportedException(); } }
		object Range.Height { get { throw new NotSupportedException(); } }
		object Range.HorizontalAlignment { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		Hyperlinks Range.Hyperlinks { get { throw new NotSupportedException(); } }
		string Range.ID { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.IndentLevel { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.Left { get { throw new NotSupportedException(); } }
		int Range.ListHeaderRows { get { throw new NotSupportedException(); } }
		ListObject Range.ListObject { get { throw new NotSupportedException(); } }
		XlLocationInTable Range.LocationInTable { get { throw new NotSupportedException(); } }
		object Range.Locked { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		Range Range.MergeArea { get { throw new NotSupportedException(); } }
		object Range.MergeCells { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.Name { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		Range Range.Next { get { throw new NotSupportedException(); } }
		object Range.NumberFormatLocal { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.Orientation { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.OutlineLevel { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Range.PageBreak { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		Phonetic Range.Phonetic { get { throw new NotSupportedException(); } }
		Phonetics Range.Phonetics { get { throw new NotSupportedException(); } }
		PivotCell Range.PivotCell { get { throw new NotSupportedException(); } }
		PivotField Range.PivotField { get { throw new NotSupportedException(); } }
		PivotItem Range.PivotItem { get { throw new NotSupportedException(); } }
		PivotTable Range.PivotTable { get { throw new NotSupportedException(); } }
		Range Range.Precedents { get { throw new NotSupportedException(); } }
		object Range.PrefixCharacter { get { throw new NotSupportedException(); } }
		Range Range.Previous { get { throw new NotSupportedException(); } }
		QueryTable Range.QueryTable { get { throw new NotSupportedException(); } }
		int Range.ReadingOrder { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.RowHeight { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.ShowDetail { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.ShrinkToFit { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		SmartTags Range.SmartTags { get { throw new NotSupportedException(); } }
		SoundNote Range.SoundNote { get { throw new NotSupportedException(); } }
		object Range.Style { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.Summary { get { throw new NotSupportedException(); } }
		object Range.Text { get { throw new NotSupportedException(); } }
		object Range.Top { get { throw new NotSupportedException(); } }
		object Range.UseStandardHeight { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.UseStandardWidth { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		Validation Range.Validation { get { throw new NotSupportedException(); } }
		object Range.Value2 { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.VerticalAlignment { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.Width { get { throw new NotSupportedException(); } }
		object Range.WrapText { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		XPath Range.XPath { get { throw new NotSupportedException(); } }
		object Range.this[object RangeValueDataType] { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Range.Sort(Range Key1, XlSortOrder Order1) { throw new NotSupportedException(); }
		void Range.Delete(XlDirection Shift) { throw new NotSupportedException(); }
		void Range.ClearContents() { throw new NotSupportedException(); }
		object Range.Activate() { throw new NotSupportedException(); }
	}

	internal sealed class RangeAreas : Areas
	{
		private readonly CellRange _range;
		private readonly List<CellRange> _areas;

		internal RangeAreas(CellRange range, List<CellRange> areas)
		{
			_range = range;
			_areas = areas;
		}

		public Application Application { get { return _range.Application; } }

		public int Count { get { return _areas.Count; } }

		public Range this[int Index] { get { return _areas[Index - 1]; } }

		public IEnumerator GetEnumerator()
		{
			return _areas.GetEnumerator();
		}

		XlCreator Areas.Creator { get { throw new NotSupportedException(); } }
	}

	/// <summary>
	/// The fill of a range: its colour, white (16777215) where none is set.
	/// </summary>
	internal sealed class CellInterior : Interior
	{
		private readonly CellRange _range;

		internal CellInterior(CellRange range)
		{
			_range = range;
		}

		public Application Application { get { return _range.Application; } }

		public object Parent { get { return _range; } }

		public object Color
		{
			get { var cell = _range.Sheet.GetCell(_range.Top, _range.Left, false); return cell == null || cell.Color == null ? 16777215 : cell.Color; }
			set { foreach (Range area in _range.Areas) for (int r = 1; r <= area.Rows.Count; r++) for (int c = 1; c <= area.Columns.Count; c++) _range.Sheet.GetCell(area.Row + r - 1, area.Column + c - 1, true).Color = value; }
		}

		// Not called by the project.
		XlCreator Interior.Creator { get { throw new NotSupportedException(); } }
		object Interior.ColorIndex { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Interior.InvertIfNegative { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Interior.Pattern { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Interior.PatternColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Interior.PatternColorIndex { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Interior.ThemeColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Interior.TintAndShade { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Interior.PatternThemeColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Interior.PatternTintAndShade { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Interior.Gradient { get { throw new NotSupportedException(); } }
	}
}
