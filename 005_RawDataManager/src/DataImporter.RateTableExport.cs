/*
 * Lists the names of tables in dataContainer that pass ColumnsMatchRatesTable, and exports named
 * tables by delegating to ImportRates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

public sealed partial class DataImporter : IDisposable
{
	public string[] GetTableNames()
	{
		var tables = new List<string>();
		foreach (DataTable dataTable in dataContainer.Tables)
		{
			// Tables that fail the column check are skipped, so the array can be empty.
			if (ColumnsMatchRatesTable(dataTable))
			{
				tables.Add(dataTable.TableName);
			}
		}

		var tableNames = tables.ToArray();
		return tableNames;
	}

	public string ExportTables(string[] tableNames, EventHandler<ProgressEventArgs> ev)
	{
		// The progress handler goes through unchanged, with false as the third argument.
		string result = ImportRates(tableNames, ev, false);
		return result;
	}
}
