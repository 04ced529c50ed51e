/*
 * Loads delimited text into a string-typed DataTable and hands it to an import state object, which
 * then merges it. The text comes from a plain or deflate-compressed file, and clipboard text can
 * be compressed into a file at archivePath. Column setup and the final merge go through the
 * ISynchronizeInvoke when the caller needs marshaling, so the parsing itself can run on a worker
 * thread. Static selectors and predicates, and small matcher classes, supply keys and filters for
 * LINQ joins and lookups. Disposal deletes outputFolder, whose station subfolders
 * CreateTreeDirectories builds from the MainTree parent chain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Bramelor.Excel.CSV;
public sealed partial class DataImporter : IDisposable 
{
#region Methods Private
     /// <summary>
     /// Null and DBNull both give an empty string. IFormattable values such as numbers and dates
     /// are formatted with the general format in RecommendCulture, so output does not depend on the
     /// thread culture.
     /// </summary>
     string ReadCellText( DataRow dr,   DataColumn dc)
        {
            string strData = string.Empty;
            if (dr[dc] is IFormattable)
                // ReSharper disable once UseStringInterpolation
                strData = ((IFormattable)dr[dc]).ToString(string.Empty, Bramelor.WeekDaysTimeTable.RecommendCulture);
            else if (!(dr[dc] == null) && !(dr[dc] == DBNull.Value))
                strData = dr[dc].ToString();

            return strData;
        }
     /// <summary>
     /// Tries the current culture with default decimal styles first, then NumberStyles.Float in
     /// RecommendCulture. For example "1e3" fails the first parse but gives 1000 in the second.
     /// Empty, null or unparsable cells return decimal.MinValue, which HasNoValue and HasNoAmount
     /// test for.
     /// </summary>
     decimal ReadCellDecimal(DataRow dr, DataColumn dc)
        {
            string encoded = string.Empty;
            if (dr[dc] != null)
            {
                if (dr[dc] != DBNull.Value) { if (string.IsNullOrEmpty(dr[dc].ToString())) { } else { encoded = dr[dc].ToString(); } }
            }
            decimal ret; if (decimal.TryParse(encoded, out ret)) { return ret; }
            if (decimal.TryParse(encoded, NumberStyles.Float, Bramelor.WeekDaysTimeTable.RecommendCulture, out ret)) { return ret; }
            return new decimal(-1, -1, -1, true, 0);
        }
        /// <summary>
        /// The extension comparisons are ordinal and case-sensitive, and any other extension loads
        /// nothing. The second branch reads a deflate stream of the kind PasteClipboardToArchive
        /// writes. Both branches decode with Encoding.Default.
        /// </summary>
        void LoadFile(string sFileName, ImportSettings LoadSettings, ISynchronizeInvoke pSyncInvoke)
        {
            string url = sFileName;
            // ReSharper disable once JoinDeclarationAndInitializer
            FileInfo file;
            file = new FileInfo(url);
            if (file.Extension == ResourceStrings.ResolveString(-1196778438))
            {
                using (StreamReader reader = new StreamReader(file.FullName, Encoding.Default))
                { ImportCsv(reader, LoadSettings, file.FullName, pSyncInvoke); }
            }
            else if (file.Extension == ResourceStrings.ResolveString(-1196778449))
            {
                // Unzipping the file
                using (FileStream fs = file.OpenRead())
                {
                    // ReSharper disable once SuggestVarOrType_Elsewhere
                    using (InflaterInputStream inflater = new InflaterInputStream(fs))
                    {
                        using (StreamReader reader = new StreamReader(inflater, Encoding.Default))
                        {
                            ImportCsv(reader, LoadSettings, file.FullName, pSyncInvoke);
                        }
                    }
                }
            }
        }
        // ReSharper disable once FunctionComplexityOverflow
        void ImportCsv(TextReader reader, ImportSettings LoadSettings, string filename, ISynchronizeInvoke pSyncInvoke)
        {
            // ReSharper disable once JoinDeclarationAndInitializer
            CsvReader csv;
            ImportState2 state = new ImportState2();
            state.TableName = filename;
            state.Merger = this;
            // InvokeRequired means this runs off the sync object's thread, so the parsing thread
            // is made the lowest priority to keep the UI responsive.
            if (pSyncInvoke != null && pSyncInvoke.InvokeRequired) { Thread.CurrentThread.Priority = ThreadPriority.Lowest; }
            state.SourceTable = new DataTable();
            // Only the first character of the configured list separator is used as the delimiter.
            using (csv = new CsvReader(reader, LoadSettings.GetUseHeaderRow(), LoadSettings.GetListSeparator()[0]))
            {
                // A malformed record is skipped rather than ending the import.
                csv.DefaultParseErrorAction = ParseErrorAction.AdvanceToNextLine;
                MethodInvoker mi = state.CopyColumns;
                {
                    if (LoadSettings.GetUseHeaderRow())
                    {
                        string[] headers = csv.GetFieldHeaders();
                        for (int i = 0; i < headers.Length; i++)
                        {
                            // A resource-defined substring is removed from every header before
                            // names are assigned.
                            headers[i] = headers[i].Replace(ResourceStrings.ResolveString(-1196777053), string.Empty);
                        }
                        for (int i = 0; i < headers.Length; i++)
                        {
                            // Blank headers get 1-based positional names, so headers "", "B"
                            // become "Column1", "B".
                            if (string.IsNullOrEmpty(headers[i])) { headers[i] = "Column" + (i + 1).ToString(); }
                        }
                        for (int ti = 0; ti < headers.Length; ti++)
                        {
                            DataColumn pnewTableColumn = new DataColumn { DataType = typeof(string) };
                            // Columns.Add throws on a name already in the table, so a repeated
                            // header falls back to a positional name. For example "A","A" becomes
                            // "A","Column2".
                            try
                            {
                                pnewTableColumn.ColumnName = headers[ti];
                                state.SourceTable.Columns.Add(pnewTableColumn);
                            }
                            catch
                            {
                                pnewTableColumn.ColumnName = "Column" + (ti + 1).ToString();
                                state.SourceTable.Columns.Add(pnewTableColumn);
                            }
                        }
                        // CopyColumns must see the finished column set, so it runs after all
                        // columns exist and before any row is added.
                        if (pSyncInvoke != null && pSyncInvoke.InvokeRequired) { pSyncInvoke.Invoke(mi, null); } else { mi(); }
                    }
                    while (csv.ReadNextRecord())
                    {
                        // Without a header row the column count is taken from the first record,
                        // and later records must not be wider or Rows.Add throws.
                        if (csv.CurrentRecordIndex == 0)
                        {
                            if (!LoadSettings.GetUseHeaderRow())
                            {
                                for (int i = 0; i < csv.FieldCount; i++)
                                {
                                    state.SourceTable.Columns.Add("Column" + (i + 1).ToString()).DataType = typeof(string);
                                }
                                if (pSyncInvoke != null && pSyncInvoke.InvokeRequired) { pSyncInvoke.Invoke(mi, null); } else { mi(); }
                            }
                        }
                        // When this setting returns true the loop stops at the first record,
                        // before that record is added.
                        if (LoadSettings.GetAllowEmptyRows()) { break; }
                        // The current record index and a status text are pushed into the settings
                        // object while parsing.
                        LoadSettings.SetMaxRows(csv.CurrentRecordIndex);
                        LoadSettings.SetColumnPrefix("parsing file...");
                        string[] values = new string[csv.FieldCount];
                        csv.CopyCurrentRecordTo(values);
                        // The string array is passed as the row's item array, and each value fills
                        // the column at the same position.
                        state.SourceTable.Rows.Add(values);
                    }
                }
            }
            LoadSettings.SetColumnPrefix("inserting data to container...");
            MethodInvoker miValue = state.MergeTable;
            if (pSyncInvoke != null && pSyncInvoke.InvokeRequired)
            {
                // When the setting is on, pending window messages are pumped and the thread waits
                // half a second before the merge is marshaled.
                if (LoadSettings.GetAllowEmptyRows()) { Application.DoEvents(); Thread.Sleep(500); }
                pSyncInvoke.Invoke(miValue, null);
            }
            else
            {
                miValue();
            }
        }
        /// <summary>
        /// Returns false when there is no clipboard text or no usable format. Otherwise it
        /// overwrites the file at archivePath with the text, deflate-compressed. A "GZip" entry
        /// stored as a MemoryStream is tried first, then as a string, then a resource-named format.
        /// </summary>
        bool PasteClipboardToArchive()
        {
            if (!HasClipboardText()) { return false; }
            MemoryStream str = null;
            string SortedRawData = string.Empty;
            IDataObject cdoMaster = Clipboard.GetDataObject();
            if (cdoMaster != null) { str = cdoMaster.GetData("GZip") as MemoryStream; }
            if (str != null)
            {
                // Trailing NUL characters are removed first, then any trailing CR and LF
                // characters, so "a,b\r\n\0\0" becomes "a,b".
                using (StreamReader sr = new StreamReader(str, Encoding.Default)) { SortedRawData = sr.ReadToEnd().TrimEnd('\0'); SortedRawData = SortedRawData.TrimEnd(System.Environment.NewLine.ToCharArray()); }
            }
            else
            {
                SortedRawData = cdoMaster.GetData("GZip") as string;
                if (string.IsNullOrEmpty(SortedRawData))
                {
                    SortedRawData = cdoMaster.GetData(ResourceStrings.ResolveString(-1196781543)) as string;
                    if (string.IsNullOrEmpty(SortedRawData)) { return false; }
                }
            }
            // Deleting first means File.Create always starts from an empty file.
            if (File.Exists(archivePath)) { File.Delete(archivePath); }
            using (FileStream chars = File.Create(archivePath))
            {
                using (DeflaterOutputStream s = new DeflaterOutputStream(chars))
                {
                    using (StreamWriter writer = new StreamWriter(s, Encoding.Default))
                    {
                        writer.Write(SortedRawData);
                        writer.Flush();
                    }
                }
            }
            return true;
        }
     /// <summary>
     /// Walks up the self-referencing MainTree relation and prepends each ancestor's name. Station
     /// "S1" under row "C", whose parent is "B", whose parent is root "A", gives
     /// outputFolder\A\B\C\S1. CreateDirectory also creates every missing level. A null row puts
     /// the station folder directly under outputFolder.
     /// </summary>
     internal void CreateTreeDirectories(string StationCaption, RawDataManager.RawDataContainer.MainTreeRow MainTreeId)
        {
            if (MainTreeId == null)
            {
                Directory.CreateDirectory(outputFolder + @"\" + StationCaption);
                return;
            }
            string fullname;
            fullname = MainTreeId.Name + @"\" + StationCaption;
            while (!MainTreeId.IsParentIdNull())
            {
                MainTreeId = (RawDataManager.RawDataContainer.MainTreeRow)MainTreeId.GetParentRow("FK_MainTree_MainTree");
                fullname = MainTreeId.Name + @"\" + fullname;
            }
            fullname = outputFolder + @"\" + fullname;
            Directory.CreateDirectory(fullname);
        }
        #region Methods Static
        /// <summary>
        /// Empties curDir depth-first but keeps curDir itself, so the caller deletes it afterwards.
        /// Each subfolder is emptied by recursion before Directory.Delete, which fails on a
        /// non-empty folder.
        /// </summary>
        static void DeleteDirectoryTree(string curDir)
        {
            string[] subDirs;
            DirectoryInfo foundSubDir = null;
            // This method populates the subDirs array with subdir found in curDir
            subDirs = Directory.GetDirectories(curDir);
            string[] rootDirs = subDirs;
            for (int dirs = 0; dirs < rootDirs.Length; dirs++)
            {
                foundSubDir = new DirectoryInfo(rootDirs[dirs]);
                // Recursively handle this subdir
                DeleteDirectoryTree(foundSubDir.FullName);
                Directory.Delete(foundSubDir.FullName);
            }
            string[] filelist = Directory.GetFiles(curDir);
            for (int files = 0; files < filelist.Length; files++)
            { 
                FileAttributes fa = File.GetAttributes(filelist[files]);
                // File.Delete refuses read-only files, so their attributes are reset to Normal
                // first.
                if ((fa & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) 
                { 
                    File.SetAttributes(filelist[files], FileAttributes.Normal);
                } 
                File.Delete(filelist[files]);
            }
        } 
        /// <summary>
        /// Key selectors and the result factory for a join between KeyedGroup and LookupRow
        /// sequences on their string keys.
        /// </summary>
        static string GetKey(KeyedGroup<string, DataRow> pair)
        {
            return pair.GetFirst();
        }
        static string GetLabelKey(LookupRow<string, DataRow> row)
        {
            return row.GetKey();
        }
        static JoinedRowPair2<KeyedGroup<string, DataRow>, LookupRow<string, DataRow>> MakeKeyPair(KeyedGroup<string, DataRow> pair, LookupRow<string, DataRow> row)
        {
            return new JoinedRowPair2<KeyedGroup<string, DataRow>, LookupRow<string, DataRow>>(pair, row);
        }
        /// <summary>
        /// The predicates and selectors below drive filtering, duplicate detection by grouping on
        /// the name or label, and joining of left and right keyed rows.
        /// </summary>
        static bool HasEmptyName(LeftKeyedRow<string, decimal, DataRow> row)
        {
            return string.IsNullOrEmpty(row.GetFirst());
        }
        static bool HasEmptyLabel(RightKeyedRow<string, decimal, DataRow> row)
        {
            return string.IsNullOrEmpty(row.GetFirst());
        }
        static string GetValuedName(LeftKeyedRow<string, decimal, DataRow> row)
        {
            return row.GetFirst();
        }
        static bool HasDuplicateNames(IGrouping<string, LeftKeyedRow<string, decimal, DataRow>> group)
        {
            return group.Count() > 1;
        }
        static string GetLabel(RightKeyedRow<string, decimal, DataRow> row)
        {
            return row.GetFirst();
        }
        static bool HasDuplicateLabels(IGrouping<string, RightKeyedRow<string, decimal, DataRow>> group)
        {
            return group.Count() > 1;
        }
        /// <summary>
        /// Matches decimal.MinValue, the value ReadCellDecimal returns for an empty or unparsable
        /// cell.
        /// </summary>
        static bool HasNoValue(LeftKeyedRow<string, decimal, DataRow> row)
        {
            return row.GetSecond() == new decimal(-1, -1, -1, true, 0);
        }
        static bool HasNoAmount(RightKeyedRow<string, decimal, DataRow> row)
        {
            return row.GetSecond() == new decimal(-1, -1, -1, true, 0);
        }
        static string GetItemName(LeftKeyedRow<string, decimal, DataRow> row)
        {
            return row.GetFirst();
        }
        static string GetItemLabel(RightKeyedRow<string, decimal, DataRow> row)
        {
            return row.GetFirst();
        }
        /// <summary>
        /// The joined pair is keyed by the left row's name.
        /// </summary>
        static JoinedRowPair<string, LeftKeyedRow<string, decimal, DataRow>, RightKeyedRow<string, decimal, DataRow>> MakeRowTriple(LeftKeyedRow<string, decimal, DataRow> left, RightKeyedRow<string, decimal, DataRow> right)
        {
            return new JoinedRowPair<string, LeftKeyedRow<string, decimal, DataRow>, RightKeyedRow<string, decimal, DataRow>>(left.GetFirst(), left, right);
        }
        /// <summary>
        /// Compares a resource-named column with resource-defined marker texts. IsSubtotalRow uses
        /// the same column with a different marker.
        /// </summary>
        static bool IsTotalRow(DataRow row)
        {
            return row.Field<string>(ResourceStrings.ResolveString(-1196759213)) == ResourceStrings.ResolveString(-1196773505);
        }
        static bool IsSubtotalRow(DataRow row)
        {
            return row.Field<string>(ResourceStrings.ResolveString(-1196759213)) == ResourceStrings.ResolveString(-1196773627);
        }
        #endregion
        #endregion
#region Methods Public
         public void HandleTable(DataTable pRawDataTbl)
        {
        }
        #endregion
#region Methods Override
         /// <summary>
         /// Any failure while deleting outputFolder is ignored, so Dispose does not throw.
         /// </summary>
         public void Dispose()
        {
            if (Directory.Exists(outputFolder)) 
            { 
                try
                {
                    DataImporter.DeleteDirectoryTree(outputFolder);
                    Directory.Delete(outputFolder);
                }
                catch { }
            }
        }
        #endregion
#region Nested Classess
            /// <summary>
            /// Compares the entry's Value, not its Key, with the trimmed expected value after
            /// converting both to upper case. A null expectedValue throws.
            /// </summary>
            sealed class StartDateFinder
            {
                public object expectedValue;
                public bool MatchesIgnoreCase(KeyValuePair<string, string> e)
                {
                    string key = e.Value.ToUpper();
                    bool RetVal = key == expectedValue.ToString().Trim().ToUpper();
                    return RetVal;
                }
            }
            /// <summary>
            /// Like StartDateFinder but case-sensitive, and only the expected text is trimmed.
            /// </summary>
            sealed class EndDateFinder
            {
                public object ExpectedText;
                public bool MatchesExact(KeyValuePair<string, string> e)
                {
                    string key = e.Value;
                    bool RetVal = key == ExpectedText.ToString().Trim();
                    return RetVal;
                }
            }
            /// <summary>
            /// Derives from CancelEventArgs, so a handler receiving it can also set Cancel.
            /// </summary>
            public sealed class ProgressEventArgs : CancelEventArgs
            {
                string sheetName;
                int recordIndex;
                int columnCount;
                int errorCount;
                int skippedCount;
                int totalCount;
                public string GetSheetName()
                {
                    return sheetName;
                }
                public void SetSheetName(string value)
                {
                    sheetName = value;
                }
                public int GetRecordIndex()
                {
                    return recordIndex;
                }
                public void SetRecordIndex(int value)
                {
                    recordIndex = value;
                }
                public int GetColumnCount()
                {
                    return columnCount;
                }
                public void SetColumnCount(int value)
                {
                    columnCount = value;
                }
                public int GetErrorCount()
                {
                    return errorCount;
                }
                public void SetErrorCount(int value)
                {
                    errorCount = value;
                }
                public int GetSkippedCount()
                {
                    return skippedCount;
                }
                public void SetSkippedCount(int value)
                {
                    skippedCount = value;
                }
                public int GetTotalCount()
                {
                    return totalCount;
                }
                public void SetTotalCount(int value)
                {
                    totalCount = value;
                }
            }
            sealed class SuffixTrimmer
            {
                public ComparisonContext columnSchema;
                public string expectedName;
                /// <summary>
                /// A row matches when its marker column does not hold the text IsSubtotalRow tests
                /// for and its first key column equals expectedName exactly.
                /// </summary>
                public bool MatchesRow(DataRow e)
                {
                    bool RetVal = e.Field<string>(ResourceStrings.ResolveString(-1196759213)) != ResourceStrings.ResolveString(-1196773627)
                        && e.Field<string>(columnSchema.KeyColumns[0].ColumnName) == expectedName;
                    return RetVal;
                }
            }
            /// <summary>
            /// Same comparison as StartDateFinder: the Value, upper-cased, against the trimmed,
            /// upper-cased expected key.
            /// </summary>
            sealed class ChangeDateFinder
            {
                public object expectedKey;
                public bool MatchesKeyIgnoreCase(KeyValuePair<string, string> e)
                {
                    string key = e.Value.ToUpper();
                    bool RetVal = key == expectedKey.ToString().Trim().ToUpper();
                    return RetVal;
                }
            }
            sealed partial class ImportState
            {
                public ProgressEventArgs CurrentEvent;
                public EnumerableRowCollection<KeyedGroup<string, DataRow>> Rows;
                public EnumerableRowCollection<LookupRow<string, DataRow>> labelledRows;
                public DataImporter Merger;
                public DataColumn keyColumn;
                public DataColumn labelColumn;
                public EventHandler<ProgressEventArgs> Progress;
                /// <summary>
                /// These delegates are static, so they are shared by every ImportState instance.
                /// </summary>
                static Func<LookupRow<string, DataRow>, string> labelSelector;
                static Func<KeyedGroup<string, DataRow>, string> KeySelector;
                public KeyedGroup<string, DataRow> MakeKey(DataRow e)
                {
                    // Keys are upper-cased and trimmed, and a fixed character sequence becomes a
                    // plain double quote, so keys that differ only in case or outer spaces are
                    // equal.
                    string Key = e[keyColumn].ToString().Replace("вЂњ", "\"").ToUpper().Trim();
                    KeyedGroup<string, DataRow> pRetKey = new KeyedGroup<string, DataRow>(Key, e);
                    return pRetKey;
                }
                public LookupRow<string, DataRow> MakeLabelKey(DataRow e)
                {
                    string Key = e[labelColumn].ToString().Replace("вЂњ", "\"").ToUpper().Trim();
                    LookupRow<string, DataRow> pRetKey = new LookupRow<string, DataRow>(Key, e);
                    return pRetKey;
                }
                /// <summary>
                /// Returns false without checking when ReportProgress returns true. Otherwise it
                /// returns true only if no labelled row's selected key equals this row's key. The
                /// labelled rows are scanned again on every call.
                /// </summary>
                public bool IsNewKey(KeyedGroup<string, DataRow> e)
                {
                    bool pRetValue = false;
                    if (!Merger.ReportProgress(Progress, CurrentEvent))
                    {
                        // The selector delegate is created once and then reused.
                        if (labelSelector == null) { labelSelector = SelectKey; }
                        pRetValue = !labelledRows.Select(labelSelector).Contains(e.GetFirst());
                    }
                    return pRetValue;
                }
            }
        #endregion
}
