// Stand-in for Microsoft Excel: the Workbooks collection and the workbooks it opens. A file is
// read as CSV text (comma separated, quoted fields allowed) into one sheet named after the file,
// and Save writes that sheet back the same way.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Bramelor.Excel.Interop
{
	internal sealed class WorkbookCollection : Workbooks
	{
		private readonly ApplicationClass _application;
		private readonly List<WorkbookClass> _books = new List<WorkbookClass>();

		internal WorkbookCollection(ApplicationClass application)
		{
			_application = application;
		}

		public int Count { get { return _books.Count; } }

		/// <summary>
		/// By name (case does not matter) or by 1-based position; anything else throws, as
		/// Excel's "Subscript out of range" does.
		/// </summary>
		public Workbook this[object Index]
		{
			get
			{
				WorkbookClass book = Index is string
					? _books.FirstOrDefault(b => string.Equals(b.Name, (string)Index, StringComparison.OrdinalIgnoreCase))
					: _books.ElementAtOrDefault(Convert.ToInt32(Index) - 1);
				if (book == null)
					throw new COMException("Subscript out of range", unchecked((int)0x8002000B));
				return book;
			}
		}

		public Workbook Open(string Filename)
		{
			return Open(Filename, null, false);
		}

		/// <summary>
		/// The late-bound form Open(file, updateLinks, readOnly).
		/// </summary>
		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly)
		{
			string path = Path.GetFullPath(Filename);
			WorkbookClass book = new WorkbookClass(_application, this, Path.GetFileName(path), path, Convert.ToBoolean(ReadOnly));
			book.AddSheet(Path.GetFileNameWithoutExtension(path)).Load(ReadCsv(File.ReadAllText(path)));
			_books.Add(book);
			book.Activate();
			return book;
		}

		/// <summary>
		/// A new workbook with one empty sheet.
		/// </summary>
		public Workbook Add()
		{
			return Add(null);
		}

		/// <summary>
		/// A new workbook; with a template file it starts with that file's cells.
		/// </summary>
		public Workbook Add(object Template)
		{
			int number = 1;
			while (_books.Any(b => b.Name == "Book" + number)) number++;
			WorkbookClass book = new WorkbookClass(_application, this, "Book" + number, "Book" + number, false);
			WorksheetClass sheet = book.AddSheet("Sheet1");
			if (Template != null)
				sheet.Load(ReadCsv(File.ReadAllText((string)Template)));
			_books.Add(book);
			book.Activate();
			return book;
		}

		internal void Remove(WorkbookClass book)
		{
			_books.Remove(book);
		}

		internal void Clear()
		{
			_books.Clear();
		}

		internal WorkbookClass Last { get { return _books.LastOrDefault(); } }

		/// <summary>
		/// Rows of fields; a quoted field may hold commas, line breaks and doubled quotes.
		/// </summary>
		private static List<List<string>> ReadCsv(string text)
		{
			var rows = new List<List<string>>();
			var row = new List<string>();
			var field = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (quoted)
				{
					if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
					else if (c == '"') quoted = false;
					else field.Append(c);
				}
				else if (c == '"') quoted = true;
				else if (c == ',') { row.Add(field.ToString()); field.Clear(); }
				else if (c == '\r') { }
				else if (c == '\n') { row.Add(field.ToString()); field.Clear(); rows.Add(row); row = new List<string>(); }
				else field.Append(c);
			}
			if (field.Length > 0 || row.Count > 0) { row.Add(field.ToString()); rows.Add(row); }
			return rows;
		}

		internal static string WriteCsvField(object value)
		{
			string text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
			return text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
		}
	}

	internal sealed class WorkbookClass : Workbook
	{
		private readonly ApplicationClass _application;
		private readonly WorkbookCollection _collection;
		private readonly SheetCollection _sheets;
		private WorkbookEvents_ActivateEventHandler _activate;

		internal WorkbookClass(ApplicationClass application, WorkbookCollection collection, string name, string fullName, bool readOnly)
		{
			_application = application;
			_collection = collection;
			_sheets = new SheetCollection(this);
			Name = name;
			FullName = fullName;
			ReadOnly = readOnly;
			Saved = true;
		}

		internal WorksheetClass AddSheet(string name)
		{
			WorksheetClass sheet = new WorksheetClass(this, name);
			_sheets.List.Add(sheet);
			if (ActiveWorksheet == null) ActiveWorksheet = sheet;
			return sheet;
		}

		internal SheetCollection SheetList { get { return _sheets; } }

		internal WorksheetClass ActiveWorksheet { get; set; }

		internal ApplicationClass App { get { return _application; } }

		public Application Application { get { return _application; } }

		public string Name { get; private set; }

		public string FullName { get; private set; }

		public bool ReadOnly { get; private set; }

		/// <summary>
		/// False once a cell has changed since the workbook was opened or saved.
		/// </summary>
		public bool Saved { get; internal set; }

		/// <summary>
		/// An add-in workbook is one opened from an .xla or .xlam file.
		/// </summary>
		public bool IsAddin
		{
			get { return Name.EndsWith(".xla", StringComparison.OrdinalIgnoreCase) || Name.EndsWith(".xlam", StringComparison.OrdinalIgnoreCase); }
		}

		public Sheets Sheets { get { return _sheets; } }

		public Sheets Worksheets { get { return _sheets; } }

		public object ActiveSheet { get { return ActiveWorksheet; } }

		/// <summary>
		/// Makes this the application's active workbook: the one that was active gets Deactivate,
		/// and the application raises WorkbookActivate.
		/// </summary>
		public void Activate()
		{
			WorkbookClass previous = _application.Active;
			if (previous == this) return;
			if (previous != null && previous.Deactivate != null) previous.Deactivate();
			_application.Active = this;
			if (_activate != null) _activate();
			_application.OnWorkbookActivate(this);
		}

		/// <summary>
		/// Raises BeforeClose; unless a handler cancels, the workbook leaves the application
		/// unsaved and the last other workbook becomes the active one.
		/// </summary>
		public void Close()
		{
			bool cancel = false;
			if (BeforeClose != null) BeforeClose(ref cancel);
			if (cancel) return;
			_collection.Remove(this);
			if (_application.Active == this)
			{
				if (Deactivate != null) Deactivate();
				_application.Active = null;
				if (_collection.Last != null) _collection.Last.Activate();
			}
		}

		/// <summary>
		/// Writes the first sheet's cells, from A1 to the last filled cell, to FullName as CSV.
		/// </summary>
		public void Save()
		{
			WorksheetClass sheet = _sheets.List[0];
			var lines = new StringBuilder();
			for (int row = 1; row <= sheet.LastRow; row++)
			{
				for (int column = 1; column <= sheet.LastColumn; column++)
				{
					if (column > 1) lines.Append(',');
					lines.Append(WorkbookCollection.WriteCsvField(sheet.GetValue(row, column)));
				}
				lines.Append("\r\n");
			}
			File.WriteAllText(FullName, lines.ToString());
			Saved = true;
		}

		event WorkbookEvents_ActivateEventHandler WorkbookEvents_Event.Activate
		{
			add { _activate += value; }
			remove { _activate -= value; }
		}

		public event WorkbookEvents_AddinInstallEventHandler AddinInstall;
		public event WorkbookEvents_AddinUninstallEventHandler AddinUninstall;
		public event WorkbookEvents_AfterXmlExportEventHandler AfterXmlExport;
		public event WorkbookEvents_AfterXmlImportEventHandler AfterXmlImport;
		public event WorkbookEvents_BeforeCloseEventHandler BeforeClose;
		public event WorkbookEvents_BeforePrintEventHandler BeforePrint;
		public event WorkbookEvents_BeforeSaveEventHandler BeforeSave;
		public event WorkbookEvents_BeforeXmlExportEventHandler BeforeXmlExport;
		public event WorkbookEvents_BeforeXmlImportEventHandler BeforeXmlImport;
		public event WorkbookEvents_DeactivateEventHandler Deactivate;
		public event WorkbookEvents_NewSheetEventHandler NewSheet;
		public event WorkbookEvents_OpenEventHandler Open;
		public event WorkbookEvents_PivotTableCloseConnectionEventHandler PivotTableCloseConnection;
		public event WorkbookEvents_PivotTableOpenConnectionEventHandler PivotTableOpenConnection;
		public event WorkbookEvents_SheetActivateEventHandler SheetActivate;
		public event WorkbookEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClick;
		public event WorkbookEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClick;
		public event WorkbookEvents_SheetCalculateEventHandler SheetCalculate;
		public event WorkbookEvents_SheetChangeEventHandler SheetChange;
		public event WorkbookEvents_SheetDeactivateEventHandler SheetDeactivate;
		public event WorkbookEvents_SheetFollowHyperlinkEventHandler SheetFollowHyperlink;
		public event WorkbookEvents_SheetPivotTableUpdateEventHandler SheetPivotTableUpdate;
		public event WorkbookEvents_SheetSelectionChangeEventHandler SheetSelectionChange;
		public event WorkbookEvents_SyncEventHandler Sync;
		public event WorkbookEvents_WindowActivateEventHandler WindowActivate;
		public event WorkbookEvents_WindowDeactivateEventHandler WindowDeactivate;
		public event WorkbookEvents_WindowResizeEventHandler WindowResize;
	}
}
