/*
 * Joins two tables on a string key into a new result table, and re-imports compressed XML data
 * sets that hold either a raw table or the inputs for a merge, a sort or a summation. ImportFile
 * copies the input into outputFolder, inflates and reads it, then branches on the data set name:
 * "ReportTime" restores two tables and passes them to BuildResultTable, while the other branches
 * hand off to CreateCodesTable or ProcessMapping. Every method works on the shared dataContainer,
 * adding tables to it and resetting its MessageList, where two blank rows come before the per-row
 * messages. ColumnsMatchRatesTable checks whether a container table's columns fit within
 * RatesImportTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Bramelor;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System.Threading;
using RawDataManager;

public sealed partial class DataImporter : IDisposable
{
	//Merge Specified Table
	public string BuildResultTable(DataColumn columnTable1, DataColumn columnTable2, bool isLikeSearch, bool isExportNotExistRecords, EventHandler<ProgressEventArgs> progressEvent)
	{
		// Creates a new table in dataContainer and returns its name. Rows are added in three
		// passes: matched key pairs, then first-table rows with no match, then second-table keys
		// with no match. The progress handler's Cancel flag can stop any pass, and the partly
		// filled table stays in the container with its name still returned.
		string resultTableName = string.Empty;
		// The message list is reset for each merge, and two blank MessageType 0 rows are written
		// before any per-row message, the same pair that ImportFile writes.
		if (dataContainer.MessageList.Rows.Count > 0)
		{
			dataContainer.MessageList.Rows.Clear();
		}
		RawDataContainer.MessageListRow headerMessage = dataContainer.MessageList.NewMessageListRow();
		headerMessage.MessageType = 0;
		// LoadDataRow with OverwriteChanges adds the values as an unchanged row, so the message
		// list gets no pending changes.
		dataContainer.MessageList.LoadDataRow(headerMessage.ItemArray, LoadOption.OverwriteChanges);
		headerMessage = dataContainer.MessageList.NewMessageListRow();
		headerMessage.MessageType = 0;
		dataContainer.MessageList.LoadDataRow(headerMessage.ItemArray, LoadOption.OverwriteChanges);
		resultTableName = string.Empty;

		// A table named by an existing file path, as ImportFile's "RawData" branch names it, gives
		// the file name without its extension. Otherwise the name is the text before the first
		// underscore, or else the whole name, and "_" is appended in every case. For example,
		// "FirstTable" gives "FirstTable_" and "Sales_Q1" gives "Sales_".
		if (File.Exists(columnTable1.Table.TableName))
		{
			FileInfo tableFile = new FileInfo(columnTable1.Table.TableName);
			resultTableName = tableFile.Name.Substring(0, tableFile.Name.Length - tableFile.Extension.Length);
			resultTableName += "_";
		}
		else if (columnTable1.Table.TableName.Contains("_"))
		{
			resultTableName = columnTable1.Table.TableName.Substring(0, columnTable1.Table.TableName.IndexOf("_"));
			resultTableName += "_";
		}
		else
		{
			resultTableName = columnTable1.Table.TableName + "_";
		}
		// If the name is taken, the smallest free counter from 1 is appended, so a second merge
		// from "FirstTable" gives "FirstTable_1".
		if (dataContainer.Tables.Contains(resultTableName))
		{
			int tableCounter = 1;
			while (dataContainer.Tables.Contains(resultTableName + tableCounter.ToString()))
			{
				tableCounter++;
			}
			resultTableName += tableCounter.ToString();
		}

		DataTable resultTable = new DataTable(resultTableName);
		dataContainer.Tables.Add(resultTable);
		// Load mode stays on until the EndLoadData call at the end, which also runs after a
		// cancel.
		resultTable.BeginLoadData();
		bool cancel = false;
		ProgressEventArgs rawProgress = new ProgressEventArgs();
		int counter = 0;
		// Each pass reports its pass number, 1 to 3, through the error count, with 3 as the column
		// count, and uses the skipped count as its processed-row counter.
		if (progressEvent != null)
		{
			rawProgress.SetSheetName("Search Identities...");
			rawProgress.SetRecordIndex(0);
			rawProgress.SetColumnCount(3);
			rawProgress.SetErrorCount(1);
			rawProgress.SetSkippedCount(0);
		}
		var firstTableIdentities = columnTable1.Table.AsEnumerable();
		var secondTableIdentities = columnTable2.Table.AsEnumerable();
		// Keys are read with Field<string>, so both key columns must hold strings. The Join is an
		// inner equality join, so a first-table row that matches two second-table rows gives two
		// result rows.
		var firstTableKeys = firstTableIdentities.Select(f => new KeyedGroup<string, DataRow>(f.Field<string>(columnTable1), f));
		var secondTableKeys = secondTableIdentities.Select(s => new LookupRow<string, DataRow>(s.Field<string>(columnTable2), s));
		IEnumerable<JoinedRowPair2<KeyedGroup<string, DataRow>, LookupRow<string, DataRow>>> groupedTables = firstTableKeys.Join(secondTableKeys, f => f.GetFirst(), s => s.GetKey(), (f, s) => new JoinedRowPair2<KeyedGroup<string, DataRow>, LookupRow<string, DataRow>>(f, s));

		// Both unmatched sets are deferred, and each of their rows scans the whole other table, so
		// the cost grows with the product of the two row counts.
		var firstTableNotExist = firstTableKeys.Where(a => !secondTableKeys.Any(b => b.GetKey() == a.GetFirst()));
		var secondTableNodeExist = secondTableKeys.Where(a => !firstTableKeys.Any(b => b.GetFirst() == a.GetKey()));
		// The result copies the first table's columns in order, with the second table's non-key
		// columns inserted right after the first key column. Both later copies depend on that
		// block starting at the key index plus 1.
		foreach (DataColumn dColumn in columnTable1.Table.Columns)
		{
			resultTable.Columns.Add(new DataColumn(dColumn.ColumnName, dColumn.DataType));
			if (dColumn == columnTable1)
			{
				// The inserted columns are prefixed with the second table's name, reduced to its
				// file name (extension kept) when the name is a file path.
				string secondColumnName = columnTable2.Table.TableName;
				if (File.Exists(secondColumnName))
				{
					FileInfo tableFile = new FileInfo(secondColumnName);
					secondColumnName = tableFile.Name;
				}
				foreach (DataColumn tColumn in columnTable2.Table.Columns)
				{
					if (tColumn == columnTable2)
						continue;
					string newColumnName = secondColumnName + "_" + tColumn.ColumnName;
					int sameCounter = 1;
					// A clashing name gets _1, _2 and so on appended. Checking the first table's
					// columns as well keeps the columns that the outer loop adds later from
					// colliding. For example, if the first table already has "SecondTable_Amount",
					// the inserted column becomes "SecondTable_Amount_1".
					while (resultTable.Columns.Contains(newColumnName) || columnTable1.Table.Columns.Contains(newColumnName))
					{
						newColumnName = secondColumnName + "_" + tColumn.ColumnName + "_" + sameCounter.ToString();
						sameCounter++;
					}
					resultTable.Columns.Add(newColumnName, tColumn.DataType);
				}
			}
		}

		if (progressEvent != null)
		{
			// Count() runs the deferred join once to get the total, and the foreach below runs it
			// again.
			rawProgress.SetTotalCount(groupedTables.Count());
		}
		foreach (JoinedRowPair2<KeyedGroup<string, DataRow>, LookupRow<string, DataRow>> result in groupedTables)
		{
			var row = resultTable.NewRow();
			// Values are copied by name from the first-table row. The prefixed names never occur
			// there, so the second-table values arrive only through the copy by position at the
			// key column.
			foreach (DataColumn dColumn in resultTable.Columns)
			{
				if (result.GetFirst().GetSecond().Table.Columns.Contains(dColumn.ColumnName))
					row[dColumn] = result.GetFirst().GetSecond()[dColumn.ColumnName];
				if (dColumn.ColumnName == columnTable1.ColumnName)
				{
					int resultIndex = resultTable.Columns.IndexOf(dColumn) + 1;
					foreach (DataColumn tColumn in result.GetSecond().GetRow().Table.Columns)
					{
						if (tColumn == columnTable2)
							continue;
						row[resultIndex] = result.GetSecond().GetRow()[tColumn];
						resultIndex++;
					}
				}
			}
			resultTable.Rows.Add(row);

			if (progressEvent != null)
			{
				counter++;
				rawProgress.SetSkippedCount(counter);
				// Percentage of pairs done: 50 of 200 gives 25.
				rawProgress.SetRecordIndex((int)((double)counter / (double)rawProgress.GetTotalCount() * 100));
				progressEvent(this, rawProgress);
			}
			if (rawProgress.Cancel)
			{
				cancel = true;
				break;
			}
		}
		// Reading the flag again lets a cancel in the first pass skip the other two passes.
		cancel = rawProgress.Cancel;
		if (!cancel)
		{
			if (progressEvent != null)
			{
				rawProgress.SetSheetName("Compare Data...");
				rawProgress.SetRecordIndex(0);
				rawProgress.SetColumnCount(3);
				rawProgress.SetErrorCount(2);
				rawProgress.SetSkippedCount(0);
				// The total is the first table's full row count.
				rawProgress.SetTotalCount(firstTableIdentities.Count());
				counter = 0;
			}

			// An unmatched first-table row keeps its own values, and the inserted second-table
			// columns stay empty.
			foreach (KeyedGroup<string, DataRow> column in firstTableNotExist)
			{
				var row = resultTable.NewRow();
				foreach (DataColumn dColumn in resultTable.Columns)
				{
					if (column.GetSecond().Table.Columns.Contains(dColumn.ColumnName))
					{
						row[dColumn] = column.GetSecond()[dColumn.ColumnName];
					}
				}
				// Each such row gets an InfoOnly "Not Exist" message that holds its key, its
				// source row and its result row.
				RawDataContainer.MessageListRow newMessage = dataContainer.MessageList.NewMessageListRow();
				newMessage.CodDescr = column.GetFirst();
				newMessage.Message = "Not Exist";
				newMessage.ParentRow = column.GetSecond();
				newMessage.MessageType = (int)RawMessageType.InfoOnly;
				newMessage.ResultRow = row;
				dataContainer.MessageList.LoadDataRow(newMessage.ItemArray, LoadOption.OverwriteChanges);
				resultTable.Rows.Add(row);

				if (ReportProgress(progressEvent, rawProgress))
				{
					cancel = true;
					break;
				}
			}
		}

		// Reading the flag again lets a cancel in either earlier pass skip this one.
		cancel = rawProgress.Cancel;
		if (!cancel)
		{
			if (progressEvent != null)
			{
				rawProgress.SetSheetName("Join Differences...");
				rawProgress.SetRecordIndex(0);
				rawProgress.SetColumnCount(3);
				rawProgress.SetErrorCount(3);
				rawProgress.SetSkippedCount(0);
				rawProgress.SetTotalCount(secondTableIdentities.Count());
				counter = 0;
			}
			// Every second-table key that is missing from the first table is logged as an "Empty
			// Row" message. A result row is added only when isExportNotExistRecords is set;
			// otherwise ResultRow stays null.
			foreach (LookupRow<string, DataRow> tColumn in secondTableNodeExist)
			{
				DataRow emptyRow = null;
				if (isExportNotExistRecords)
				{
					DataRow newRow = resultTable.NewRow();
					// Only the key column does any work here. It fills the inserted block, writes
					// the second-table key into the first key column, and then breaks, so every
					// other first-table column stays empty.
					foreach (DataColumn dColumn in resultTable.Columns)
					{
						if (dColumn.ColumnName == columnTable1.ColumnName)
						{
							int resultIndex = resultTable.Columns.IndexOf(dColumn) + 1;
							foreach (DataColumn rColumn in tColumn.GetRow().Table.Columns)
							{
								if (rColumn == columnTable2)
									continue;
								newRow[resultIndex] = tColumn.GetRow()[rColumn];
								resultIndex++;
							}
							newRow[columnTable1.ColumnName] = tColumn.GetRow()[columnTable2];
							break;
						}
					}
					// Setting RowError makes the result table's HasErrors true, so
					// ColumnsMatchRatesTable rejects that table.
					newRow.RowError = "Empty Row";
					resultTable.Rows.Add(newRow);
					emptyRow = newRow;
				}
				RawDataContainer.MessageListRow newMessage = dataContainer.MessageList.NewMessageListRow();
				newMessage.CodDescr = tColumn.GetKey();
				newMessage.Message = "Empty Row";
				newMessage.ParentRow = tColumn.GetRow();
				newMessage.ResultRow = emptyRow;
				// isLikeSearch changes nothing except this message type.
				if (isLikeSearch)
					newMessage.MessageType = (int)RawMessageType.InfoInfo;
				else
					newMessage.MessageType = (int)RawMessageType.InfoOnly;
				dataContainer.MessageList.LoadDataRow(newMessage.ItemArray, LoadOption.OverwriteChanges);

				if (ReportProgress(progressEvent, rawProgress))
				{
					cancel = true;
					break;
				}
			}
		}
		resultTable.EndLoadData();
		return resultTableName;
	}
	/// <summary>
	/// Counts one processed row and raises the event, unless no handler was given or the run is
	/// already cancelled. It then returns Cancel so the caller can break. For example, 3 of 12 rows
	/// gives 25 percent.
	/// </summary>
	private bool ReportProgress(EventHandler<ProgressEventArgs> progressEvent, ProgressEventArgs rawProgress)
	{
		if (progressEvent != null && !rawProgress.Cancel)
		{
			rawProgress.SetSkippedCount(rawProgress.GetSkippedCount() + 1);
			rawProgress.SetRecordIndex((int)((double)rawProgress.GetSkippedCount() / (double)rawProgress.GetTotalCount() * 100));
			progressEvent(this, rawProgress);
		}
		return rawProgress.Cancel;
	}

	/// <summary>
	/// Copies the file into outputFolder, reads the copy as compressed XML with a schema, and acts
	/// on its DataSetName. The main result name comes first in resultTableNames, except for
	/// "SumTime", which puts the sum table last. An unknown name gives one empty string.
	/// </summary>
	public void ImportFile(string inputFileName, EventHandler<ProgressEventArgs> progressEvent, out string[] resultTableNames)
	{
		ProgressEventArgs progressObject = new ProgressEventArgs();
		FileInfo inputFile = new FileInfo(inputFileName);
		// The extension check is an exact, case-sensitive comparison.
		if (inputFile.Extension != ".LanlalorFile")
		{
			throw new FormatException("File Format is Not Valid!");
		}
		string readFileName = inputFile.Name;
		string desFileName = outputFolder + "\\" + readFileName;
		int counter = 1;
		// The copy never overwrites an existing file: "a.LanlalorFile" becomes "a1.LanlalorFile",
		// then "a2.LanlalorFile" if that is taken too.
		while (File.Exists(desFileName))
		{
			readFileName = inputFile.Name.Substring(0, inputFile.Name.Length - inputFile.Extension.Length) + counter.ToString() + inputFile.Extension;
			desFileName = outputFolder + "\\" + readFileName;
			counter++;
		}
		readFileName = desFileName;
		File.Copy(inputFile.FullName, readFileName);
		// InflaterInputStream expects zlib-wrapped deflate data. The text is decoded with
		// Encoding.Default, so the bytes must match that encoding on the reading machine.
		using (FileStream fileStream = File.OpenRead(readFileName))
		using (InflaterInputStream buffer = new InflaterInputStream(fileStream))
		using (StreamReader reader = new StreamReader(buffer, Encoding.Default))
		{
			DataSet loadDataSet = new DataSet();
			// ReadSchema applies the inline schema, so table names and column types come from the
			// file.
			loadDataSet.ReadXml(reader, XmlReadMode.ReadSchema);
			if (loadDataSet.DataSetName == "RawData")
			{
				if (dataContainer.MessageList.Rows.Count > 0)
				{
					dataContainer.MessageList.Rows.Clear();
				}
				dataContainer.MessageList.LoadDataRow(dataContainer.MessageList.NewMessageListRow().ItemArray, LoadOption.OverwriteChanges);
				dataContainer.MessageList.LoadDataRow(dataContainer.MessageList.NewMessageListRow().ItemArray, LoadOption.OverwriteChanges);
				// The table is named with the full path of the copy, which BuildResultTable later
				// reduces to a file-name-based result name.
				dataContainer.Tables.Add(new DataTable(readFileName));
				if (progressEvent != null)
				{
					progressObject.SetSheetName("Opening Table...");
					progressObject.SetRecordIndex(100);
					progressObject.SetColumnCount(1);
					progressObject.SetErrorCount(1);
					progressObject.SetSkippedCount(0);
					// Only one report is sent, at 100 percent, because the merge is a single step.
					progressObject.SetTotalCount(loadDataSet.Tables[0].Rows.Count);
					progressEvent(this, progressObject);
				}
				// AcceptChanges marks the merged rows unchanged.
				dataContainer.Tables[readFileName].Merge(loadDataSet.Tables[0]);
				dataContainer.Tables[readFileName].AcceptChanges();
				resultTableNames = new string[] { readFileName };
			}
			else if (loadDataSet.DataSetName == "ReportTime")
			{
				int mergingCounter = 0;
				string firstTableName = "FirstTable";
				// Each restored table takes the first free name among "FirstTable", "FirstTable1",
				// "FirstTable2" and so on.
				while (dataContainer.Tables.Contains(firstTableName))
				{
					mergingCounter++;
					firstTableName = "FirstTable" + mergingCounter.ToString();
				}
				dataContainer.Tables.Add(firstTableName);
				dataContainer.Tables[firstTableName].Merge(loadDataSet.Tables["FirstTable"]);
				// ArrangeByColumn rows 1 and 2 hold the two key column indexes, and rows 3 and 4
				// hold the two flags; row 0 is not read. The (int) and (bool) unboxing casts
				// require the Value cells to hold exactly those types.
				DataColumn firstTableColumn = dataContainer.Tables[firstTableName].Columns[(int)loadDataSet.Tables["ArrangeByColumn"].Rows[1]["Value"]];

				mergingCounter = 0;
				string secondTableName = "SecondTable";
				while (dataContainer.Tables.Contains(secondTableName))
				{
					mergingCounter++;
					secondTableName = "SecondTable" + mergingCounter.ToString();
				}
				dataContainer.Tables.Add(secondTableName);
				dataContainer.Tables[secondTableName].Merge(loadDataSet.Tables["SecondTable"]);
				DataColumn secondTableColumn = dataContainer.Tables[secondTableName].Columns[(int)loadDataSet.Tables["ArrangeByColumn"].Rows[2]["Value"]];

				// Because "FirstTable1" has no underscore, its result is named "FirstTable1_".
				string resultTableName = BuildResultTable(firstTableColumn, secondTableColumn, (bool)loadDataSet.Tables["ArrangeByColumn"].Rows[3]["Value"], (bool)loadDataSet.Tables["ArrangeByColumn"].Rows[4]["Value"], progressEvent);
				resultTableNames = new string[] { resultTableName, firstTableName, secondTableName };
			}
			else if (loadDataSet.DataSetName == "ArrangeTime")
			{
				int mergingCounter = 0;
				string sourceTableName = "FirstTable";
				while (dataContainer.Tables.Contains(sourceTableName))
				{
					mergingCounter++;
					sourceTableName = "FirstTable" + mergingCounter.ToString();
				}
				dataContainer.Tables.Add(sourceTableName);
				dataContainer.Tables[sourceTableName].Merge(loadDataSet.Tables["FirstTable"]);
				// Each ArrangeByColumn row after row 0 names one sort column, so n rows give n-1
				// columns. A name that is missing leaves a null entry, because the name indexer
				// returns null.
				DataColumn[] sortColumns = new DataColumn[loadDataSet.Tables["ArrangeByColumn"].Rows.Count - 1];
				for (int counter1 = 1; counter1 < loadDataSet.Tables["ArrangeByColumn"].Rows.Count; counter1++)
				{
					sortColumns[counter1 - 1] = dataContainer.Tables[sourceTableName].Columns[(string)loadDataSet.Tables["ArrangeByColumn"].Rows[counter1]["Value"]];
				}
				string resultTableName = CreateCodesTable(sortColumns, progressEvent);
				resultTableNames = new string[] { resultTableName, sourceTableName };
			}
			else if (loadDataSet.DataSetName == "SumTime")
			{
				// The culture is swapped only while the mapping row is built and is restored
				// before ProcessMapping runs.
				CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
				Thread.CurrentThread.CurrentCulture = WeekDaysTimeTable.RecommendCulture;

				DataRow sumPointerRow = loadDataSet.Tables["SummeryPointer"].Rows[0];
				// The flag is true only when the trimmed text is exactly "True".
				bool excludeExistRows = false;
				if (sumPointerRow["ExcludeExistRows"].ToString().Trim() == "True")
				{
					excludeExistRows = true;
				}
				// "Totals" gives "Totals.RawData", then "Totals_1.RawData" and "Totals_2.RawData"
				// when those are taken.
				string sumResultTableName = (string)sumPointerRow["ResultTableName"] + ".RawData";
				int tableCounter = 0;
				while (dataContainer.Tables.Contains(sumResultTableName))
				{
					tableCounter++;
					sumResultTableName = (string)sumPointerRow["ResultTableName"] + "_" + tableCounter.ToString() + ".RawData";
				}
				DataTable resultTable = dataContainer.Tables.Add(sumResultTableName);
				if (dataContainer.MessageList.Rows.Count > 0)
				{
					dataContainer.MessageList.Rows.Clear();
				}
				dataContainer.MessageList.LoadDataRow(dataContainer.MessageList.NewMessageListRow().ItemArray, LoadOption.OverwriteChanges);
				dataContainer.MessageList.LoadDataRow(dataContainer.MessageList.NewMessageListRow().ItemArray, LoadOption.OverwriteChanges);
				dataContainer.Tables[sumResultTableName].Merge(loadDataSet.Tables["Source"]);
				if (progressEvent != null)
				{
					progressObject.SetSheetName("Opening Table...");
					progressObject.SetRecordIndex(100);
					progressObject.SetColumnCount(1);
					progressObject.SetErrorCount(1);
					progressObject.SetSkippedCount(0);
					// The total counts the rows of the loaded set's first table.
					progressObject.SetTotalCount(loadDataSet.Tables[0].Rows.Count);
					progressEvent(this, progressObject);
				}
				RawDataContainer.MappingTableRow newRow = dataContainer.MappingTable.NewMappingTableRow();
				newRow["ResultTableName"] = sumResultTableName;
				// Copies each SummeryPointer value into the mapping column of the same name. It
				// skips null or DBNull values, the three columns handled separately, and any
				// column the mapping table lacks.
				foreach (DataColumn dataColumn in sumPointerRow.Table.Columns)
				{
					if (sumPointerRow[dataColumn.ColumnName] == null || sumPointerRow[dataColumn.ColumnName] == DBNull.Value ||
						dataColumn.ColumnName == "ResultTableName" || dataColumn.ColumnName == "CalcForEveryAcctCode" || dataColumn.ColumnName == "ExcludeExistRows" ||
						!newRow.Table.Columns.Contains(dataColumn.ColumnName))
						continue;
					object columnValue = sumPointerRow[dataColumn.ColumnName];
					if (columnValue.ToString().StartsWith("$$$:"))
					{
						// "$$$:n" is turned into "{{Name{{" for result column n. The index is
						// parsed under the swapped culture and must lie within the column range.
						newRow[dataColumn.ColumnName] = "{{" + resultTable.Columns[int.Parse(columnValue.ToString().Substring("$$$:".Length).Trim())].ColumnName + "{{";
					}
					else if (columnValue.ToString().StartsWith("%%%:"))
					{
						// Semicolon-separated indexes are each written as ";{{Name{{". For
						// example, "%%%: 0; 2" over columns A, B, C gives ";{{A{{;{{C{{". Trim
						// removes only whitespace, so the leading semicolon stays.
						string[] columnTexts = columnValue.ToString().Substring("%%%:".Length).Trim().Split(';');
						string valueTexts = string.Empty;
						for (int counter1 = 0; counter1 < columnTexts.Length; counter1++)
						{
							valueTexts += ";" + "{{" + resultTable.Columns[int.Parse(columnTexts[counter1].Trim())].ColumnName + "{{";
						}
						newRow[dataColumn.ColumnName] = valueTexts.Trim();
					}
					else
					{
						newRow[dataColumn.ColumnName] = sumPointerRow[dataColumn.ColumnName];
					}
				}
				dataContainer.MappingTable.AddMappingTableRow(newRow);
				Thread.CurrentThread.CurrentCulture = currentCulture;

				string[] summaryTableNames;
				// If ProcessMapping returns a single empty string, the sum table is the only
				// result. Otherwise the summary names come first and the sum table is added last.
				ProcessMapping(newRow.Id, progressEvent, false, out summaryTableNames);
				if (summaryTableNames.Length == 1 && summaryTableNames[0].Length == 0)
				{
					resultTableNames = new string[] { sumResultTableName };
				}
				else
				{
					resultTableNames = new string[summaryTableNames.Length + 1];
					resultTableNames[resultTableNames.Length - 1] = sumResultTableName;

					for (int resultIndex = 0; resultIndex < resultTableNames.Length - 1; resultIndex++)
					{
						resultTableNames[resultIndex] = summaryTableNames[resultIndex];
					}
				}
			}
			else
			{
				resultTableNames = new string[] { string.Empty };
			}
		}
	}
	/// <summary>
	/// Returns true only when the table has columns, belongs to dataContainer, has no row errors,
	/// is not RatesImportTable itself, and each of its column names exists in RatesImportTable.
	/// Extra columns in RatesImportTable are allowed, so a table with A and B matches rates columns
	/// A, B and C.
	/// </summary>
	private bool ColumnsMatchRatesTable(DataTable checkTable)
	{
		bool result = true;
		if (checkTable.Columns.Count > 0 && checkTable.DataSet == dataContainer && !checkTable.HasErrors && dataContainer.RatesImportTable != checkTable)
		{
			foreach (DataColumn cColumn in checkTable.Columns)
			{
				if (!dataContainer.RatesImportTable.Columns.Contains(cColumn.ColumnName))
				{
					result = false;
					break;
				}
			}
		}
		else
		{
			result = false;
		}
		return result;
	}
}
