/*
 * Nested helpers for the importer filter rows by key, build paired text-and-decimal keyed records,
 * copy and merge a source table into the importer's data container, and match rows on a key value,
 * while ImportSettings holds the parsing options. ImportState and ComparisonContext each reach
 * back into the owning DataImporter through their Merger field, for progress reporting and for
 * reading cells. ImportState2 expects CopyColumns to run before MergeTable, because MergeTable
 * looks up the table that CopyColumns adds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;

public sealed partial class DataImporter : IDisposable
{
    private sealed partial class ImportState
    {
        /// <summary>
        /// Yields true only when ReportProgress returns false and the row's key is not the first
        /// value of any group in Rows; whenever ReportProgress returns true the row counts as
        /// matched. Each call scans all of Rows.
        /// </summary>
        public bool IsUnmatched(LookupRow<string, DataRow> row)
        {
            if (!Merger.ReportProgress(Progress, CurrentEvent))
            {
                // The selector delegate is built on first use and then reused through KeySelector.
                if (KeySelector == null)
                {
                    KeySelector = new Func<KeyedGroup<string, DataRow>, string>(SelectRowKey);
                }

                return !Rows.Select(KeySelector).Contains(row.GetKey());
            }

            return false;
        }

        private static string SelectKey(LookupRow<string, DataRow> row)
        {
            return row.GetKey();
        }

        private static string SelectRowKey(KeyedGroup<string, DataRow> pair)
        {
            return pair.GetFirst();
        }
    }

    private sealed class ComparisonContext
    {
        public List<string> ExcludedNames;

        public DataImporter Merger;

        public DataColumn[] KeyColumns;

        public DataColumn[] AltKeyColumns;

        public LeftKeyedRow<string, decimal, DataRow> CreateRecord(DataRow row)
        {
            // The first key column is read as text and the second as a decimal, so KeyColumns
            // needs at least two entries; AltKeyColumns has the same requirement in
            // CreateAltRecord.
            return new LeftKeyedRow<string, decimal, DataRow>(Merger.ReadCellText(row, KeyColumns[0]), Merger.ReadCellDecimal(row, KeyColumns[1]), row);
        }

        public RightKeyedRow<string, decimal, DataRow> CreateAltRecord(DataRow row)
        {
            return new RightKeyedRow<string, decimal, DataRow>(Merger.ReadCellText(row, AltKeyColumns[0]), Merger.ReadCellDecimal(row, AltKeyColumns[1]), row);
        }

        /// <summary>
        /// A record is new when its text key is absent from ExcludedNames; List.Contains compares
        /// with ordinal, case-sensitive equality.
        /// </summary>
        public bool IsNewRecord(LeftKeyedRow<string, decimal, DataRow> record)
        {
            return !ExcludedNames.Contains(record.GetFirst());
        }

        public bool IsNewAltRecord(RightKeyedRow<string, decimal, DataRow> record)
        {
            return !ExcludedNames.Contains(record.GetFirst());
        }
    }

    private sealed class ImportState2
    {
        public DataTable SourceTable;

        public DataImporter Merger;

        public string TableName;

        public void CopyColumns()
        {
            // Tables.Add throws if a table named TableName already exists, so this runs once per
            // name.
            Merger.dataContainer.Tables.Add(TableName);
            foreach (DataColumn column in SourceTable.Columns)
            {
                // Every column is typed as string, whatever its type in SourceTable.
                Merger.dataContainer.Tables[TableName].Columns.Add(column.ColumnName).DataType = typeof(string);
            }
        }

        public void MergeTable()
        {
            // Passing true makes the call force a full garbage collection before the merge.
            GC.GetTotalMemory(true);
            DataTable table = Merger.dataContainer.Tables[TableName];
            table.BeginInit();
            table.BeginLoadData();
            // With its columns cleared, the table takes its whole schema from SourceTable during
            // Merge, dropping the string columns that CopyColumns added.
            table.Columns.Clear();
            table.Merge(SourceTable);
            table.EndLoadData();
            table.EndInit();
        }
    }

    private sealed class PrefixTrimmer
    {
        public ComparisonContext Mapper;

        public string ExpectedValue;

        public bool MatchesValue(DataRow row)
        {
            // Field<string> gives null for DBNull, and a null key fails the equality test against
            // a non-null ExpectedValue.
            return row.Field<string>(ResourceStrings.ResolveString(-1196759213)) != ResourceStrings.ResolveString(-1196773505)
                && row.Field<string>(Mapper.KeyColumns[0].ColumnName) == ExpectedValue;
        }
    }

    public sealed class ImportSettings : ICloneable
    {
        private CultureInfo Culture;

        private bool UseHeaderRow;

        private string ListSeparator = string.Empty;

        private bool AllowEmptyRows = false;

        private long MaxRows;

        private string ColumnPrefix;


        public ImportSettings()
        {
            // The settings start from a new CultureInfo created from the current thread culture's
            // name, not from the thread's own instance.
            SetCulture(new CultureInfo(Thread.CurrentThread.CurrentCulture.ToString()));
            SetUseHeaderRow(true);
        }


        public CultureInfo GetCulture()
        {
            return Culture;
        }

        public void SetCulture(CultureInfo c)
        {
            Culture = c;
        }

        public bool GetUseHeaderRow()
        {
            return UseHeaderRow;
        }

        public void SetUseHeaderRow(bool c)
        {
            UseHeaderRow = c;
        }

        public string GetListSeparator()
        {
            // An empty separator means "use the culture's", so with en-US this returns ",".
            if (ListSeparator == string.Empty)
            {
                return GetCulture().TextInfo.ListSeparator;
            }

            return ListSeparator;
        }

        public void SetListSeparator(string c)
        {
            ListSeparator = c;
        }

        public bool GetAllowEmptyRows()
        {
            return AllowEmptyRows;
        }

        public void SetAllowEmptyRows(bool c)
        {
            AllowEmptyRows = c;
        }

        public long GetMaxRows()
        {
            return MaxRows;
        }

        public void SetMaxRows(long c)
        {
            MaxRows = c;
        }

        public string GetColumnPrefix()
        {
            return ColumnPrefix;
        }

        public void SetColumnPrefix(string c)
        {
            ColumnPrefix = c;
        }

        public ImportSettings Copy()
        {
            return (ImportSettings)((ICloneable)this).Clone();
        }

        object ICloneable.Clone()
        {
            // The copy receives the culture, the raw separator and the header flag; an empty
            // separator stays empty, so the copy still defers to its culture.
            ImportSettings c = new ImportSettings();
            c.SetCulture(GetCulture());
            c.ListSeparator = ListSeparator;
            c.SetUseHeaderRow(GetUseHeaderRow());
            return c;
        }
    }
}
