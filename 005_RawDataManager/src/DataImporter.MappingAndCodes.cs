using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

using RawDataManager;
using Bramelor;
using Bramelor.Interconnect.Rates;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;
using System.Threading;
using System.Linq;

/// <summary>Класс для составления таблицы Результата по данным таблицы Сырых Данных в соответствии с заранее созданной Таблицей Маппинга</summary>
public sealed partial class DataImporter : IDisposable
{
    public void ProcessMapping(int mappingId, EventHandler<ProgressEventArgs> progressHandler, bool flag, out string[] resultTableNames)
    {
        System.Threading.Thread.CurrentThread.CurrentCulture = WeekDaysTimeTable.RecommendCulture;

        /// Если Таблица Вывода Сообщений ещё не была (пере)инициализирована, то выполняем действия по этому поводу
        if (this.dataContainer.MessageList.Rows.Count > 0) { this.dataContainer.MessageList.Rows.Clear(); }

        /// Подготавливаем шаблоны сообщений
        RawDataContainer.MessageListRow row = this.dataContainer.MessageList.NewMessageListRow(); row.MessageType = 0;
        // Two placeholder rows are always loaded first; the check before ImportRates compares the
        // row count with 2 to tell whether any message was added after them.
        this.dataContainer.MessageList.LoadDataRow(row.ItemArray, LoadOption.OverwriteChanges);
        row = this.dataContainer.MessageList.NewMessageListRow(); row.MessageType = 0;
        this.dataContainer.MessageList.LoadDataRow(row.ItemArray, LoadOption.OverwriteChanges);

        /// Если строка в Таблице Маппинга с указанным Id не найдена, то перехватываем системное оповещение и прерываем выполнение задачи.
        if (!MarkMappingPrimary(mappingId)) { row = this.dataContainer.MessageList.NewMessageListRow(); row.Message = "Index Id not found"; row.ParentRow = null; row.ResultRow = null; row.MessageType = 2; this.dataContainer.MessageList.LoadDataRow(row.ItemArray, LoadOption.OverwriteChanges); resultTableNames = new string[] { String.Empty }; return; }

        /// В противном случае, получаем строку Таблицы Маппинга и собственно обрабатываем её данные
        RawDataContainer.MappingTableRow mapping = this.dataContainer.MappingTable.FindById(mappingId);
        /// Делаем предварительную проверку
        DataView checkView = new DataView(this.dataContainer.Tables[mapping.TableName]); checkView.RowFilter = mapping.Filter;
        for (int i = 0; i < checkView.Count; i++)
        {
            /// Выбираем очередную строку из Таблицы Сырых Данных
            System.Data.DataRow rawRow = checkView[i].Row;
            /// Получаем макет названия колонки таблицы Сырых Данных, которая содержит кодовые значения
            string primaryColumn = mapping[mapping.PrimaryColumn] as string;
            /// Производим первичную проверку маппинга (отсутствие колонки, по которой происходит сопоставление кодов)
            if (primaryColumn == "[<None>]") { row = this.dataContainer.MessageList.NewMessageListRow(); row.Message = "Primary column not specified"; row.ParentRow = rawRow; row.ResultRow = rawRow; row.MessageType = 2; this.dataContainer.MessageList.LoadDataRow(row.ItemArray, LoadOption.OverwriteChanges); resultTableNames = new string[] { String.Empty }; return; }
            // The mapping stores column names in square brackets, e.g. "[Code]"; the first and
            // last characters are stripped to get the raw column name "Code".
            string primaryValue = String.Empty; if ((rawRow[primaryColumn.Substring(1, primaryColumn.Length - 2)] != null) && (rawRow[primaryColumn.Substring(1, primaryColumn.Length - 2)] != System.DBNull.Value)) { primaryValue = rawRow[primaryColumn.Substring(1, primaryColumn.Length - 2)].ToString(); }
            /// Производим вторичную проверку маппинга (отсутствие данных в колонке, по которой происходит сопоставление кодов)
            if (String.IsNullOrEmpty(primaryValue)) { row = this.dataContainer.MessageList.NewMessageListRow(); row.Message = "Primary column must not be empty"; row.ParentRow = rawRow; row.ResultRow = rawRow; row.MessageType = 2; this.dataContainer.MessageList.LoadDataRow(row.ItemArray, LoadOption.OverwriteChanges); resultTableNames = new string[] { String.Empty }; return; }
        }
        /// Объявляем и реализуем основной обрабатывающий элемент - метод доступа к Рейтинг-Менеджеру и способ преобразования данных для Результата
        DataTable resultTable = this.BuildMappedTable(mappingId);
        ProgressEventArgs progressArgs = new ProgressEventArgs();
        // The upper bound is set to 1 here, so the percentage in the loop is counter / 1 * 100 and
        // grows by 100 per row unless a handler changes the bound.
        if (progressHandler != null) { progressArgs.SetSheetName(String.Format("{0}/{1} записей", mappingId, this.dataContainer.Tables[mapping.TableName].Rows.Count)); progressArgs.SetRecordIndex(0); progressArgs.SetColumnCount(1); progressArgs.SetErrorCount(1); progressArgs.SetSkippedCount(0); progressArgs.SetTotalCount(this.dataContainer.Tables[mapping.TableName].Rows.Count); }
        int counter = 0;
        DataTable rawTable = this.dataContainer.Tables[mapping.TableName];
        // Only rows passing the mapping filter are mapped, as in the preliminary check above.
        DataView view = new DataView(rawTable); view.RowFilter = mapping.Filter;
        bool failed = false;
        for (int i = 0; i < view.Count; i++)
        {
            var dataRow = view[i].Row;
            if (progressHandler != null) { counter++; progressArgs.SetSkippedCount(counter); progressArgs.SetSheetName(String.Format("{0}/{1} записей", counter, progressArgs.GetErrorCount())); progressArgs.SetRecordIndex((int)((double)counter / (double)progressArgs.GetErrorCount() * 100.0)); progressHandler(this, progressArgs); }
            // Cancel ends the loop but not the method; the rows mapped so far are still imported
            // below.
            if (progressArgs.Cancel) { break; }
            try { this.WriteMappedRow(mapping, resultTable, dataRow); }
            catch (Exception ex)
            {
                row = this.dataContainer.MessageList.NewMessageListRow();
                // For the error message, the dial code and description cells are joined as "code:
                // description", skipping either one when its mapping is missing, "[<None>]" or
                // null in the row.
                string codeDescription = string.Empty; if (!String.IsNullOrEmpty(mapping["Dial_code"] as string) && (mapping.Dial_code != "[<None>]")) { string columnName = mapping.Dial_code.Substring(1, mapping.Dial_code.Length - 2); if ((dataRow[columnName] != null) && (dataRow[columnName] != System.DBNull.Value)) { codeDescription = dataRow[columnName].ToString(); } }
                if (!String.IsNullOrEmpty(mapping["Description"] as string) && (mapping.Description != "[<None>]")) { string columnName = mapping.Description.Substring(1, mapping.Description.Length - 2); if ((dataRow[columnName] != null) && (dataRow[columnName] != System.DBNull.Value)) { if (!String.IsNullOrEmpty(codeDescription)) { codeDescription += ": "; } codeDescription += dataRow[columnName].ToString(); } }
                // The first row that throws stops the whole mapping; its message is logged and an
                // array with one empty name is returned.
                row.CodDescr = codeDescription; row.Message = ex.Message; row.ParentRow = dataRow; row.ResultRow = dataRow; row.MessageType = 2; this.dataContainer.MessageList.LoadDataRow(row.ItemArray, LoadOption.OverwriteChanges); failed = true; break;
            }
        }
        if (failed) { resultTableNames = new string[] { String.Empty }; return; }
        /// Таблица Маппинга сообщала о критических ошибках в разборе данных с помощью инициализации RowError строки? Если да - заполняем Окно Сообщений (подразумевается, что по-умолчанию Таблица загружается без ошибок, в противном случае будет вывод не информативного сообщения, содержащего шаблоны)
        if (this.dataContainer.MessageList.Rows.Count != 2) { this.dataContainer.Tables.Add(resultTable); mapping.ResultTableName = this.ImportRates(new string[] { resultTable.TableName }, progressHandler, true); resultTableNames = new string[] { mapping.ResultTableName }; this.dataContainer.Tables.Remove(resultTable); }
        else
        /// В противном случае (Таблица Маппинга не вернула критические ошибки) продолжаем выполнение задачи
        {
            // The result table is put into the container only for the ImportRates call, which
            // finds it by name, and is removed afterwards.
            this.dataContainer.Tables.Add(resultTable);
            mapping.ResultTableName = this.ImportRates(new string[] { resultTable.TableName }, progressHandler, true);
            resultTableNames = new string[] { mapping.ResultTableName };
            this.dataContainer.Tables.Remove(resultTable);
        }
    }

