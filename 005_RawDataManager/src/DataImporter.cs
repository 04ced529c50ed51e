/*
 * Imports raw report files into a working folder under the roaming application data directory and
 * exports tables from one shared data container as delimited text, compressed text, compressed XML
 * or a fixed-layout schedule text. An import runs in three steps: BeginImport pastes the clipboard
 * on the UI thread when an invoker needs it, BeginCopyFile checks the extension and copies the
 * file under a name not yet used, and LoadFile then runs in the background on that copy. Every
 * export reads a named table from the container held by the single instance from GetInstance.
 * WriteScheduleFile also replaces the container's message list with one status message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Globalization;

using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Bramelor;
using Bramelor.Excel.CSV;

public sealed partial class DataImporter : IDisposable
{
    /// <summary>
    /// Exports read their tables from this container and WriteScheduleFile writes status messages
    /// into it; GetContainer hands out this same reference, not a copy.
    /// </summary>
    private RawDataManager.RawDataContainer dataContainer;
    /// <summary>
    /// The leading backslash is trimmed because Path.Combine returns the second argument alone when
    /// it is rooted, which would drop the application data folder.
    /// </summary>
    private string outputFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ResourceStrings.ResolveString(-1196759217).TrimStart('\\'));
    /// <summary>
    /// BeginImport passes this path to BeginCopyFile as the source file.
    /// </summary>
    private string archivePath = string.Empty;
    private ImportSettings settings = new ImportSettings();
    private List<string> reservedColumnNames = new List<string>();

    /// <summary>
    /// The constructor is private, so the single instance is only reached through GetInstance. The
    /// archive path is joined by plain concatenation, so any separator has to come from the
    /// resolved string itself. CreateDirectory returns the working folder whether or not it already
    /// existed, and EnsureDirectories then builds the subfolders inside it.
    /// </summary>
    private DataImporter(RawDataManager.RawDataContainer container)
    {
        archivePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + ResourceStrings.ResolveString(-1196759108);
        dataContainer = container;
        EnsureDirectories(Directory.CreateDirectory(outputFolder), ResourceStrings.ResolveString(-1196770438));
    }

    private static DataImporter instance = null;
    /// <summary>
    /// The first call creates the instance with a new empty container; every later call returns
    /// that same instance and container.
    /// </summary>
    public static DataImporter GetInstance()
    {
        if (instance == null)
        {
            instance = new DataImporter(new RawDataManager.RawDataContainer());
        }
        return instance;
    }

    public RawDataManager.RawDataContainer GetContainer()
    {
        return dataContainer;
    }

    public ImportSettings GetSettings()
    {
        // A copy is returned so that edits by the caller leave the stored settings unchanged until
        // SetSettings is called.
        return settings.Copy();
    }
    public void SetSettings(ImportSettings value)
    {
        // The object is stored as given, so later edits to it by the caller do change the stored
        // settings.
        settings = value;
    }
    public string GetDataFolder()
    {
        return outputFolder;
    }

    /// <summary>
    /// Builds one folder under the root and three subfolders inside it. CreateDirectory also
    /// creates missing parents and does nothing for folders that already exist, so calling this
    /// again is harmless.
    /// </summary>
    public void EnsureDirectories(DirectoryInfo rootDirectory, string folderName)
    {
        Directory.CreateDirectory(rootDirectory.FullName + ResourceStrings.ResolveString(-1196759126) + folderName);
        Directory.CreateDirectory(rootDirectory.FullName + ResourceStrings.ResolveString(-1196759126) + folderName + ResourceStrings.ResolveString(-1196759150));
        Directory.CreateDirectory(rootDirectory.FullName + ResourceStrings.ResolveString(-1196759126) + folderName + ResourceStrings.ResolveString(-1196759167));
        Directory.CreateDirectory(rootDirectory.FullName + ResourceStrings.ResolveString(-1196759126) + folderName + ResourceStrings.ResolveString(-1196759049));
    }

    public IAsyncResult BeginImport(ImportSettings importSettings, ISynchronizeInvoke invoker, out string copiedPath)
    {
        Func<bool> pasteClipboard = new Func<bool>(() => { return PasteClipboardToArchive(); });
        // Clipboard access needs an STA (UI) thread. When the invoker reports InvokeRequired,
        // Invoke runs the paste on the invoker's thread and waits for it, and the boxed bool is
        // unboxed. A null invoker pastes on the calling thread.
        bool bIsPasted = (invoker != null && invoker.InvokeRequired) ? (bool)invoker.Invoke(pasteClipboard, null) : PasteClipboardToArchive();
        if (!bIsPasted)
        {
            // A failed paste stops the import before any file is copied or loaded.
            throw new FormatException(ResourceStrings.ResolveString(-1196759067));
        }

        return BeginCopyFile(archivePath, importSettings, invoker, out copiedPath);
    }
    public IAsyncResult BeginCopyFile(string sourcePath, ImportSettings importSettings, ISynchronizeInvoke invoker, out string copiedPath)
    {
        FileInfo fiRawReport = new FileInfo(sourcePath);
        // FileInfo.Extension includes the dot, and the comparison is ordinal and case-sensitive,
        // so an extension that differs only in letter case is rejected.
        if (fiRawReport.Extension != ResourceStrings.ResolveString(-1196778438) && fiRawReport.Extension != ResourceStrings.ResolveString(-1196778449))
        {
            throw new FormatException(ResourceStrings.ResolveString(-1196759098));
        }
        string fileName = fiRawReport.Name;
        string strWorkPathFilename = outputFolder + ResourceStrings.ResolveString(-1196759516) + fileName;
        int counter = 1;
        // Appends a counter to the base name until the name is free. For example, if a.x and a1.x
        // already exist in the folder, the loop tries a1.x and then a2.x, and copies to a2.x.
        while (File.Exists(strWorkPathFilename))
        {
            fileName = fiRawReport.Name.Substring(0, fiRawReport.Name.Length - fiRawReport.Extension.Length) + counter + fiRawReport.Extension;
            strWorkPathFilename = outputFolder + ResourceStrings.ResolveString(-1196759516) + fileName;
            counter++;
        }

        copiedPath = strWorkPathFilename;
        // File.Copy does not overwrite, but the loop above has already chosen a name that did not
        // exist.
        File.Copy(fiRawReport.FullName, strWorkPathFilename);
        Action<string, ImportSettings, ISynchronizeInvoke> loadFileAction = new Action<string, ImportSettings, ISynchronizeInvoke>(LoadFile);
        // LoadFile runs asynchronously on the copy, not on the source, so the original file is
        // never changed by the load.
        return loadFileAction.BeginInvoke(strWorkPathFilename, importSettings, invoker, null, null);
    }

    public bool HasClipboardText()
    {
        IDataObject iData = Clipboard.GetDataObject();
        // A null data object counts as no text. Otherwise the result is whether data in the
        // resolved format is present.
        bool bIsExistClipboardData = iData != null ? iData.GetDataPresent(ResourceStrings.ResolveString(-1196759535)) : false;
        return bIsExistClipboardData;
    }

    /// <summary>
    /// Exports every column in table order, with a header row, in the current culture. The
    /// DataTableCollection string indexer returns null for an unknown name, so a bad table name
    /// fails when its Columns are read.
    /// </summary>
    public void ExportCsv(string tableName, string filePath, ExportFormat format, bool overwrite)
    {
        DataTableCollection vDataTables = dataContainer.Tables;
        string[] colList = new string[vDataTables[tableName].Columns.Count];
        for (int i = 0; i < dataContainer.Tables[tableName].Columns.Count; i++)
        {
            colList[i] = dataContainer.Tables[tableName].Columns[i].ColumnName;
        }

        ExportTableDefault(tableName, filePath, colList, format, true, overwrite);
    }

    /// <summary>
    /// Refuses to replace an existing file unless overwrite is set, and File.Create below truncates
    /// the file when it is replaced.
    /// </summary>
    public void WriteTableToFile(string tableName, string filePath, string[] columnNames, ExportFormat format, bool includeHeader, bool overwrite, CultureInfo culture, string separator)
    {
        if (File.Exists(filePath) && !overwrite)
        {
            throw new IOException(ResourceStrings.ResolveString(-1196759525));
        }

        // When no separator is given, the culture's list separator is used, for example "," for
        // en-US or ";" for de-DE. When the culture is null, the separator is passed on unchanged.
        if (culture != null && string.IsNullOrEmpty(separator))
        {
            separator = culture.TextInfo.ListSeparator;
        }

        DataTable vDataTable = dataContainer.Tables[tableName];
        // AcceptChanges commits pending edits in the shared container's table: deleted rows are
        // removed and all rows become Unchanged before they are written.
        vDataTable.AcceptChanges();
        using (FileStream vFileStream = File.Create(filePath))
        {
            // None writes plain delimited text and Zip writes the same text deflate-compressed.
            // Any other format writes the table as deflate-compressed XML.
            if (format == ExportFormat.None || format == ExportFormat.Zip)
            {
                Stream cZipStream = null;
                if (format == ExportFormat.Zip)
                {
                    cZipStream = new DeflaterOutputStream(vFileStream);
                }
                else
                {
                    cZipStream = vFileStream;
                }

                // Encoding.Default is the system ANSI code page on .NET Framework. Disposing the
                // writer closes the wrapped stream, and for the deflater stream that completes the
                // compressed data.
                using (TextWriter vTextWriter = new StreamWriter(cZipStream, Encoding.Default))
                {
                    if (culture != null)
                    {
                        // CurrentCulture is set on the CsvWriter type and not on an instance, so
                        // it stays in effect for later writes. A null culture leaves the previous
                        // value in place.
                        CsvWriter.CurrentCulture = culture;
                    }

                    CsvWriter.WriteToStream(vTextWriter, vDataTable, columnNames, includeHeader, true, separator);
                }
            }
            else
            {
                using (DeflaterOutputStream vZipStream = new DeflaterOutputStream(vFileStream))
                {
                    using (TextWriter vTextWriter = new StreamWriter(vZipStream, Encoding.Default))
                    {
                        vDataTable.WriteXml(vTextWriter);
                    }
                }
            }
        }
    }
    public void ExportTableDefault(string tableName, string filePath, string[] columnNames, ExportFormat format, bool includeHeader, bool overwrite)
    {
        // Passes an empty separator so that the current culture's list separator is used.
        WriteTableToFile(tableName, filePath, columnNames, format, includeHeader, overwrite, CultureInfo.CurrentCulture, string.Empty);
    }
    /// <summary>
    /// Splits text into the first regex match and the rest of the text. The rest has every
    /// occurrence of the match removed, is trimmed, and has each remaining space turned into a
    /// comma: with match K, "K 1 2" gives "1,2", "K 1 K" gives "1", and "K 1  2" gives "1,,2". The
    /// match then goes through seven replacements in a fixed order, each working on the output of
    /// the one before. A match that is only whitespace gives two empty outputs.
    /// </summary>
    private void SplitCodeAndNumber(string text, out string matched, out string rest)
    {
        if (Regex.IsMatch(text, ResourceStrings.ResolveString(-1196759433)))
        {
            matched = Regex.Match(text, ResourceStrings.ResolveString(-1196759433)).Value.Trim();
            if (matched.Length == 0)
            {
                rest = string.Empty;
            }
            else
            {
                rest = text.Replace(matched, string.Empty).Trim().Replace(' ', ',');
                matched = matched.Replace(ResourceStrings.ResolveString(-1196759452), ResourceStrings.ResolveString(-1196759442));
                matched = matched.Replace(ResourceStrings.ResolveString(-1196759471), ResourceStrings.ResolveString(-1196759461));
                matched = matched.Replace(ResourceStrings.ResolveString(-1196759486), ResourceStrings.ResolveString(-1196759372));
                matched = matched.Replace(ResourceStrings.ResolveString(-1196759361), ResourceStrings.ResolveString(-1196759391));
                matched = matched.Replace(ResourceStrings.ResolveString(-1196759384), ResourceStrings.ResolveString(-1196759406));
                matched = matched.Replace(ResourceStrings.ResolveString(-1196759419), ResourceStrings.ResolveString(-1196759409));
                matched = matched.Replace(ResourceStrings.ResolveString(-1196759306), ResourceStrings.ResolveString(-1196759304));
            }
        }
        else
        {
            matched = rest = string.Empty;
        }
    }

    /// <summary>
    /// Collects every column of the table in order and writes the schedule file with all of them
    /// selected.
    /// </summary>
    public void ExportTableColumns(string tableName, string filePath)
    {
        DataTableCollection vDataTables = dataContainer.Tables;
        string[] colList = new string[vDataTables[tableName].Columns.Count];
        for (int i = 0; i < colList.Length; i++)
        {
            colList[i] = dataContainer.Tables[tableName].Columns[i].ColumnName;
        }

        WriteScheduleFile(tableName, colList, filePath);
    }

    /// <summary>
    /// Writes a fixed-layout text file with two header lines and then one line per schedule entry
    /// of each row in the table's DefaultView, so that view's current sort and filter decide which
    /// rows appear and in what order. If the required column is not among columnNames, no file is
    /// written; the message list then holds only a type 2 message that names the target file.
    /// </summary>
    public void WriteScheduleFile(string tableName, string[] columnNames, string outputPath)
    {
        DataTable vDataTable = dataContainer.Tables[tableName];
        if (!columnNames.Contains(ResourceStrings.ResolveString(-1196769639)))
        {
            // Loading is suspended while the list is cleared and refilled, so that it ends with
            // exactly one message.
            dataContainer.MessageList.BeginLoadData();
            if (dataContainer.MessageList.Rows.Count > 0)
            {
                dataContainer.MessageList.Rows.Clear();
            }

            RawDataManager.RawDataContainer.MessageListRow errorRow = dataContainer.MessageList.NewMessageListRow();
            FileInfo target = new FileInfo(outputPath);
            errorRow.Message = ResourceStrings.ResolveString(-1196759325) + target.Name + ResourceStrings.ResolveString(-1196759759);
            errorRow.MessageType = 2;
            // LoadDataRow adds the values from the detached new row and overwrites any existing
            // row with the same key.
            dataContainer.MessageList.LoadDataRow(errorRow.ItemArray, LoadOption.OverwriteChanges);
            dataContainer.MessageList.EndLoadData();
            return;
        }

        StringBuilder sb = new StringBuilder();
        sb.Append(ResourceStrings.ResolveString(-1196759790) + Environment.NewLine
                         + ResourceStrings.ResolveString(-1196759797) + Environment.NewLine);

        List<KeyValuePair<int, string>> vMappingTableColIndexPairList = new List<KeyValuePair<int, string>>();
        // The helper parses each row's full schedule string. Its culture's list separator, first
        // character only, is used below to split each day's text.
        WeekDaysTimeTable cWeekDaysTimeTable = new WeekDaysTimeTable();
        cWeekDaysTimeTable.CurrentCulture = WeekDaysTimeTable.RecommendCulture;

        foreach (DataRowView vDataRowView in vDataTable.DefaultView)
        {
            DataRow vDataRow = vDataRowView.Row;
            // Each (key, value) pair collected for a row becomes one output line, so the list is
            // cleared for every row.
            vMappingTableColIndexPairList.Clear();

            // Each index from 1 to 5 whose text is not empty is split into pieces, and every piece
            // becomes a pair with that index. For example, if index 2 gives "a;b" with ";" as the
            // separator, the row yields the lines (2,"a") and (2,"b"). A row where all five are
            // empty yields no line.
            if (columnNames.Contains(ResourceStrings.ResolveString(-1196773207)))
            {
                cWeekDaysTimeTable.WeekDaysTimeTableFullString = vDataRow[ResourceStrings.ResolveString(-1196773207)].ToString();
                for (int i = 1; i <= 5; i++)
                {
                    if (cWeekDaysTimeTable.ToString(i).Length > 0)
                    {
                        string[] t = cWeekDaysTimeTable.ToString(i).Split(cWeekDaysTimeTable.CurrentCulture.TextInfo.ListSeparator[0]);
                        for (int j = 0; j < t.Length; j++)
                        {
                            vMappingTableColIndexPairList.Add(new KeyValuePair<int, string>(i, t[j]));
                        }
                    }
                }
            }
            else
            {
                // Without the schedule column the helper gets a string of 336 zeros, and a single
                // pair (1, empty) makes exactly one line for the row.
                cWeekDaysTimeTable.WeekDaysTimeTableFullString = new string('0', 336);
                vMappingTableColIndexPairList.Add(new KeyValuePair<int, string>(1, string.Empty));
            }

            for (int i = 0; i < vMappingTableColIndexPairList.Count; i++)
            {
                string strMatched;
                string strRest;
                // An empty pair value gives an empty match and rest, so those two fields are
                // written empty.
                SplitCodeAndNumber(vMappingTableColIndexPairList[i].Value, out strMatched, out strRest);

                // The line begins with two empty fields. Every field, filled or empty, ends with
                // one copy of the terminator string appended here.
                sb.Append(ResourceStrings.ResolveString(-1196777029));
                sb.Append(ResourceStrings.ResolveString(-1196777029));

                // Each field is written only if it was requested, the table has that column and
                // the value is not DBNull; otherwise an empty field is written. The
                // Columns.Contains test is needed because the DataRow indexer throws for an
                // unknown column name.
                if (columnNames.Contains(ResourceStrings.ResolveString(-1196769623)) && vDataTable.Columns.Contains(ResourceStrings.ResolveString(-1196769623)) && vDataRow[ResourceStrings.ResolveString(-1196769623)] != null && vDataRow[ResourceStrings.ResolveString(-1196769623)] != DBNull.Value)
                {
                    string strValue = vDataRow[ResourceStrings.ResolveString(-1196769623)].ToString().Trim();
                    // Two exact trimmed values are replaced by fixed text. Any other value is
                    // written as it is, untrimmed.
                    if (strValue == ResourceStrings.ResolveString(-1196759707))
                    {
                        sb.Append(ResourceStrings.ResolveString(-1196759699));
                    }
                    else if (strValue == ResourceStrings.ResolveString(-1196759725))
                    {
                        sb.Append(ResourceStrings.ResolveString(-1196759717));
                    }
                    else
                    {
                        sb.Append(vDataRow[ResourceStrings.ResolveString(-1196769623)].ToString() + ResourceStrings.ResolveString(-1196777029));
                    }
                }
                else
                {
                    sb.Append(ResourceStrings.ResolveString(-1196777029));
                }

                if (columnNames.Contains(ResourceStrings.ResolveString(-1196769655)) && vDataTable.Columns.Contains(ResourceStrings.ResolveString(-1196769655)) && vDataRow[ResourceStrings.ResolveString(-1196769655)] != null && vDataRow[ResourceStrings.ResolveString(-1196769655)] != DBNull.Value)
                {
                    // Copies of the terminator inside the value are replaced so that the value
                    // cannot split into extra fields.
                    string strValue = vDataRow[ResourceStrings.ResolveString(-1196769655)].ToString().Replace(ResourceStrings.ResolveString(-1196777029), ResourceStrings.ResolveString(-1196777053));
                    sb.Append(strValue + ResourceStrings.ResolveString(-1196777029));
                }
                else
                {
                    sb.Append(ResourceStrings.ResolveString(-1196777029));
                }

                if (columnNames.Contains(ResourceStrings.ResolveString(-1196769639)) && vDataTable.Columns.Contains(ResourceStrings.ResolveString(-1196769639)) && vDataRow[ResourceStrings.ResolveString(-1196769639)] != null && vDataRow[ResourceStrings.ResolveString(-1196769639)] != DBNull.Value)
                {
                    sb.Append(vDataRow[ResourceStrings.ResolveString(-1196769639)].ToString() + ResourceStrings.ResolveString(-1196777029));
                }
                else
                {
                    sb.Append(ResourceStrings.ResolveString(-1196777029));
                }

                // The column name is the prefix plus the pair's key, so key 3 reads the column
                // whose name ends in "3". Each line therefore takes the numbered column that
                // matches its index.
                if (columnNames.Contains(ResourceStrings.ResolveString(-1196774881) + vMappingTableColIndexPairList[i].Key.ToString()) && vDataTable.Columns.Contains(ResourceStrings.ResolveString(-1196774881) + vMappingTableColIndexPairList[i].Key.ToString()) && vDataRow[ResourceStrings.ResolveString(-1196774881) + vMappingTableColIndexPairList[i].Key.ToString()] != null && vDataRow[ResourceStrings.ResolveString(-1196774881) + vMappingTableColIndexPairList[i].Key.ToString()] != DBNull.Value)
                {
                    sb.Append(vDataRow[ResourceStrings.ResolveString(-1196774881) + vMappingTableColIndexPairList[i].Key.ToString()].ToString() + ResourceStrings.ResolveString(-1196777029));
                }
                else
                {
                    sb.Append(ResourceStrings.ResolveString(-1196777029));
                }

                if (columnNames.Contains(ResourceStrings.ResolveString(-1196769994)) && vDataTable.Columns.Contains(ResourceStrings.ResolveString(-1196769994)) && vDataRow[ResourceStrings.ResolveString(-1196769994)] != null && vDataRow[ResourceStrings.ResolveString(-1196769994)] != DBNull.Value)
                {
                    sb.Append(vDataRow[ResourceStrings.ResolveString(-1196769994)].ToString() + ResourceStrings.ResolveString(-1196777029));
                }
                else
                {
                    sb.Append(ResourceStrings.ResolveString(-1196777029));
                }

                if (columnNames.Contains(ResourceStrings.ResolveString(-1196770022)) && vDataTable.Columns.Contains(ResourceStrings.ResolveString(-1196770022)) && vDataRow[ResourceStrings.ResolveString(-1196770022)] != null && vDataRow[ResourceStrings.ResolveString(-1196770022)] != DBNull.Value)
                {
                    sb.Append(vDataRow[ResourceStrings.ResolveString(-1196770022)].ToString() + ResourceStrings.ResolveString(-1196777029));
                }
                else
                {
                    sb.Append(ResourceStrings.ResolveString(-1196777029));
                }

                if (columnNames.Contains(ResourceStrings.ResolveString(-1196769964)) && vDataTable.Columns.Contains(ResourceStrings.ResolveString(-1196769964)) && vDataRow[ResourceStrings.ResolveString(-1196769964)] != null && vDataRow[ResourceStrings.ResolveString(-1196769964)] != DBNull.Value)
                {
                    sb.Append(vDataRow[ResourceStrings.ResolveString(-1196769964)].ToString() + ResourceStrings.ResolveString(-1196777029));
                }
                else
                {
                    sb.Append(ResourceStrings.ResolveString(-1196777029));
                }

                if (columnNames.Contains(ResourceStrings.ResolveString(-1196770014)) && vDataTable.Columns.Contains(ResourceStrings.ResolveString(-1196770014)) && vDataRow[ResourceStrings.ResolveString(-1196770014)] != null && vDataRow[ResourceStrings.ResolveString(-1196770014)] != DBNull.Value)
                {
                    sb.Append(vDataRow[ResourceStrings.ResolveString(-1196770014)].ToString() + ResourceStrings.ResolveString(-1196777029));
                }
                else
                {
                    sb.Append(ResourceStrings.ResolveString(-1196777029));
                }

                // The rest and then the match from SplitCodeAndNumber fill these two fields.
                if (strRest.Length > 0)
                {
                    sb.Append(strRest + ResourceStrings.ResolveString(-1196777029));
                }
                else
                {
                    sb.Append(ResourceStrings.ResolveString(-1196777029));
                }

                if (strMatched.Length > 0)
                {
                    sb.Append(strMatched + ResourceStrings.ResolveString(-1196777029));
                }
                else
                {
                    sb.Append(ResourceStrings.ResolveString(-1196777029));
                }

                if (columnNames.Contains(ResourceStrings.ResolveString(-1196769862)) && vDataTable.Columns.Contains(ResourceStrings.ResolveString(-1196769862)) && vDataRow[ResourceStrings.ResolveString(-1196769862)] != null && vDataRow[ResourceStrings.ResolveString(-1196769862)] != DBNull.Value)
                {
                    // The value is compared after Trim and a culture-sensitive ToUpper, so the
                    // match ignores letter case. A value with no match is written in its original,
                    // untrimmed form.
                    string strValue = vDataRow[ResourceStrings.ResolveString(-1196769862)].ToString().Trim().ToUpper();
                    if (strValue == ResourceStrings.ResolveString(-1196759734))
                    {
                        sb.Append(ResourceStrings.ResolveString(-1196759621));
                    }
                    else if (strValue == ResourceStrings.ResolveString(-1196759636))
                    {
                        sb.Append(ResourceStrings.ResolveString(-1196759651));
                    }
                    else if (strValue == ResourceStrings.ResolveString(-1196759674))
                    {
                        sb.Append(ResourceStrings.ResolveString(-1196759670));
                    }
                    else if (strValue == ResourceStrings.ResolveString(-1196759560))
                    {
                        sb.Append(ResourceStrings.ResolveString(-1196759571));
                    }
                    else if (strValue == ResourceStrings.ResolveString(-1196759594))
                    {
                        sb.Append(ResourceStrings.ResolveString(-1196759592));
                    }
                    else
                    {
                        sb.Append(vDataRow[ResourceStrings.ResolveString(-1196769862)].ToString() + ResourceStrings.ResolveString(-1196777029));
                    }
                }
                else
                {
                    sb.Append(ResourceStrings.ResolveString(-1196777029));
                }

                // Keys 1 to 5 are written as 0 to 4, followed by one empty field.
                sb.Append((vMappingTableColIndexPairList[i].Key - 1).ToString() + ResourceStrings.ResolveString(-1196777029));
                sb.Append(ResourceStrings.ResolveString(-1196777029));

                if (columnNames.Contains(ResourceStrings.ResolveString(-1196769541)) && vDataTable.Columns.Contains(ResourceStrings.ResolveString(-1196769541)) && vDataRow[ResourceStrings.ResolveString(-1196769541)] != null && vDataRow[ResourceStrings.ResolveString(-1196769541)] != DBNull.Value)
                {
                    string strValue = vDataRow[ResourceStrings.ResolveString(-1196769541)].ToString().Replace(ResourceStrings.ResolveString(-1196777029), ResourceStrings.ResolveString(-1196777053));
                    sb.Append(strValue + ResourceStrings.ResolveString(-1196777029));
                }
                else
                {
                    sb.Append(ResourceStrings.ResolveString(-1196777029));
                }

                if (columnNames.Contains(ResourceStrings.ResolveString(-1196769580)) && vDataTable.Columns.Contains(ResourceStrings.ResolveString(-1196769580)) && vDataRow[ResourceStrings.ResolveString(-1196769580)] != null && vDataRow[ResourceStrings.ResolveString(-1196769580)] != DBNull.Value)
                {
                    string strValue = vDataRow[ResourceStrings.ResolveString(-1196769580)].ToString().Replace(ResourceStrings.ResolveString(-1196777029), ResourceStrings.ResolveString(-1196777053));
                    sb.Append(strValue + ResourceStrings.ResolveString(-1196777029));
                }
                else
                {
                    sb.Append(ResourceStrings.ResolveString(-1196777029));
                }

                if (columnNames.Contains(ResourceStrings.ResolveString(-1196769594)) && vDataTable.Columns.Contains(ResourceStrings.ResolveString(-1196769594)) && vDataRow[ResourceStrings.ResolveString(-1196769594)] != null && vDataRow[ResourceStrings.ResolveString(-1196769594)] != DBNull.Value)
                {
                    string strValue = vDataRow[ResourceStrings.ResolveString(-1196769594)].ToString().Replace(ResourceStrings.ResolveString(-1196777029), ResourceStrings.ResolveString(-1196777053));
                    sb.Append(strValue + ResourceStrings.ResolveString(-1196777029));
                }
                else
                {
                    sb.Append(ResourceStrings.ResolveString(-1196777029));
                }

                // The same column as the line's second field is written again as its last field.
                if (columnNames.Contains(ResourceStrings.ResolveString(-1196769655)) && vDataTable.Columns.Contains(ResourceStrings.ResolveString(-1196769655)) && vDataRow[ResourceStrings.ResolveString(-1196769655)] != null && vDataRow[ResourceStrings.ResolveString(-1196769655)] != DBNull.Value)
                {
                    string strValue = vDataRow[ResourceStrings.ResolveString(-1196769655)].ToString().Replace(ResourceStrings.ResolveString(-1196777029), ResourceStrings.ResolveString(-1196777053));
                    sb.Append(strValue + ResourceStrings.ResolveString(-1196777029));
                }
                else
                {
                    sb.Append(ResourceStrings.ResolveString(-1196777029));
                }

                sb.Append(Environment.NewLine);
            }
        }

        // The whole text is built in memory before the file is opened, so an exception while rows
        // are formatted leaves no file. File.Create replaces an existing file without the
        // overwrite check that WriteTableToFile makes.
        using (FileStream ostrm = File.Create(outputPath))
        {
            using (StreamWriter writer = new StreamWriter(ostrm))
            {
                writer.Write(sb.ToString());
                writer.Flush();

                // The success message, type 0 and naming the written file, replaces any earlier
                // messages once the text has been flushed.
                dataContainer.MessageList.BeginLoadData();
                if (dataContainer.MessageList.Rows.Count > 0)
                {
                    dataContainer.MessageList.Rows.Clear();
                }

                RawDataManager.RawDataContainer.MessageListRow ml = dataContainer.MessageList.NewMessageListRow();
                FileInfo output = new FileInfo(outputPath);
                ml.Message = ResourceStrings.ResolveString(-1196759603) + output.Name + ResourceStrings.ResolveString(-1196760001);
                ml.MessageType = 0;
                dataContainer.MessageList.LoadDataRow(ml.ItemArray, LoadOption.OverwriteChanges);
                dataContainer.MessageList.EndLoadData();
            }
        }
    }
    /// <summary>
    /// Finds the mapping row by id and returns false if none is found. Otherwise it sets
    /// PrimaryColumn to the first resolved column name when that field holds a value that is
    /// neither empty nor one specific resolved value, and to the second column name in every other
    /// case.
    /// </summary>
    private bool MarkMappingPrimary(int mappingId)
    {
        RawDataManager.RawDataContainer.MappingTableDataTable vMappingTable = dataContainer.MappingTable;
        RawDataManager.RawDataContainer.MappingTableRow vMappingTableRow = vMappingTable.FindById(mappingId);
        if (vMappingTableRow == null)
        {
            return false;
        }
        if (vMappingTableRow[ResourceStrings.ResolveString(-1196769639)] != null && vMappingTableRow[ResourceStrings.ResolveString(-1196769639)] != DBNull.Value && vMappingTableRow.Dial_code != ResourceStrings.ResolveString(-1196760036) && vMappingTableRow.Dial_code.Length != 0)
        {
            vMappingTableRow.PrimaryColumn = ResourceStrings.ResolveString(-1196769639);
        }
        else
        {
            vMappingTableRow.PrimaryColumn = ResourceStrings.ResolveString(-1196769655);
        }

        // The row was already checked for null above, so this is always true here.
        bool bIsValueValid = vMappingTableRow != null;
        return bIsValueValid;
    }
}
