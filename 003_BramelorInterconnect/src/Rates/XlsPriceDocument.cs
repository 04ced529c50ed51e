/*
 * Wraps an Excel workbook, opened through interop, as a price document that moves one step at a
 * time through a marking workflow: opened, marking, marking complete, pre-built and parsed.
 * Construction prepares the Excel application with the service add-ins, makes sure the reference
 * sheet exists, loads the marking-sheet parameters into a MarkingSheetRangeDataTable, and builds a
 * ReferenceBook for each parameter of type ReferenceBook. Most parameter reads and writes run VBA
 * procedures of the ExcelRatesService.xla add-in through _xlsVbaRep, so InitializeApp must run
 * before any of them. ToNextState advances the state, ResetStates returns it to Opened, and
 * Dispose undoes the setup in reverse order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bramelor.Excel.Interop;
using Bramelor.Excel;
using Bramelor.Application.Settings;
using System.ComponentModel;

namespace Bramelor.Interconnect.Rates
{
	public class XlsPriceDocument : INotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// Optional; when set, each timer tick of the parameters table switches the
		/// "ComMessageFilter" setting off around its VBA call.
		/// </summary>
		private Bramelor.Application.ITypedServiceProvider _serviceProvider;
		private Bramelor.Excel.Interop.Workbook _xlsWorkbook; 
		/// <summary>
		/// VBA runner created in InitializeApp; every parameter lookup, marking command and
		/// pre-build call goes through it.
		/// </summary>
		private Bramelor.Excel.XlsVbaReport _xlsVbaRep;
		/// <summary>
		/// Null until InitializeDocument runs, which is why StopMarking checks it.
		/// </summary>
		private MarkingSheetRangeDataTable _paramsSheetRangeDataTable;
		DocumentState _currentState = DocumentState.Opened;
		List<string> _parameterNamesList = new List<string>();
		
		/// <summary>
		/// Reuses the workbook's own Excel application. InitializeApp must come first because
		/// InitializeDocument reads parameters through the VBA runner it creates.
		/// </summary>
		public XlsPriceDocument(Bramelor.Excel.Interop.Workbook xlsWorkbook)
		{
			_xlsWorkbook = xlsWorkbook;
			InitializeApp(_xlsWorkbook.Application);
			InitializeDocument();
		}

		/// <summary>
		/// Starts a new Excel instance and installs the services before the file is opened.
		/// InitializeDocument then reads sheets and parameters of the opened workbook through the
		/// runner set up here.
		/// </summary>
		public XlsPriceDocument(string xlsFullPath)
		{
			Bramelor.Excel.Interop.Application app = new ApplicationClass() as Bramelor.Excel.Interop.Application;
			InitializeApp(app);
			_xlsWorkbook = app.Workbooks.Open(xlsFullPath);
			InitializeDocument();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}


		/// <summary>
		/// Raises the event on this document; with no subscribers it does nothing.
		/// </summary>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, e);
			}
		}

		#region Data & Methods

		public Bramelor.Application.ITypedServiceProvider ServiceProvider {
			get { return _serviceProvider; }
			set { _serviceProvider = value; }
		}
		

		/// <summary>
		/// The private setter raises PropertyChanged on every assignment, even when the value is
		/// unchanged.
		/// </summary>
		public DocumentState CurrentState
		{
			get{
				return _currentState;
			}
			private set{
				_currentState = value;
				OnPropertyChanged("CurrentState");
			}
		}

		/// <summary>
		/// Each call advances at most one state. For example, from Opened, StartMarking sets
		/// [MarkingMode] to true and starts VBA monitoring, and the state becomes MarkingMode.
		/// ParsedMode is final; only ResetStates starts the cycle again.
		/// </summary>
		public void ToNextState()
		{
			
			RefreshState();

			// Runs before the switch on every call, so [MarkingMode] is false after each step
			// except the Opened step, which sets it true again.
			StopMarking();
			switch (CurrentState)
			{
				case DocumentState.Opened:
					StartMarking();
					CurrentState = DocumentState.MarkingMode; 
					break;
				case DocumentState.MarkingMode:
					StopMarking();
					CurrentState = DocumentState.MarkingCompleteMode;
					break;
				case DocumentState.MarkingCompleteMode:
					// VerifyMarking either returns true or throws, so a failed check propagates an
					// exception and leaves the state at MarkingCompleteMode.
					if (VerifyMarking())
					{
						PreBuildData();
						CurrentState = DocumentState.PreBuildMode;
					}
					break;
				case DocumentState.PreBuildMode:
					ParseDocument();
					CurrentState = DocumentState.ParsedMode;
					break;
				case DocumentState.ParsedMode:
					break;
			}
		}

		/// <summary>
		/// Validates the marking in two passes. First, each parameter row's type and required value
		/// are checked. Then the code column named by [PriceID] is resolved and, when it is a
		/// single row, stretched down to the last row that holds codes.
		/// </summary>
		private bool VerifyMarking()
		{
			// The DocumentParametersList book maps parameter names (column "Parameter") to data
			// types (column "Type"). The dictionary indexer throws KeyNotFoundException when the
			// book is absent.
			var referenceBool = this.GetReferenceBooks()["[DocumentParametersList]"];
			foreach (RangeDataTable.RangeDataRow mrow in this.ParamsRangeDataTable.Rows)
			{
				string tName, pName;
				tName = mrow["[Type]"][0] as string;
				pName = mrow["[Name]"][0] as string;
				
				// These service parameters describe the marking session itself and are not
				// validated.
				if (pName == "[BreakDocumentClose]" ||
					pName == "[MarkingMode]" ||
					pName == "[SelectionAddress]" ||
					pName == "[ActiveMarkingParam]"
					)
				{
					continue;
				}

				// Only "Value" rows are checked further. The other listed types pass as they are,
				// and any other type, including a null one, throws.
				switch (tName)
				{
					case "Value":
						object oValue = mrow["[Value]"][0];

						// A Value parameter that is not listed in the reference book gets no type
						// or value check.
						var tr = referenceBool.FirstOrDefault(x => pName.Equals(x["Parameter"][0]));
						if (tr != null)
						{
							string tDataName = tr["Type"][0] as string;
							if (String.IsNullOrEmpty(tDataName))
								throw new ArgumentException(String.Format("DataType of value in parameter '{0}' is empty.", pName));


							if (oValue == null)
								throw new ArgumentException(String.Format("Field '[Value]' in parameter '{0}' is empty.", pName));
						}

						break;
					case "Range":
						break;
					case "ReferenceBook":
						break;
					case "AgregateValue":
						break;
					case "AgregateVisibleValue":
						break;
					case "AgregateRange":
						break;
					case "AgregateVisibleRange":
						break;
					default:
						throw new ArgumentException("Invalid type.");
						
				}
			}


			#region Price Verify
			// The [PriceID] row's [Value] holds the name of another parameter, and that
			// parameter's [Value] holds the address of the code column. Single throws when there
			// is no [PriceID] row or there is more than one.
			var priceIDCol = this.ParamsRangeDataTable.Rows.Single(x => "[PriceID]".Equals(x["[Name]"][0]));
			string priceidColumn = priceIDCol["[Value]"][0] as string;
			
			
			if (string.IsNullOrEmpty(priceidColumn))
				throw new ArgumentException("PK column not specified.");


			// SingleOrDefault turns a missing parameter name into null, so the explicit error
			// below is raised instead.
			var cRow = this.ParamsRangeDataTable.Rows.SingleOrDefault(x => priceidColumn.Equals(x["[Name]"][0]));

			if (cRow == null)
				throw new ArgumentException("Invalid priceid column.");

			string pIrange = cRow["[Value]"][0] as string;

			var match = Bramelor.Interconnect.UI.XlsPriceDocumentRefEditBehavior.ParseRanges(pIrange);

			// The text captured by group "5" of the first match is used as the worksheet name for
			// the lookup.
			var codeRange = Workbook.Worksheets[match.First().Groups["5"].Value].GetRange(pIrange);


			var codeRef = this.GetReferenceBooks()["[CodeParserParamsList]"];

			// The first cell of each row of CodeParserParamsList configures RatesParser before
			// TryParseCodes is called below.
			string[] paramsArr = codeRef.Rows.Select(x => x[0][0]).Cast<string>().ToArray();

			RatesParser.InitCodesParams(paramsArr);


			// A one-row code range is expanded downwards. The search starts at the sheet's last
			// row and walks up to the lowest row whose cells parse into codes.
			if (codeRange.Rows.Count == 1)
			{
				//проверяем последнюю строку интервала
				Range lastRowRange = codeRange.Offset(codeRange.Worksheet.Rows.Count - codeRange.Row, 0);
				// Example: on a sheet of 100 rows with the code cell at row 5, the offset is 95,
				// so the first candidate row is row 100.
				while (true)
				{
					int rrows = lastRowRange.Rows.Count;
					int rColumns = lastRowRange.Columns.Count;


					// A multi-cell Value comes back as a 1-based two-dimensional array. A single
					// cell gives a scalar, which is wrapped in a 1x1 array with lower bounds of 1
					// so the indexing below works.
					object[,] rArr = lastRowRange.Value as object[,];

					if (rArr == null && rrows == 1 && rColumns == 1)
					{
						rArr = (object[,])Array.CreateInstance(typeof(object), new int[] { 1, 1 }, new int[] { 1, 1 });
						rArr[1, 1] = lastRowRange.Value;
					}
					


					// Null cells become empty strings, giving one string per column for the
					// parser.
					string[] rowString = new string[rColumns];
					for (int rowpos = 1; rowpos <= rrows; rowpos++)
					{
						for (int columnPos = 1; columnPos <= rColumns; columnPos++)
						{
							rowString[columnPos - 1] = rArr[rowpos, columnPos] != null ? rArr[rowpos, columnPos].ToString() : String.Empty;
						}
					}
					List<string[]> rows = new List<string[]>();
					rows.Add(rowString);
					//проверяем есть ли в строке коды
					string[] codes;
						string errMessage;
					// The loop ends at the first row, going upwards, for which parsing succeeds
					// and yields at least one code.
					if (RatesParser.TryParseCodes(rows, out codes, out errMessage) && codes.Length > 0)
					{
						break;
					}
					// Reaching the top of the sheet without finding codes is an error.
					if (lastRowRange.Row == 1)
						throw new ArgumentException("Range not contains codes.");
					// The range steps up one row; from an empty row, xlUp jumps the gap to the next
					// filled cell above (from a filled cell it would jump to the block's top).
					lastRowRange = lastRowRange.Offset(-1, 0);
					if (lastRowRange.Cells[1, 1].Value == null)
						lastRowRange = lastRowRange[Excel.Interop.XlDirection.xlUp];
					// Jumping above the start of the code range means no row at or below it held
					// codes.
					if (lastRowRange.Row < codeRange.Row)
						throw new ArgumentException("Can't calculate code range.");
				}

				// Example: code cell at row 5 and last code row at 40 gives 40 - 5 + 1 = 36 rows,
				// with the original column count.
				var cmNewRange = codeRange.Resize(lastRowRange.Row - codeRange.Row + 1, codeRange.Columns.Count);
				
				var valueCell = ParamsRangeDataTable[priceidColumn].GetColumnRange("[Value]");

				// The detected range takes the fill colour of the [PriceID] parameter's value
				// cell, so it shows up as marked.
				cmNewRange.Interior.Color = valueCell.Interior.Color;

				// Builds formula text of the form ="address" from the new range's reference. It is
				// written into the code parameter's [Value], so the parameter now points at the
				// whole detected range.
				var fStr = string.Format("=\"{0}\"", cmNewRange[cmNewRange.Row, cmNewRange.Column, Bramelor.Excel.Interop.XlReferenceStyle.xlA1, true, false]);

				cRow["[Value]"] = new object[]{fStr};
				codeRange = cmNewRange;
			}
			#endregion
			return true;
		}

		/// <summary>
		/// Only ever set back to null, in ResetStates.
		/// </summary>
		RangeDataTable _prebuildDataTable = null;

		public RangeDataTable PrebuildDataTable
		{
			get { return _prebuildDataTable; }
		}

		RangeDataTable _prebuildAggregateTable = null;

		public RangeDataTable PrebuildAggregateTable
		{
			get { return _prebuildAggregateTable; }
		}
		

		/// <summary>
		/// Keyed by parameter name and filled once in InitializeDocument; Dictionary.Add throws if
		/// two ReferenceBook parameters share a name.
		/// </summary>
		private Dictionary<string, ReferenceBook> _referenceBooks = new Dictionary<string, ReferenceBook>();

		private void RefreshState()
		{
		}

		/// <summary>
		/// Drops the pre-build tables and deletes the PreBuildData sheet with alerts off, so Excel
		/// shows no confirmation. Any exception is swallowed, including the one First throws when
		/// the sheet is absent, so the state always returns to Opened.
		/// </summary>
		public void ResetStates()
		{
			StopMarking();

			try
			{
				_prebuildDataTable = null;
				_prebuildAggregateTable = null;

				var sheets = _xlsWorkbook.Worksheets.Cast<Worksheet>();
				var prebuildSheet = sheets.First(w => w.Name == "PreBuildData");
				if (prebuildSheet != null)
				{
					prebuildSheet.Application.DisplayAlerts = false;
					prebuildSheet.Delete();
				}
			}
			catch
			{ }
			CurrentState = DocumentState.Opened;
		}

		/// <summary>
		/// Declared in the order ToNextState walks through them.
		/// </summary>
		public enum DocumentState
		{
			Opened,
			MarkingMode,
			MarkingCompleteMode,
			PreBuildMode,
			ParsedMode
		}

		/// <summary>
		/// Sets the marking flag in the parameters table, then asks VBA to monitor MarkingSheet.
		/// Reading ReferenceSheet copies ReferenceLists from the add-in if the workbook lacks it.
		/// </summary>
		void StartMarking()
		{
			this.ParamsRangeDataTable["[MarkingMode]"]["[Value]"] = new object[] { true };
			var refRange = ReferenceSheet;
			_xlsVbaRep.RunVbaProc("RateService.StartMonitoring", "ExcelRatesService.xla", new object[] {MarkingSheet});
		}

		/// <summary>
		/// Returns quietly when the parameters table has not been created yet.
		/// </summary>
		void StopMarking()
		{
			if (_paramsSheetRangeDataTable == null)
				return;

			this.ParamsRangeDataTable["[MarkingMode]"]["[Value]"] = new object[] { false };
		}
		#endregion

		/// <summary>
		/// Makes Excel visible with alerts off and installs the base service before the rates
		/// service. The VBA runner is fetched last, after both are in place.
		/// </summary>
		private void InitializeApp(Bramelor.Excel.Interop.Application app)
		{
			app.Visible = true;
			app.DisplayAlerts = false;

			Bramelor.Excel.ExcelService.InstalBrameLorService(app);
			ExcelRatesService.InstalBrameLorRatesService(app);
			_xlsVbaRep = app.GetXlsVbaReport();
		}


		/// <summary>
		/// Reverses InitializeApp: alerts back on, the rates service removed before the base
		/// service, and the runner's COM references released last.
		/// </summary>
		private void UnInitializeApp()
		{
			_xlsWorkbook.Application.DisplayAlerts = true;
			ExcelRatesService.UnInstalBrameLorRatesService(_xlsWorkbook.Application);
			Bramelor.Excel.ExcelService.UnInstalBrameLorService(_xlsWorkbook.Application);
			_xlsVbaRep.ClearComReferens();
		}

		/// <summary>
		/// The sheet indexer throws when ReferenceLists is missing, and the catch copies it from
		/// the add-in in front of the first sheet. The parameters table is built next, then the
		/// reference books from it, then the close handler. Monitoring starts last, so timer ticks
		/// only see fully built state.
		/// </summary>
		private void InitializeDocument()
		{
			object t;
			try
			{
				t = _xlsWorkbook.Sheets["ReferenceLists"];
			}
			catch
			{
				((_xlsWorkbook.Application.Workbooks)["ExcelRatesService.xla"].Sheets)["ReferenceLists"].Copy(_xlsWorkbook.Sheets[1]);
			}

			_paramsSheetRangeDataTable = new MarkingSheetRangeDataTable(this);
			var bookrows = _paramsSheetRangeDataTable.Where(o =>o["[Type]"][0] != null && o["[Type]"][0].ToString() == "ReferenceBook");
			foreach (var bookrow in bookrows)
				_referenceBooks.Add(bookrow["[Name]"][0].ToString(), new ReferenceBook(this, bookrow["[Name]"][0].ToString()));
			_xlsWorkbook.BeforeClose += ((Bramelor.Excel.Interop.WorkbookEvents_BeforeCloseEventHandler)(_xlsWorkbook_BeforeClose));
			_paramsSheetRangeDataTable.StartMonitoring();
		}

		/// <summary>
		/// Undoes InitializeDocument; after this no more DocumentParameterChanged events come from
		/// polling.
		/// </summary>
		private void UnInitializeDocument()
		{
			_referenceBooks.Clear();
			_xlsWorkbook.BeforeClose -= ((Bramelor.Excel.Interop.WorkbookEvents_BeforeCloseEventHandler)(_xlsWorkbook_BeforeClose));
			_paramsSheetRangeDataTable.StopMonitoring();
		}


		/// <summary>
		/// While [BreakDocumentClose] is true, closing is cancelled and a modal message built from
		/// that parameter's [Description] and [Label] is shown. An unset value reads as false, so
		/// the workbook closes.
		/// </summary>
		void _xlsWorkbook_BeforeClose(ref bool Cancel)
		{
			if (GetParameter<bool>("[BreakDocumentClose]", "[Value]"))
			{
				Bramelor.Application.MessageBoxDialog.ShowModal(new Bramelor.Excel.NativeWindowWrapper(_xlsWorkbook.Application.Hwnd),
					GetParameter<string>("[BreakDocumentClose]", "[Description]"), GetParameter<string>("[BreakDocumentClose]", "[Label]"));
				Cancel = true;
			}
		}

		/// <summary>
		/// Reads and sets the visibility of the whole Excel application, not just this workbook.
		/// </summary>
		public bool Visible
		{
			get{ return _xlsWorkbook.Application.Visible; }
			set{ _xlsWorkbook.Application.Visible = value;}
		}

		/// <summary>
		/// Each access performs a COM sheet lookup. If the sheet is missing, it is first copied
		/// from the add-in in front of the first sheet, and then returned.
		/// </summary>
		public Bramelor.Excel.Interop.Worksheet MarkingSheet
		{
			get
			{
				try{ return _xlsWorkbook.Sheets["MarkingSheet"]; }
				catch { _xlsWorkbook.Application.Workbooks["ExcelRatesService.xla"].Sheets["MarkingSheet"].Copy(_xlsWorkbook.Sheets[1]);}
				return _xlsWorkbook.Sheets["MarkingSheet"];
			}
		}

		public Bramelor.Excel.Interop.Worksheet ReferenceSheet
		{
			get
			{
				try { return _xlsWorkbook.Sheets["ReferenceLists"]; }
				catch { _xlsWorkbook.Application.Workbooks["ExcelRatesService.xla"].Sheets["ReferenceLists"].Copy(_xlsWorkbook.Sheets[1]); }
				return _xlsWorkbook.Sheets["ReferenceLists"];
			}
		}

		public Bramelor.Excel.Interop.Workbook Workbook
		{
			get { return _xlsWorkbook; } 
		}

		public MarkingSheetRangeDataTable ParamsRangeDataTable
		{
			get
			{
				return _paramsSheetRangeDataTable;
			}
		}

		public void HideDisplayAllerts()
		{

			if (_xlsWorkbook != null)
				_xlsWorkbook.Application.DisplayAlerts = false;
		}

		/// <summary>
		/// A table over one named reference list; the constructor calls Refresh, so the data is
		/// loaded as soon as the book is created.
		/// </summary>
		public class ReferenceBook : RangeDataTable
		{
			XlsPriceDocument _ownerDocument = null;
			string _bookName = String.Empty;

			public ReferenceBook(XlsPriceDocument ownerDocument, string bookName)
			{
				_ownerDocument = ownerDocument;
				_bookName = bookName;
				Refresh();
			}

			public XlsPriceDocument OwnerDocument
			{
				get { return _ownerDocument; }
			}

			public string BookName
			{
				get { return _bookName; }
			}

			public override string ToString()
			{
				return "ReferenceBook - " + _bookName;
			}

			/// <summary>
			/// The first row becomes the captions and the rest the data. Example: a 5-row list
			/// gives a caption row and data rows 2 to 5. A 1-row list still gets one data row, the
			/// empty row below, so the data range never has zero height.
			/// </summary>
			protected override void GetExcelRanges(out Bramelor.Excel.Interop.Range captionRange, out Bramelor.Excel.Interop.Range dataRange)
			{
				var range = _ownerDocument.GetReferenceList(_bookName);
				captionRange = range.Cells[1, 1].Resize(1, range.Columns.Count);
				int rw = range.Rows.Count - 1;
				if (range.Rows.Count == 1)
					rw = 1;

				dataRange = range.Cells[1, 1].Offset(1, 0).Resize(rw, range.Columns.Count);
			}
		}

		/// <summary>
		/// Reads one property column (such as [Value]) of a named parameter on MarkingSheet through
		/// the add-in.
		/// </summary>
		object GetParameter(string paramName, string propertyName)
		{
			return _xlsVbaRep.RunVbaProc("GetMarkingSheetParameterValue", "ExcelRatesService.xla", new object[] { MarkingSheet, paramName, propertyName });					
		}


		/// <summary>
		/// A null result becomes default(T), for example false for bool. A value of another type is
		/// passed through Convert.ChangeType, so a double 1 read as bool gives true.
		/// </summary>
		T GetParameter<T>(string paramName, string propertyName)
		{
			object rValue = GetParameter(paramName, propertyName);
			if (rValue == null)
				return default(T);
			else if (rValue.GetType() != typeof(T))
				return (T)Convert.ChangeType(rValue, typeof(T));
			return (T)rValue;
		}

		Range GetParameterRange(string paramName, string propertyName)
		{
			return _xlsVbaRep.RunVbaProc("GetMarkingSheetParameterRange", "ExcelRatesService.xla", new object[] { MarkingSheet, paramName, propertyName }) as Range;
		}

		Range GetParametersRangeTable()
		{
			return _xlsVbaRep.RunVbaProc("GetMarkingSheetParametersRangeTable", "ExcelRatesService.xla", new object[] { MarkingSheet }) as Range;
		}

		void SetParameter(string paramName, string propertyName, object value)
		{
			_xlsVbaRep.RunVbaProc("SetMarkingSheetParameterValue", "ExcelRatesService.xla", new object[] { MarkingSheet, paramName, propertyName, value});
		}

		/// <summary>
		/// The parameter's [Value] holds address text that the VBA GetRange procedure resolves. A
		/// null result is passed back unchanged.
		/// </summary>
		Range GetReferenceList(string name)
		{
			//запускаем вba процедуру 
			Range range = _xlsVbaRep.RunVbaProc("GetRange", "ExcelRatesService.xla", new object[] { GetParameter<string>(name, "[Value]") }) as Range;
			
			if (range == null)
				return null;

			// Rows are counted from the top until the first row whose cells are all empty.
			// Anything after that gap is ignored.
			// A one-cell range returns a scalar Value, which ToArray wraps into a 1-based 1x1 array.
			object[,] rArray = RangeDataTable.ToArray(range);

			int filledRows = 0;

			int colCount = range.Columns.Count;

			for (int i = 1, n = range.Rows.Count; i <= n; i++)
			{
				bool isEmpty = true;
				for (int j = 1; j <= colCount; j++)
				{
					if (rArray[i, j] != null)
					{
						isEmpty = false;
						break;
					}
				}

				if (isEmpty)
				{
					break;
				}

				filledRows++;
			}

			// Example: in a 10-row range where rows 1 to 3 are filled and row 4 is empty, the
			// result is 3 rows. An all-empty range still gives 1 row, so Resize never gets zero.
			if (filledRows == 0) filledRows = 1;

			return range.Cells[1,1].Resize(filledRows, colCount);
		}

		/// <summary>
		/// Returns the live dictionary, so callers see and share the same ReferenceBook instances.
		/// </summary>
		public Dictionary<string, ReferenceBook> GetReferenceBooks()
		{
			return _referenceBooks;
		}

		/// <summary>
		/// The add-in builds a PreBuildData sheet from the workbook, and a message box then shows
		/// that sheet's row count.
		/// </summary>
		void PreBuildData()
		{		
			_xlsVbaRep.RunVbaProc("BuildFunction.PreBuildData", "ExcelRatesService.xla", new object[] { _xlsWorkbook});

			var shInfoRange = _xlsWorkbook.Sheets["PreBuildData"];

			System.Windows.Forms.MessageBox.Show("_xlsWorkbook.Sheets[\"PreBuildData\"] - " + shInfoRange.Rows.Count.ToString());
		}

		/// <summary>
		/// On PreBuildData, the cell one row below PreBuildDataList holds the data range address,
		/// and the row two below holds the captions, sized to the data's column count. In the
		/// aggregate parameters range, row 1 is captions and data starts at row 3. Example: 10 rows
		/// give data rows 3 to 9.
		/// </summary>
		void ParseDocument()
		{
			Range dataRange = (_xlsWorkbook.Sheets["PreBuildData"] as Worksheet).GetRange((string)(_xlsWorkbook.Sheets["PreBuildData"] as Worksheet).GetRange("PreBuildDataList").Offset(1, 0).Value);
			Range captionRange = (_xlsWorkbook.Sheets["PreBuildData"] as Worksheet).GetRange("PreBuildDataList").Offset(2, 0).Resize(1, dataRange.Columns.Count);

			RangeDataTable dataInfo = new RangeDataTable(captionRange, dataRange);
			Range aggregateParams = _xlsVbaRep.RunVbaProc("ServiceFunction.GetAgregateParametersRange", "ExcelRatesService.xla", new object[] { _xlsWorkbook.Sheets["PreBuildData"] }) as Range;
			RangeDataTable aggregateColumns = new RangeDataTable(aggregateParams.Cells[1, 1].Resize(1, aggregateParams.Columns.Count), aggregateParams.Cells[3, 1].Resize(aggregateParams.Rows.Count - 3, aggregateParams.Columns.Count));
			var pars = aggregateColumns.Where(o => o["Description"][0].ToString() == "TestDataAgregateVisibleRange");
		}

		/// <summary>
		/// The first two columns of each 1-based data row go to TryParseCodes, and each returned
		/// code becomes one output row with the source row number and columns 3 and 4. A header row
		/// comes first and the result is 0-based. Example: two rows yielding 3 and 1 codes give 5
		/// rows.
		/// </summary>
		object[,] Parse(object[,] captionArr, object[,] dataArr)
		{
			int dataRows = dataArr.GetLength(0);
			int dataCols = dataArr.GetLength(1);
			string[] pArr = new string[2];
			string[] resArr;
			string strError;
			List<string> tl = new List<string>();
			List<object[]> parseResult = new List<object[]>();
			parseResult.Add(new object[] { "Row Number", "Codes", "Price", "Date" });
			DateTime dt = DateTime.Now;
			for (int i = 1; i <= dataRows; i++)
			{
				pArr[0] = dataArr[i, 1] == null ? String.Empty : dataArr[i, 1].ToString();
				pArr[1] = dataArr[i, 2] == null ? String.Empty : dataArr[i, 2].ToString();
				if(!RatesParser.TryParseCodes(pArr,out resArr, out strError))
					System.Windows.Forms.MessageBox.Show("Неудача - " + strError);
				foreach (var code in resArr)
				{
					parseResult.Add(new object[] {i, code, dataArr[i, 3] , dataArr[i, 4]});
				}
			}
			System.Diagnostics.Debug.WriteLine((DateTime.Now - dt).TotalSeconds.ToString() + " " + tl.Count.ToString());

			object[,] rslt = new object[parseResult.Count, 4];
			for (int i = 0; i < parseResult.Count; i++)
				for (int j = 0; j < 4; j++)
					rslt[i, j] = parseResult[i][j];
			return rslt;
		}

		#region IDisposable Members

		/// <summary>
		/// The document is released before the application, so polling stops before UnInitializeApp
		/// releases the runner's COM references that the timer tick uses.
		/// </summary>
		public void Dispose()
		{
			UnInitializeDocument();
			UnInitializeApp();
		}
		#endregion


		#region DataList
		/// <summary>
		/// Елемент строки
		/// </summary>
		public class DataList : IEnumerable<List<object[]>>
		{
			object[,] _dataArr;
			object[,] _captionArr;
			Range _captionRange;
			Range _dataRange;
			//массив, описывающий колонки и их позии
			List<KeyValuePair<string, int[]>> _captionInfo = new List<KeyValuePair<string, int[]>>();
			//массив, описывающий строки, который содержит массивы описанных выше колонок
			List<List<object[]>> _dataList = new List<List<object[]>>();
			XlsPriceDocument _ownerDocument = null;

			/// <summary>
			/// Groups caption cells into fields; Refresh runs immediately, so both ranges must be
			/// readable when the object is constructed.
			/// </summary>
			public DataList(XlsPriceDocument ownerDocument, Range captionRange, Range dataRange)
			{
				_ownerDocument = ownerDocument;
				_captionRange = captionRange;
				_dataRange = dataRange;
				Refresh();
			}

			/// <summary>
			/// columnNumber is the 1-based field index and rowNumber is a 1-based data row. The
			/// result holds every cell the field spans in that row.
			/// </summary>
			public object[] this[int rowNumber, int columnNumber]
			{
				get
				{
					int position = _captionInfo[columnNumber - 1].Value[0];
					int length = _captionInfo[columnNumber - 1].Value[1];
					object[] tCol = new object[length];
					for (int i = 0; i < length; i++)
					{
						tCol[i] = _dataArr[rowNumber, position + i];
					}
					return tCol;
				}
			}

			/// <summary>
			/// Uses the first field with that caption. A missing name becomes an ArgumentException
			/// carrying the original message.
			/// </summary>
			public object[] this[int rowNumber, string columnName]
			{
				get
				{
					KeyValuePair<string, int[]> resultKVP;
					try
					{
						resultKVP = _captionInfo.First(kvp => kvp.Key == columnName);
					}
					catch (Exception ex)
					{
						throw new ArgumentException("columnName - " + ex.Message);
					}
					int position = resultKVP.Value[0];
					int length = resultKVP.Value[1];
					object[] tCol = new object[length];
					for (int i = 0; i < length; i++)
					{
						tCol[i] = _dataArr[rowNumber, position + i];
					}
					return tCol;
				}
			}

			public XlsPriceDocument OwnerDocument
			{
				get { return _ownerDocument; }
			}

			/// <summary>
			/// A field starts at each non-null caption cell and spans the null cells after it.
			/// Example: captions A, null, null, B, C give A = columns 1 to 3, B = column 4 and C =
			/// column 5. Both ranges must be multi-cell so their Value is an array, and the first
			/// caption cell must be non-null.
			/// </summary>
			public void Refresh()
			{
				//получаем массивы
				_captionArr = (object[,])_captionRange.Value;
				_dataArr = (object[,])_dataRange.Value;
				//заполняем _captionInfo
				int fieldNumber = 1;
				string previousFieldName = _captionArr[1, 1].ToString();
				_captionInfo.Clear();
				for (int i = 2, n = _captionArr.GetLength(1); i <= n; i++)
				{
					//очередное поле
					if (_captionArr[1, i] != null)
					{
						_captionInfo.Add(new KeyValuePair<string, int[]>(previousFieldName, new int[] { fieldNumber, (i - fieldNumber) }));
						previousFieldName = _captionArr[1, i].ToString();
						fieldNumber = i;
					}
				}

				//добавляем последнее поле
				_captionInfo.Add(new KeyValuePair<string, int[]>(previousFieldName, new int[] { fieldNumber, (_captionArr.GetLength(1) - fieldNumber + 1) }));


				//заполняем _dataList
				_dataList.Clear();
				// Each data row becomes a list with one array per field, in caption order.
				for (int i = 1, n = _dataArr.GetLength(0); i <= n; i++)
				{
					List<object[]> rowList = new List<object[]>();
					foreach (var kvp in _captionInfo)
					{
						object[] cellValue = new object[kvp.Value[1]];

						for (int coln = 0; coln < kvp.Value[1]; coln++)
							cellValue[coln] = _dataArr[i, kvp.Value[0] + coln];

						rowList.Add(cellValue);
					}

					_dataList.Add(rowList);
				}
			}

			public int RowsCount
			{
				get { return _dataArr.GetLength(0); }
			}

			public int ColumnsCount
			{
				get { return _captionInfo.Count; }
			}

			#region IEnumerable<List<object[]>> Members

			/// <summary>
			/// Enumerates the rows built by the last Refresh; later changes in Excel show up only
			/// after Refresh is called again.
			/// </summary>
			IEnumerator<List<object[]>> IEnumerable<List<object[]>>.GetEnumerator()
			{
				return _dataList.GetEnumerator();
			}

			#endregion

			#region IEnumerable Members

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return _dataList.GetEnumerator();
			}

			#endregion
		}
		#endregion

		#region MarkingSheetRangeDataTable

		/// <summary>
		/// The VBA-supplied parameters range has captions in row 1, skips row 2, and holds data
		/// from row 3. Example: 12 rows give 10 parameter rows. A 500 ms WinForms timer polls VBA
		/// for changes once StartMonitoring is called.
		/// </summary>
		public class MarkingSheetRangeDataTable : RangeDataTable
		{
			XlsPriceDocument _ownerXlsPriceDocument;
			System.Windows.Forms.Timer _timer;
			bool _timerRunning = false;
			List<string> _updateList = new List<string>();
			
			public MarkingSheetRangeDataTable(XlsPriceDocument ownerXlsPriceDocument)
			{
				_ownerXlsPriceDocument = ownerXlsPriceDocument;
				Range paramsRangeTable = ownerXlsPriceDocument.GetParametersRangeTable();
				Range c = paramsRangeTable[1, 1].Resize(1, paramsRangeTable.Columns.Count);

				Range r = paramsRangeTable[1, 1].Offset(2, 0).Resize(paramsRangeTable.Rows.Count - 2, c.Columns.Count);
				Refresh(c, r);
				_timer = new System.Windows.Forms.Timer();
				_timer.Interval = 500;
				_timer.Tick += new EventHandler(_timer_Tick);
			}

			public void StartMonitoring()
			{
				_timer.Start();
			}

			public void StopMonitoring()
			{
				_timer.Stop();
			}

			/// <summary>
			/// The getter maps an empty cell to an empty string. The setter finds the row's
			/// position and writes through the base indexer as a one-element array. Rows.First
			/// throws InvalidOperationException when no row has that [Name].
			/// </summary>
			public object this[string paramName, string propName] 
			{ 
				get
				{
					var dr = Rows.First(dr2 => dr2["[Name]"][0].ToString() == paramName);
					if (dr == null)
						throw new IndexOutOfRangeException();

					return dr[propName][0] == null ? String.Empty : dr[propName][0];
				}
				set
				{
					var dr = Rows.First(dr2 => dr2["[Name]"][0].ToString() == paramName);
					if (dr == null)
						throw new IndexOutOfRangeException();

					var index = Rows.ToList().IndexOf(dr);
					base[index, propName] = new object[]{value};
				}

			}

			public RangeDataRow this[string paramName]
			{
				get
				{
					var dr = Rows.First(dr2 => dr2["[Name]"][0].ToString() == paramName);
					if (dr == null)
						throw new IndexOutOfRangeException();

					return dr;
				}
			}

			/// <summary>
			/// Ticks that start while another tick is still running return at once. When VBA
			/// reports the parameters table updated, the table is reloaded and rows with
			/// [UpdateVba] equal to 1 are collected. Any exception ends the tick silently, and
			/// polling continues on the next interval.
			/// </summary>
			void _timer_Tick(object sender, EventArgs e)
			{
				if (_timerRunning)
					return;
				_timerRunning = true;
				_updateList.Clear();


				try
				{
					if (_ownerXlsPriceDocument.ServiceProvider != null)
					{
						ISettingsEntries settings = _ownerXlsPriceDocument.ServiceProvider.GetService<ISettingsEntries>();
						settings["ComMessageFilter"].Value = false;
					}
					object result = _ownerXlsPriceDocument._xlsVbaRep.RunVbaProc("IsParametersRangeTableUpdated", "ExcelRatesService.xla", new object[] { _ownerXlsPriceDocument.MarkingSheet });
					bool isUpdated = (bool)result;

					if (isUpdated)
					{
						Refresh();

						// Convert.ToInt32 turns an empty cell into 0, so such rows are not
						// collected.
						var dataRows = Rows.Where(o => Convert.ToInt32(o["[UpdateVba]"][0]) == 1);
						foreach (var item in dataRows)
							_updateList.Add(item["[Name]"][0].ToString());

						// All flags are cleared before any event is raised, so handlers already
						// see each changed parameter's [UpdateVba] as 0.
						foreach (var par in _updateList) this[par, "[UpdateVba]"] = 0;
						foreach (var par in _updateList) OnDocumentParameterChanged(new DocumentParameterChangedEventArgs(par));
					}
				}
				catch
				{
					_timerRunning = false;
					return;
				}
				finally
				{
					// Runs on both success and failure, so the message filter setting is always
					// switched back on after the VBA call.
					if (_ownerXlsPriceDocument.ServiceProvider != null)
						_ownerXlsPriceDocument.ServiceProvider.GetService<ISettingsEntries>()["ComMessageFilter"].Value = true;
				}
				_timerRunning = false;
			}

			protected virtual void OnDocumentParameterChanged(DocumentParameterChangedEventArgs args)
			{
				if (this.DocumentParameterChanged != null)
					this.DocumentParameterChanged(this, args);
			}

			public event EventHandler<DocumentParameterChangedEventArgs> DocumentParameterChanged;

			/// <summary>
			/// Carries the [Name] of a parameter whose [UpdateVba] flag was set.
			/// </summary>
			public class DocumentParameterChangedEventArgs : EventArgs
			{
				public readonly string ParameterName;

				public DocumentParameterChangedEventArgs(string parameterName)
				{
					ParameterName = parameterName;
				}
			}
		}
		#endregion
	}
}
