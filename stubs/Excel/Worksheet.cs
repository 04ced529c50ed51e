// Stand-in for Microsoft Excel: the sheets of a workbook. A sheet keeps its filled cells (value,
// number format, fill colour) and its hidden rows in memory; Range("A1:B2") is the late-bound
// parameterized property that ExcelExtensions.GetRange reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Bramelor.Excel.Interop
{
	internal sealed class SheetCollection : Sheets
	{
		private readonly WorkbookClass _book;
		internal readonly List<WorksheetClass> List = new List<WorksheetClass>();

		internal SheetCollection(WorkbookClass book)
		{
			_book = book;
		}

		public Application Application { get { return _book.Application; } }

		public object Parent { get { return _book; } }

		public int Count { get { return List.Count; } }

		public Worksheet this[int Index]
		{
			get
			{
				if (Index < 1 || Index > List.Count)
					throw new COMException("Subscript out of range", unchecked((int)0x8002000B));
				return List[Index - 1];
			}
		}

		public Worksheet this[string Name]
		{
			get
			{
				WorksheetClass sheet = List.FirstOrDefault(s => string.Equals(s.Name, Name, StringComparison.OrdinalIgnoreCase));
				if (sheet == null)
					throw new COMException("Subscript out of range", unchecked((int)0x8002000B));
				return sheet;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return List.ToList().GetEnumerator();
		}

		// Not called by the project.
		XlCreator Sheets.Creator { get { throw new NotSupportedException(); } }
		HPageBreaks Sheets.HPageBreaks { get { throw new NotSupportedException(); } }
		VPageBreaks Sheets.VPageBreaks { get { throw new NotSupportedException(); } }
		object Sheets.Visible { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Sheets.Add() { throw new NotSupportedException(); }
		object Sheets.Add(object Before, object After, object Count, object Type) { throw new NotSupportedException(); }
		void Sheets.Copy() { throw new NotSupportedException(); }
		void Sheets.Copy(Worksheet Before, Worksheet After) { throw new NotSupportedException(); }
		void Sheets.Copy(Worksheet Before) { throw new NotSupportedException(); }
		void Sheets.Delete() { throw new NotSupportedException(); }
		void Sheets.FillAcrossSheets(Range Range) { throw new NotSupportedException(); }
		void Sheets.FillAcrossSheets(Range Range, XlFillWith Type) { throw new NotSupportedException(); }
		void Sheets.Move() { throw new NotSupportedException(); }
		void Sheets.Move(object Before, object After) { throw new NotSupportedException(); }
		void Sheets.PrintOut() { throw new NotSupportedException(); }
		void Sheets.PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter, object PrintToFile, object Collate, object PrToFileName) { throw new NotSupportedException(); }
		void Sheets.PrintPreview(object EnableChanges) { throw new NotSupportedException(); }
		void Sheets.Select(object Replace) { throw new NotSupportedException(); }
	}

	internal sealed class WorksheetClass : Worksheet
	{
		internal const int MaxRows = 1048576;
		internal const int MaxColumns = 16384;

		internal sealed class Cell
		{
			internal object Value;
			internal object NumberFormat;
			internal object Color;
		}

		private readonly Dictionary<long, Cell> _cells = new Dictionary<long, Cell>();
		internal readonly HashSet<int> HiddenRows = new HashSet<int>();
		private DocEvents_ActivateEventHandler _activate;

		internal WorksheetClass(WorkbookClass book, string name)
		{
			Book = book;
			Name = name;
			Visible = XlSheetVisibility.xlSheetVisible;
			Selection = new CellRange(this, 1, 1, 1, 1);
		}

		internal WorkbookClass Book { get; private set; }

		/// <summary>
		/// The cells last selected on this sheet; A1 at first.
		/// </summary>
		internal Range Selection { get; set; }

		public string Name { get; private set; }

		public XlSheetVisibility Visible { get; set; }

		public Application Application { get { return Book.Application; } }

		public object Parent { get { return Book; } }

		public Range Rows { get { return new CellRange(this, 1, 1, MaxRows, MaxColumns, CellRange.RowsKind); } }

		/// <summary>
		/// Makes this the active sheet of its workbook and that workbook the active one.
		/// </summary>
		public void Activate()
		{
			Book.ActiveWorksheet = this;
			Book.Activate();
		}

		/// <summary>
		/// Copies the cells and hidden rows into a new sheet in front of Before (a sheet of this or
		/// another workbook); a name already there gets " (2)" and so on.
		/// </summary>
		public void Copy(object Before)
		{
			WorksheetClass before = (WorksheetClass)Before;
			List<WorksheetClass> list = before.Book.SheetList.List;
			string name = Name;
			for (int n = 2; list.Any(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); n++)
				name = Name + " (" + n + ")";
			WorksheetClass copy = new WorksheetClass(before.Book, name);
			foreach (var cell in _cells)
				copy._cells.Add(cell.Key, new Cell { Value = cell.Value.Value, NumberFormat = cell.Value.NumberFormat, Color = cell.Value.Color });
			copy.HiddenRows.UnionWith(HiddenRows);
			list.Insert(list.IndexOf(before), copy);
			before.Book.Saved = false;
		}

		public void Delete()
		{
			Book.SheetList.List.Remove(this);
			if (Book.ActiveWorksheet == this) Book.ActiveWorksheet = Book.SheetList.List.FirstOrDefault();
			Book.Saved = false;
		}

		/// <summary>
		/// Range("A1"), Range("$A$1:$C$3"), Range("'Sheet1'!A1:B2") or several of these separated by
		/// "," or ";". Names are not kept by the stand-in, so anything else throws as an unknown
		/// name does in Excel.
		/// </summary>
		[IndexerName("Range")]
		public Range this[string Cell1]
		{
			get
			{
				var areas = new List<CellRange>();
				foreach (string part in Cell1.Split(',', ';'))
				{
					WorksheetClass sheet = this;
					string address = part.Trim();
					int bang = address.LastIndexOf('!');
					if (bang >= 0)
					{
						sheet = (WorksheetClass)Book.Sheets[address.Substring(0, bang).Trim('\'')];
						address = address.Substring(bang + 1);
					}
					Match m = Regex.Match(address, @"^\$?([A-Za-z]{1,3})\$?(\d+)(?::\$?([A-Za-z]{1,3})\$?(\d+))?$");
					if (!m.Success)
						throw new COMException("Method 'Range' of object '_Worksheet' failed", unchecked((int)0x800A03EC));
					int top = int.Parse(m.Groups[2].Value), left = ColumnNumber(m.Groups[1].Value);
					int bottom = m.Groups[3].Success ? int.Parse(m.Groups[4].Value) : top;
					int right = m.Groups[3].Success ? ColumnNumber(m.Groups[3].Value) : left;
					areas.Add(new CellRange(sheet, Math.Min(top, bottom), Math.Min(left, right), Math.Abs(bottom - top) + 1, Math.Abs(right - left) + 1));
				}
				return areas.Count == 1 ? areas[0] : new CellRange(areas.ToArray());
			}
		}

		internal static int ColumnNumber(string letters)
		{
			int number = 0;
			foreach (char c in letters.ToUpperInvariant())
				number = number * 26 + (c - 'A' + 1);
			return number;
		}

		internal static string ColumnLetters(int number)
		{
			string letters = "";
			for (; number > 0; number = (number - 1) / 26)
				letters = (char)('A' + (number - 1) % 26) + letters;
			return letters;
		}

		internal Cell GetCell(int row, int column, bool create)
		{
			Cell cell;
			long key = (long)row * (MaxColumns + 1) + column;
			if (!_cells.TryGetValue(key, out cell) && create)
				_cells.Add(key, cell = new Cell());
			return cell;
		}

		internal object GetValue(int row, int column)
		{
			Cell cell = GetCell(row, column, false);
			return cell == null ? null : cell.Value;
		}

		internal void SetValue(int row, int column, object value)
		{
			GetCell(row, column, true).Value = value;
			Book.Saved = false;
		}

		internal int LastRow { get { return _cells.Count == 0 ? 0 : _cells.Keys.Max(k => (int)(k / (MaxColumns + 1))); } }

		internal int LastColumn { get { return _cells.Count == 0 ? 0 : _cells.Keys.Max(k => (int)(k % (MaxColumns + 1))); } }

		/// <summary>
		/// Fills the sheet from A1 with text entries, each read as Excel reads a typed entry.
		/// </summary>
		internal void Load(List<List<string>> rows)
		{
			for (int r = 0; r < rows.Count; r++)
				for (int c = 0; c < rows[r].Count; c++)
				{
					object value = Entry(rows[r][c]);
					if (value != null) GetCell(r + 1, c + 1, true).Value = value;
				}
		}

		/// <summary>
		/// What a typed entry becomes in a cell: nothing, a number, TRUE/FALSE, a date in the
		/// current culture, or else the text itself. The stand-in computes no formulas; a formula
		/// stays as its text.
		/// </summary>
		internal static object Entry(string text)
		{
			double number;
			DateTime date;
			if (string.IsNullOrEmpty(text)) return null;
			if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number)) return number;
			if (string.Equals(text, "TRUE", StringComparison.OrdinalIgnoreCase)) return true;
			if (string.Equals(text, "FALSE", StringComparison.OrdinalIgnoreCase)) return false;
			if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)) return date;
			return text;
		}

		event DocEvents_ActivateEventHandler DocEvents_Event.Activate
		{
			add { _activate += value; }
			remove { _activate -= value; }
		}

		public event DocEvents_BeforeDoubleClickEventHandler BeforeDoubleClick;
		public event DocEvents_BeforeRightClickEventHandler BeforeRightClick;
		public event DocEvents_CalculateEventHandler Calculate;
		public event DocEvents_ChangeEventHandler Change;
		public event DocEvents_DeactivateEventHandler Deactivate;
		public event DocEvents_FollowHyperlinkEventHandler FollowHyperlink;
		public event DocEvents_PivotTableUpdateEventHandler PivotTableUpdate;
		public event DocEvents_SelectionChangeEventHandler SelectionChange;
	}
}