    /// <summary>Разбирает коды в заданных колонках таблицы Сырых Данных и создаёт по ним новую таблицу.</summary>
    /// <returns>Имя созданной Таблицы, под которым она хранится в коллекции Tables</returns>
    public string CreateCodesTable(DataColumn[] columns, EventHandler<ProgressEventArgs> progressHandler)
    {
        if (this.dataContainer.MessageList.Rows.Count > 0) { this.dataContainer.MessageList.Rows.Clear(); }

        /// Подготавливаем шаблоны сообщений
        RawDataContainer.MessageListRow row = this.dataContainer.MessageList.NewMessageListRow(); row.MessageType = 0;
        this.dataContainer.MessageList.LoadDataRow(row.ItemArray, LoadOption.OverwriteChanges);
        row = this.dataContainer.MessageList.NewMessageListRow(); row.MessageType = 0;
        this.dataContainer.MessageList.LoadDataRow(row.ItemArray, LoadOption.OverwriteChanges);

        string tableName = string.Empty;
        // If the source table is named after an existing file path, the result is named from the
        // file name without its extension, e.g. "C:\rates\east.csv" gives "east_Converted".
        if (File.Exists(columns[0].Table.TableName))
        {
            FileInfo fileInfo = new FileInfo(columns[0].Table.TableName);
            tableName = fileInfo.Name.Substring(0, fileInfo.Name.Length - fileInfo.Extension.Length);
            tableName += "_Converted";
        }
        else
        {
            if (columns[0].Table.TableName.Contains("_Converted"))
            {
                // Everything from the first "_Converted" onward is cut before it is added back, so
                // "east_Converted2" gives "east_Converted" rather than
                // "east_Converted2_Converted"; the loop below then appends a free numeric suffix.
                tableName = columns[0].Table.TableName.Substring(0, columns[0].Table.TableName.IndexOf("_Converted"));
                tableName += "_Converted";
            }
            else { tableName = columns[0].Table.TableName + "_Converted"; }
        } string candidate = tableName; int suffix = 1;
        while (this.GetContainer().Tables.Contains(candidate)) { candidate = tableName + suffix.ToString(); suffix++; }; tableName = candidate;
        Bramelor.Interconnect.Rates.CodesParserForUnsafeRegex parser = new Bramelor.Interconnect.Rates.CodesParserForUnsafeRegex();
        // The parser takes its rules as name = "value" lines: the list and group delimiters, the
        // range delimiter, the texts it refuses or drops, and the prefix and postfixes of a code
        // group with a leading number.
        List<string> patterns = new List<string>(); patterns.Add("listDelimiters = \",|;\""); patterns.Add("groupDelimeters = \"()|[]\""); patterns.Add("groupInnerListDelimiters = \",|;\""); patterns.Add("rangeDelimeter = \"-\""); patterns.Add("notSupportedSourceText_regex = \"(?i)n/a\""); patterns.Add("redundantCodeText_regex = \"(?i)x+\""); patterns.Add("redundantCodePostfixForOneCodeAndCodesGroupWithLeadingNumber_regex = \"\\**\""); patterns.Add("redundantCodePrefixForOneCodeAndCodesGroupWithLeadingNumber = \"+\""); patterns.Add("mergeCodePostfixForCodesGroupWithLeadingNumber = \"/\"");
        RatesParser.InitCodesParams(patterns.ToArray());
        // The table is added to the container before it is filled so its name is taken; loading is
        // suspended until EndLoadData at the end.
        DataTable resultTable = new DataTable(tableName); this.GetContainer().Tables.Add(resultTable); resultTable.BeginLoadData();
        DataTable sourceTable = columns[0].Table; string[] values = new string[columns.Length];
        foreach (DataColumn column in sourceTable.Columns)
        {
            // The last of the given columns receives the parsed codes, so it is created as string
            // whatever its source type; every other column keeps its source type.
            if (column == columns[columns.Length - 1]) { resultTable.Columns.Add(column.ColumnName, typeof(string)); continue; }
            resultTable.Columns.Add(column.ColumnName, column.DataType);
        }
        /// Выделяем ресурсы под инициализацию полей событий
        ProgressEventArgs progressArgs = new ProgressEventArgs();
        int counter = 0;
        if (progressHandler != null) { progressArgs.SetSheetName("Сохранение в табличку Результата"); progressArgs.SetRecordIndex(0); progressArgs.SetColumnCount(1); progressArgs.SetErrorCount(1); progressArgs.SetSkippedCount(0); progressArgs.SetTotalCount(sourceTable.Rows.Count); }
        foreach (DataRow sourceRow in sourceTable.Rows)
        {
            /// Инициализируем разбор списка и вывода результата (в MDI-режиме) и разбор списка принудительной отмены выводом исключения
            if (progressHandler != null) { counter++; progressArgs.SetSkippedCount(counter); progressArgs.SetRecordIndex((int)((double)counter / (double)progressArgs.GetErrorCount() * 100.0)); progressHandler(this, progressArgs); }
            // Cancel is checked even without a handler; it then stays at its initial value since
            // no handler can set it.
            if (progressArgs.Cancel) { break; }
            for (int i = 0; i < columns.Length; i++)
            {
                values[i] = sourceRow[columns[i]].ToString();
            }
            string[] codes;
            string error;
            if (parser.TryParseCodes(values, out codes, out error))
            {
                // One result row is written per parsed code, copying every column outside the
                // given set; a row with three codes becomes three rows.
                for (int i = 0; i < codes.Length; i++)
                {
                    System.Data.DataRow newRow = resultTable.NewRow();
                    foreach (DataColumn sourceColumn in sourceTable.Columns)
                    {
                        if (!columns.Contains(sourceColumn)) { newRow[sourceColumn.ColumnName] = sourceRow[sourceColumn]; }
                        if (sourceColumn == columns[columns.Length - 1]) { newRow[sourceColumn.ColumnName] = codes[i]; }
                    }
                    resultTable.Rows.Add(newRow);
                }
            }
            else
            {
                System.Data.DataRow newRow = resultTable.NewRow();
                foreach (DataColumn sourceColumn in sourceTable.Columns)
                {
                    if (!columns.Contains(sourceColumn)) { newRow[sourceColumn.ColumnName] = sourceRow[sourceColumn]; }
                    if (sourceColumn == columns[columns.Length - 1])
                    {
                        // When parsing fails, the raw values of all given columns are kept in the
                        // code column joined by " ~+ ", e.g. "380" and "44" give "380 ~+ 44", and
                        // the same text goes to the message list as CodDescr.
                        string joined = string.Empty; for (int i = 0; i < values.Length; i++) { if (i != 0) { joined += " ~+ "; } joined += values[i]; }
                        newRow[sourceColumn.ColumnName] = joined; newRow.RowError = error;
                        RawDataContainer.MessageListRow errorRow = this.dataContainer.MessageList.NewMessageListRow(); errorRow.MessageType = 2; errorRow.CodDescr = joined; errorRow.Message = error; errorRow.ParentRow = sourceRow; errorRow.ResultRow = newRow; this.dataContainer.MessageList.LoadDataRow(errorRow.ItemArray, LoadOption.OverwriteChanges);
                    }
                }
                resultTable.Rows.Add(newRow);
            }
        }
        /// Перемещаем последнюю колонку в данные, содержащие телефонные номера, на место, которое было у исходной колонки
        for (int i = 0; i < columns.Length - 1; i++) { resultTable.Columns.Remove(columns[i].ColumnName); }
        /// Исходил из того, что порядок следования колонок в таблице имеет значение, а так же для того, что было реализовано союзом множеств для таблиц путей маршрутизации.
        System.Data.DataColumn codeColumn = resultTable.Columns[columns[columns.Length - 1].ColumnName];
        // An existing "Dial Code" column is renamed to the first free "Dial Code1", "Dial
        // Code2"... so the code column can take that name without a duplicate-name exception.
        if (resultTable.Columns.Contains("Dial Code"))
        {
            string freeName = "Dial Code"; int index = 1;
            while (resultTable.Columns.Contains(freeName)) { freeName = "Dial Code" + index.ToString(); index++; }
            resultTable.Columns["Dial Code"].ColumnName = freeName;
        } codeColumn.ColumnName = "Dial Code";
        /// Enable NotifyOnChanged Event
        resultTable.EndLoadData();
        return tableName;
    }
}
