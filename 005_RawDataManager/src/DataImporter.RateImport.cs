/*
 * Merges the rows of one or more already loaded source tables into a new result table shaped like
 * RatesImportTable, with one row per distinct code, and adds that table to the data container.
 * Rows are grouped by the trimmed, lowercased value of a code column chosen from the first table.
 * Within each group the first non-empty value of each column is kept after its type or format
 * check, and later values must agree with it. A group that disagrees or fails a check becomes one
 * error row per source row, each linked to a MessageList entry. MessageList is shared state: an
 * import run resets it, while a validation run moves the entries left from an earlier run onto the
 * new result rows.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Bramelor;
using static RawDataManager.RawDataContainer;
using RawDataManager.Entities.Enums;
#endregion

public sealed partial class DataImporter : IDisposable
{
    /// <summary>
    /// Analyzes and imports the specified tables.
    /// </summary>
    /// <param name="tables">The tables.</param>
    /// <param name="progressEventHandler">The progress event handler.</param>
    /// <param name="isDataValidation">if set to <c>true</c> [is data validation].</param>
    /// <returns></returns>
    public string ImportRates(string[] tables, EventHandler<ProgressEventArgs> progressEventHandler, bool isDataValidation)
    {
        // Pairs of (row an existing message points at, that message), filled only in a validation
        // run; as each group is processed, matching entries get their ResultRow moved to the new
        // result row and leave this list.
        var messageListRowResultRow = new List<KeyValuePair<DataRow, MessageListRow>>();
        // An import run starts MessageList afresh with two mstStart entries, while a validation
        // run keeps the existing list and only collects it.
        if (!isDataValidation)
        {
            if (dataContainer.MessageList.Rows.Count > 0)
            {
                dataContainer.MessageList.Rows.Clear();
            }

            var me = dataContainer.MessageList.NewMessageListRow();
            me.MessageType = (int)eMessageType.mstStart;
            // LoadDataRow with OverwriteChanges adds the new entry in the Unchanged state, so no
            // pending change is recorded for it.
            dataContainer.MessageList.LoadDataRow(me.ItemArray, LoadOption.OverwriteChanges);

            me = dataContainer.MessageList.NewMessageListRow();
            me.MessageType = (int)eMessageType.mstStart;
            dataContainer.MessageList.LoadDataRow(me.ItemArray, LoadOption.OverwriteChanges);
        }
        else
        {
            // Starts at index 2 to skip the two mstStart entries an import run places first; every
            // later entry is collected together with the row it currently points at.
            for (var k = 2; k < dataContainer.MessageList.Rows.Count; k++)
            {
                messageListRowResultRow.Add(new KeyValuePair<DataRow, MessageListRow>(dataContainer.MessageList[k].ResultRow, dataContainer.MessageList[k]));
            }
        }

        #region Разбор таблиц
        // Clone copies only the schema of RatesImportTable, so parsed starts empty with the same
        // columns and column types.
        var parsed = dataContainer.RatesImportTable.Clone();                // Таблица разбора
        var newTable = "ExchangedCodes";                                    // Создаем таблицу с разбором
        var s = 1;
        // Picks the first name not present in GetContainer(): "ExchangedCodes", then
        // "ExchangedCodes1", "ExchangedCodes2" and so on, so a name already taken there is not
        // reused.
        while (GetContainer().Tables.Contains(newTable))
        {
            newTable = "ExchangedCodes" + s++;
        }

        parsed.TableName = newTable;

        string codColumn = string.Empty;
        bool isSecurityExist = false;
        DataRow prevRow = null;
        // Maps each normalized code to every source row carrying it, across all the given tables.
        Dictionary<string, List<DataRow>> keyValuePairs = new Dictionary<string, List<DataRow>>();

        // qq counts the rows grouped so far and later serves as the progress total.
        var qq = 0;
        for (var i = 0; i < tables.Length; i++)
        {
            // The first table fixes the code column: "Номенклатурный код" is preferred over
            // "NomenclatureCode" when both exist, and every later table must contain the same
            // column.
            if (codColumn == string.Empty)
            {
                if (dataContainer.Tables[tables[i]].Columns.Contains("Номенклатурный код")) codColumn = "Номенклатурный код";
                else if (dataContainer.Tables[tables[i]].Columns.Contains("NomenclatureCode"))
                    codColumn = "NomenclatureCode";
                else
                {
                    // A table without the code column stops the whole run; its first row, if it
                    // has one, is kept to anchor the error message.
                    isSecurityExist = true;
                    if (dataContainer.Tables[tables[i]].Rows.Count > 0) prevRow = dataContainer.Tables[tables[i]].Rows[0];
                    break;
                }
            }
            else
            {
                if (!dataContainer.Tables[tables[i]].Columns.Contains(codColumn))
                {
                    isSecurityExist = true;
                    if (dataContainer.Tables[tables[i]].Rows.Count > 0) prevRow = dataContainer.Tables[tables[i]].Rows[0];
                    break;
                }
            }

            for (var j = 0; j < dataContainer.Tables[tables[i]].Rows.Count; j++)
            {
                // Keys are trimmed and lowercased, so " AB1" and "ab1 " land in the same group,
                // even when they come from different tables.
                var key = dataContainer.Tables[tables[i]].Rows[j][codColumn].ToString().ToLower().Trim();
                if (!keyValuePairs.ContainsKey(key)) keyValuePairs.Add(key, new List<DataRow>());
                keyValuePairs[key].Add(dataContainer.Tables[tables[i]].Rows[j]);
            }

            qq = qq + dataContainer.Tables[tables[i]].Rows.Count;
        }

        // On a missing code column the result table is dropped and a single mstValidationFalse
        // entry is logged against prevRow, which is null when that table is empty. The empty
        // string tells the caller that no table was added.
        if (isSecurityExist)
        {
            var idatext = dataContainer.MessageList.NewMessageListRow();
            idatext.Message = "Нужно перезагрузить данные";
            idatext.ParentRow = prevRow;
            idatext.ResultRow = prevRow;
            idatext.MessageType = (int)eMessageType.mstValidationFalse;

            dataContainer.MessageList.LoadDataRow(idatext.ItemArray, LoadOption.OverwriteChanges);
            return String.Empty;
        }

        // BeginLoadData suspends notifications, index upkeep and constraint checks until
        // EndLoadData, so rows can be added first and filled in afterwards below.
        parsed.BeginLoadData();

        // Used only to test-parse schedule strings in the WeekDaysTimeTableFull branch; the same
        // instance is reused for every row.
        WeekDaysTimeTable weekDaysTimeTable = new WeekDaysTimeTable();
        weekDaysTimeTable.CurrentCulture = WeekDaysTimeTable.RecommendCulture;

        var pea = new ProgressEventArgs();
        var v = 0;
        // The opening event reports 0 of qq processed; ColumnCount is set to the message-type
        // value of the run kind, either mstValidation or mstImport.
        if (progressEventHandler != null)
        {
            if (isDataValidation)
            {
                pea.SetSheetName(string.Format("Проверка данных {0} из {1}...", v, qq));
                pea.SetColumnCount((int)eMessageType.mstValidation);
            }
            else
            {
                pea.SetSheetName(string.Format("Преобразование данных  {0} из {1}...", v, qq));
                pea.SetColumnCount((int)eMessageType.mstImport);
            }

            pea.SetRecordIndex(0);
            pea.SetErrorCount(1);
            pea.SetSkippedCount(0);
            pea.SetTotalCount(qq);
            progressEventHandler(this, pea);
        }

        #region Разбор кодов из импортируемого файла
        // Each group yields either one merged row or, on any conflict or bad value, one error row
        // per source row.
        foreach (KeyValuePair<string, List<DataRow>> keyValuePair in keyValuePairs)
        {
            var newrow = parsed.NewRow();                                    // Новая строка
            var message = string.Empty;

            if (progressEventHandler != null)
            {
                // Progress advances by whole groups: with qq = 200 and 50 rows handled so far,
                // RecordIndex = 50 / 200 * 100 = 25.
                v += keyValuePair.Value.Count;
                pea.SetSkippedCount(v);
                pea.SetRecordIndex((int)(Convert.ToDouble(v) / Convert.ToDouble(pea.GetTotalCount()) * 100));
                if (isDataValidation)
                {
                    pea.SetSheetName(string.Format("Проверка данных {0} из {1}...", v, qq));
                }
                else
                {
                    pea.SetSheetName(string.Format("Преобразование данных  {0} из {1}...", v, qq));
                }

                progressEventHandler(this, pea);
            }

            // A handler that sets Cancel ends the loop; groups already handled stay in parsed, and
            // the table is still finished, registered and named below.
            if (pea.Cancel) break;

            // Walks the columns of the result schema and, for each column, every source row of the
            // group. Source tables lacking the column and empty cells are skipped, so the first
            // non-empty value fills newrow and later ones are checked against it.
            for (var k = 0; k < parsed.Columns.Count; k++)
            {
                for (var j = 0; j < keyValuePair.Value.Count; j++)
                {
                    if (!keyValuePair.Value[j].Table.Columns.Contains(parsed.Columns[k].ColumnName)) continue;
                    if (keyValuePair.Value[j][parsed.Columns[k].ColumnName] == null
                        || keyValuePair.Value[j][parsed.Columns[k].ColumnName] == System.DBNull.Value
                        || keyValuePair.Value[j][parsed.Columns[k].ColumnName].ToString().Length == 0) continue;

                    // Only the exact trimmed spellings "РОССИЯ" and "Россия" pass, so "россия" is
                    // rejected; since any accepted value is one of these two, the case-insensitive
                    // comparison below treats them as equal.
                    if (parsed.Columns[k].ColumnName == "Страна")
                    {
                        var s1 = keyValuePair.Value[j][parsed.Columns[k].ColumnName].ToString().Trim();

                        if (s1 != "РОССИЯ" && s1 != "Россия")
                        {
                            message = "Параметр \"страна\" не равен \"Россия\": " + s1 + ResourceStrings.GetString(-1196755043);
                        }
                        else
                        {
                            if (newrow[parsed.Columns[k].ColumnName] == null ||
                                newrow[parsed.Columns[k].ColumnName] == System.DBNull.Value ||
                                newrow[parsed.Columns[k].ColumnName].ToString().Length == 0)
                            {
                                newrow[parsed.Columns[k].ColumnName] = s1;
                            }
                            else
                            {
                                if (!string.Equals(newrow[parsed.Columns[k].ColumnName].ToString(), s1, StringComparison.OrdinalIgnoreCase))
                                {
                                    message = "Параметр \"страна\" не равен \"Россия\": " + s1 + ResourceStrings.GetString(-1196755043);
                                }
                            }
                        }
                    }
                    else if (parsed.Columns[k].ColumnName == "Номенклатурный код")
                    {
                        var s1 = keyValuePair.Value[j][parsed.Columns[k].ColumnName].ToString().Trim();

                        long l;
                        // NumberStyles.None admits digits only, so "00123" passes while "-5", "+5"
                        // and "1 234" fail. The trimmed text is stored rather than the parsed
                        // number, and later rows are not compared with it.
                        if (!Int64.TryParse(s1, NumberStyles.None, WeekDaysTimeTable.RecommendCulture, out l))
                        {
                            message = "Номенклатурный код не целое число: " + s1 + ". Недопустимые символы";
                        }
                        else
                        {
                            if (newrow[parsed.Columns[k].ColumnName] == null
                                || newrow[parsed.Columns[k].ColumnName] == System.DBNull.Value
                                || newrow[parsed.Columns[k].ColumnName].ToString().Length == 0)
                            {
                                newrow[parsed.Columns[k].ColumnName] = s1;
                            }
                        }
                    }
                    else if (parsed.Columns[k].ColumnName == "NomenclatureCode")
                    {
                        var s1 = keyValuePair.Value[j][parsed.Columns[k].ColumnName].ToString().Trim();
                        // Compared with ordinal, case-sensitive !=, so "AB1" and "ab1", which
                        // share a group through the lowercased key, are reported as a conflict.
                        if (newrow[parsed.Columns[k].ColumnName] == null
                            || newrow[parsed.Columns[k].ColumnName] == System.DBNull.Value
                            || newrow[parsed.Columns[k].ColumnName].ToString().Length == 0)
                        {
                            newrow[parsed.Columns[k].ColumnName] = s1;
                        }
                        else
                        {
                            if (newrow[parsed.Columns[k].ColumnName].ToString() != s1)
                            {
                                message = ResourceStrings.GetString(-1196755410) + s1 + ResourceStrings.GetString(-1196755341);
                            }
                        }
                    }
                    else if (parsed.Columns[k].ColumnName == ResourceStrings.GetString(-1196769541))
                    {
                        // Same rule as the text columns around it: the first non-empty value is
                        // stored, and any later value that differs by even one character or by
                        // case sets the conflict message.
                        var s1 = keyValuePair.Value[j][parsed.Columns[k].ColumnName].ToString().Trim();
                        if (newrow[parsed.Columns[k].ColumnName] == null
                            || newrow[parsed.Columns[k].ColumnName] == System.DBNull.Value
                            || newrow[parsed.Columns[k].ColumnName].ToString().Length == 0)
                        {
                            newrow[parsed.Columns[k].ColumnName] = s1;
                        }
                        else
                        {
                            if (newrow[parsed.Columns[k].ColumnName].ToString() != s1)
                            {
                                message = ResourceStrings.GetString(-1196755270) + s1 + ResourceStrings.GetString(-1196755341);
                            }
                        }
                    }
                    else if (parsed.Columns[k].ColumnName == ResourceStrings.GetString(-1196769580))
                    {
                        var s1 = keyValuePair.Value[j][parsed.Columns[k].ColumnName].ToString().Trim();
                        if (newrow[parsed.Columns[k].ColumnName] == null
                            || newrow[parsed.Columns[k].ColumnName] == System.DBNull.Value
                            || newrow[parsed.Columns[k].ColumnName].ToString().Length == 0)
                        {
                            newrow[parsed.Columns[k].ColumnName] = s1;
                        }
                        else
                        {
                            if (newrow[parsed.Columns[k].ColumnName].ToString() != s1)
                            {
                                message = ResourceStrings.GetString(-1196755299) + s1 + ResourceStrings.GetString(-1196755341);
                            }
                        }
                    }
                    else if (parsed.Columns[k].ColumnName == ResourceStrings.GetString(-1196769594))
                    {
                        var s1 = keyValuePair.Value[j][parsed.Columns[k].ColumnName].ToString().Trim();
                        if (newrow[parsed.Columns[k].ColumnName] == null
                            || newrow[parsed.Columns[k].ColumnName] == System.DBNull.Value
                            || newrow[parsed.Columns[k].ColumnName].ToString().Length == 0)
                        {
                            newrow[parsed.Columns[k].ColumnName] = s1;
                        }
                        else
                        {
                            if (newrow[parsed.Columns[k].ColumnName].ToString() != s1)
                            {
                                message = ResourceStrings.GetString(-1196755314) + s1 + ResourceStrings.GetString(-1196755341);
                            }
                        }
                    }
                    else if (parsed.Columns[k].ColumnName == ResourceStrings.GetString(-1196773266)
                        || parsed.Columns[k].ColumnName == ResourceStrings.GetString(-1196773283)
                        || parsed.Columns[k].ColumnName == ResourceStrings.GetString(-1196773312)
                        || parsed.Columns[k].ColumnName == ResourceStrings.GetString(-1196773193)
                        || parsed.Columns[k].ColumnName == ResourceStrings.GetString(-1196773190))
                    {
                        // For decimal columns, both the current culture's decimal separator and
                        // "." are rewritten to RecommendCulture's separator before parsing, so
                        // "1.5" and a locally formatted value read the same. NumberStyles.Any also
                        // accepts signs, group separators, currency symbols and exponents.
                        var s1 = keyValuePair.Value[j][parsed.Columns[k].ColumnName].ToString().Trim();
                        s1 = s1.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, WeekDaysTimeTable.RecommendCulture.NumberFormat.NumberDecimalSeparator);
                        s1 = s1.Replace(".", WeekDaysTimeTable.RecommendCulture.NumberFormat.NumberDecimalSeparator);

                        decimal d;
                        if (!decimal.TryParse(s1, NumberStyles.Any, WeekDaysTimeTable.RecommendCulture, out d))
                        {
                            message = ResourceStrings.GetString(-1196755205) + s1 + ". Недопустимые символы";
                        }
                        else
                        {
                            if (newrow[parsed.Columns[k].ColumnName] == null
                                || newrow[parsed.Columns[k].ColumnName] == System.DBNull.Value
                                || newrow[parsed.Columns[k].ColumnName].ToString().Length == 0)
                            {
                                newrow[parsed.Columns[k].ColumnName] = d;
                            }
                            else
                            {
                                // A stored decimal is compared by value, so "1.5" and "1.50"
                                // agree, while "1.5" and "1.6" are a conflict.
                                if (!newrow[parsed.Columns[k].ColumnName].Equals(d))
                                {
                                    message = ResourceStrings.GetString(-1196755652) + s1 + ResourceStrings.GetString(-1196755341);
                                }
                            }
                        }
                    }
                    else if (parsed.Columns[k].ColumnName == "WeekDaysTimeTableFull")
                    {
                        var s1 = keyValuePair.Value[j][parsed.Columns[k].ColumnName].ToString().Trim();
                        var failed = false;
                        try
                        {
                            // Assigning the string to WeekDaysTimeTableFullString serves as the
                            // validity check; any exception marks the schedule invalid, and the
                            // value is then not stored.
                            weekDaysTimeTable.WeekDaysTimeTableFullString = s1;
                        }
                        catch
                        {
                            message = @"Не верное расписание доставки!";
                            failed = true;
                        }

                        if (!failed)
                        {
                            if (newrow[parsed.Columns[k].ColumnName] == null
                                || newrow[parsed.Columns[k].ColumnName] == System.DBNull.Value
                                || newrow[parsed.Columns[k].ColumnName].ToString().Length == 0)
                            {
                                newrow[parsed.Columns[k].ColumnName] = s1;
                            }
                            else
                            {
                                string result1 = newrow[parsed.Columns[k].ColumnName].ToString();
                                var result = string.Empty;
                                // Merges two schedules position by position, with '0' acting as a
                                // blank: "1020" and "0023" give "1023", while "1" against "2" at
                                // the same place is a conflict that leaves the stored schedule
                                // unchanged. s1 is indexed up to the stored string's length, so it
                                // must be at least that long, and any extra characters of s1 are
                                // dropped.
                                for (var ii = 0; ii < result1.Length; ii++)
                                {
                                    if (result1[ii] != '0' && s1[ii] != '0' && result1[ii] != s1[ii])
                                    {
                                        message = @"Не все расписания доставки равны другим аналитикам";
                                        result = string.Empty;
                                        break;
                                    }
                                    else
                                    {
                                        if (result1[ii] != '0')
                                            result = result + result1[ii];
                                        else
                                            if (s1[ii] != '0')
                                                result = result + s1[ii];
                                            else
                                                result = result + '0';
                                    }
                                }

                                // result stays empty only after a conflict, so the stored schedule
                                // is replaced only by a successful merge.
                                if (result.Length > 0)
                                {
                                    newrow[parsed.Columns[k].ColumnName] = result;
                                }
                            }
                        }
                    }
                    else if (parsed.Columns[k].ColumnName == ResourceStrings.GetString(-1196769994))
                    {
                        var s1 = keyValuePair.Value[j][parsed.Columns[k].ColumnName].ToString().Trim();
                        if (newrow[parsed.Columns[k].ColumnName] == null
                            || newrow[parsed.Columns[k].ColumnName] == System.DBNull.Value
                            || newrow[parsed.Columns[k].ColumnName].ToString().Length == 0)
                        {
                            newrow[parsed.Columns[k].ColumnName] = s1;
                        }
                        else
                        {
                            if (newrow[parsed.Columns[k].ColumnName].ToString() != s1)
                            {
                                message = ResourceStrings.GetString(-1196755646) + s1 + ResourceStrings.GetString(-1196755341);
                            }
                        }
                    }
                    else if (parsed.Columns[k].ColumnName == ResourceStrings.GetString(-1196770014))
                    {
                        var s1 = keyValuePair.Value[j][parsed.Columns[k].ColumnName].ToString().Trim();
                        if (newrow[parsed.Columns[k].ColumnName] == null
                            || newrow[parsed.Columns[k].ColumnName] == System.DBNull.Value
                            || newrow[parsed.Columns[k].ColumnName].ToString().Length == 0)
                        {
                            newrow[parsed.Columns[k].ColumnName] = s1;
                        }
                        else
                        {
                            if (newrow[parsed.Columns[k].ColumnName].ToString() != s1)
                            {
                                message = ResourceStrings.GetString(-1196755543) + s1 + ResourceStrings.GetString(-1196755341);
                            }
                        }
                    }
                    else if (parsed.Columns[k].ColumnName == ResourceStrings.GetString(-1196770022))
                    {
                        var s1 = keyValuePair.Value[j][parsed.Columns[k].ColumnName].ToString().Trim();
                        DateTime dat;
                        // Dates are parsed with RecommendCulture, and a stored DateTime is
                        // compared with Equals on ticks, so two spellings of the same moment
                        // agree.
                        if (!DateTime.TryParse(s1, WeekDaysTimeTable.RecommendCulture, DateTimeStyles.None, out dat))
                        {
                            message = ResourceStrings.GetString(-1196755460) + s1 + ". Недопустимые символы";
                        }
                        else
                        {
                            if (newrow[parsed.Columns[k].ColumnName] == null
                                || newrow[parsed.Columns[k].ColumnName] == System.DBNull.Value
                                || newrow[parsed.Columns[k].ColumnName].ToString().Length == 0)
                            {
                                newrow[parsed.Columns[k].ColumnName] = dat;
                            }
                            else
                            {
                                if (!newrow[parsed.Columns[k].ColumnName].Equals(dat))
                                {
                                    message = ResourceStrings.GetString(-1196755909) + s1 + ResourceStrings.GetString(-1196755341);
                                }
                            }
                        }
                    }
                    else if (parsed.Columns[k].ColumnName == ResourceStrings.GetString(-1196769964))
                    {
                        var s1 = keyValuePair.Value[j][parsed.Columns[k].ColumnName].ToString().Trim();
                        DateTime dat;
                        if (!DateTime.TryParse(s1, WeekDaysTimeTable.RecommendCulture, DateTimeStyles.None, out dat))
                        {
                            message = ResourceStrings.GetString(-1196755944) + s1 + ". Недопустимые символы";
                        }
                        else
                        {
                            if (newrow[parsed.Columns[k].ColumnName] == null
                                || newrow[parsed.Columns[k].ColumnName] == System.DBNull.Value
                                || newrow[parsed.Columns[k].ColumnName].ToString().Length == 0)
                            {
                                newrow[parsed.Columns[k].ColumnName] = dat;
                            }
                            else
                            {
                                if (!newrow[parsed.Columns[k].ColumnName].Equals(dat))
                                {
                                    message = ResourceStrings.GetString(-1196755877) + s1 + ResourceStrings.GetString(-1196755341);
                                }
                            }
                        }
                    }
                    else if (parsed.Columns[k].ColumnName == ResourceStrings.GetString(-1196769862))
                    {
                        var s1 = keyValuePair.Value[j][parsed.Columns[k].ColumnName].ToString().Trim();
                        if (newrow[parsed.Columns[k].ColumnName] == null
                            || newrow[parsed.Columns[k].ColumnName] == System.DBNull.Value
                            || newrow[parsed.Columns[k].ColumnName].ToString().Length == 0)
                        {
                            newrow[parsed.Columns[k].ColumnName] = s1;
                        }
                        else
                        {
                            if (newrow[parsed.Columns[k].ColumnName].ToString() != s1)
                            {
                                message = ResourceStrings.GetString(-1196755780) + s1 + ResourceStrings.GetString(-1196755341);
                            }
                        }
                    }

                    // Once a message is set, the row loop for the current column stops. The column
                    // loop goes on and message is never cleared, so each later column has only its
                    // first usable row checked, and a later error can replace the text.
                    if (!string.IsNullOrEmpty(message))
                    {
                        break;
                    }
                }
            }

            // A clean group becomes one merged row, and pending message entries that pointed at
            // any of its source rows are moved to that row.
            if (string.IsNullOrEmpty(message))
            {
                parsed.Rows.Add(newrow);
                for (var j = 0; j < keyValuePair.Value.Count; j++)
                {
                    // Iterates backwards so that removing an entry does not shift the entries
                    // still to be visited.
                    for (var i = messageListRowResultRow.Count - 1; i >= 0; i--)
                    {
                        if (messageListRowResultRow[i].Key == keyValuePair.Value[j])
                        {
                            messageListRowResultRow[i].Value.ResultRow = newrow;
                            messageListRowResultRow.Remove(messageListRowResultRow[i]);
                        }
                    }
                }
            }
            else
            {
                // A failing group keeps every source row visible: each gets its own result row
                // carrying RowError, plus a mstValidationFalse entry tagged with the group's code
                // key.
                var drs = new DataRow[keyValuePair.Value.Count];

                for (var j = 0; j < keyValuePair.Value.Count; j++)
                {
                    drs[j] = parsed.NewRow();
                    parsed.Rows.Add(drs[j]);
                    drs[j].RowError = message;

                    var idatext = dataContainer.MessageList.NewMessageListRow();

                    idatext.CodDescr = keyValuePair.Key;
                    idatext.Message = message;
                    // When the source row has an "Источник" cell holding a DataRow, the message
                    // uses that row as its parent; otherwise it uses the source row itself.
                    if (keyValuePair.Value[j].Table.Columns.Contains("Источник") && (keyValuePair.Value[j]["Источник"] as System.Data.DataRow) != null)
                    {
                        idatext.ParentRow = keyValuePair.Value[j]["Источник"] as DataRow;
                    }
                    else
                    {
                        idatext.ParentRow = keyValuePair.Value[j];
                    }

                    idatext.ResultRow = drs[j];
                    idatext.MessageType = (int)eMessageType.mstValidationFalse;
                    dataContainer.MessageList.LoadDataRow(idatext.ItemArray, LoadOption.OverwriteChanges);

                    for (var i = messageListRowResultRow.Count - 1; i >= 0; i--)
                    {
                        if (messageListRowResultRow[i].Key == keyValuePair.Value[j])
                        {
                            messageListRowResultRow[i].Value.ResultRow = drs[j];
                            messageListRowResultRow.Remove(messageListRowResultRow[i]);
                        }
                    }
                }

                // Copies source values into the error rows so the rejected data stays visible.
                // Matching column types are copied directly; decimal and DateTime targets are
                // parsed from text as in the checks above and left empty when parsing fails; any
                // other type mismatch is skipped.
                for (var j = 0; j < parsed.Columns.Count; j++)
                {
                    for (var k = 0; k < keyValuePair.Value.Count; k++)
                    {
                        if (!keyValuePair.Value[k].Table.Columns.Contains(parsed.Columns[j].ColumnName)) continue;
                        if ((keyValuePair.Value[k][parsed.Columns[j].ColumnName] == null
                            || keyValuePair.Value[k][parsed.Columns[j].ColumnName] == System.DBNull.Value
                            || String.IsNullOrEmpty(keyValuePair.Value[k][parsed.Columns[j].ColumnName].ToString()))) continue;

                        if (drs[k].Table.Columns[parsed.Columns[j].ColumnName].DataType ==
                            keyValuePair.Value[k].Table.Columns[parsed.Columns[j].ColumnName].DataType)
                                drs[k][parsed.Columns[j].ColumnName] = keyValuePair.Value[k][parsed.Columns[j].ColumnName];
                        else if (drs[k].Table.Columns[parsed.Columns[j].ColumnName].DataType == typeof(Decimal))
                        {
                            var s1 = keyValuePair.Value[k][parsed.Columns[j].ColumnName].ToString().Trim();

                            s1 = s1.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator,
                                WeekDaysTimeTable.RecommendCulture.NumberFormat.NumberDecimalSeparator);
                            s1 = s1.Replace(".", WeekDaysTimeTable.RecommendCulture.NumberFormat.NumberDecimalSeparator);

                            decimal d;
                            if (decimal.TryParse(s1, NumberStyles.Any, WeekDaysTimeTable.RecommendCulture, out d))
                                drs[k][parsed.Columns[j].ColumnName] = d;
                        }
                        else if (drs[k].Table.Columns[parsed.Columns[j].ColumnName].DataType == typeof(DateTime))
                        {
                            var s1 = keyValuePair.Value[k][parsed.Columns[j].ColumnName].ToString().Trim();

                            DateTime dat;
                            if (DateTime.TryParse(s1, WeekDaysTimeTable.RecommendCulture, DateTimeStyles.None, out dat))
                                drs[k][parsed.Columns[j].ColumnName] = dat;
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        // Columns are collected first and removed afterwards, because removing from parsed.Columns
        // inside its own foreach would break the enumeration.
        List<DataColumn> columnsForDelete = new List<DataColumn>();

        foreach (DataColumn column in parsed.Columns)
        {
            var removeTable = true;
            // A column survives only if at least one row has a non-empty value in it; when there
            // are no rows at all, every column is dropped.
            for (var j = 0; j < parsed.Rows.Count; j++)
            {
                if (parsed.Rows[j][column] == null
                    || parsed.Rows[j][column] == System.DBNull.Value
                    || string.IsNullOrEmpty(parsed.Rows[j][column].ToString())) continue;
                removeTable = false;
                break;
            }

            if (removeTable)
            {
                columnsForDelete.Add(column);
            }
        }

        foreach (DataColumn dataColumn in columnsForDelete)
        {
            parsed.Columns.Remove(dataColumn);
        }

        // EndLoadData restores constraint checking and index upkeep, so a constraint broken by the
        // rows added above is reported at this point.
        parsed.EndLoadData();

        // Добавление таблицы разбора кодов
        dataContainer.Tables.Add(parsed);

        // The caller gets the generated name to find the table in dataContainer; the empty string
        // is returned only on the missing-code-column path, and a cancelled run still returns the
        // name.
        return parsed.TableName;
    }
}
