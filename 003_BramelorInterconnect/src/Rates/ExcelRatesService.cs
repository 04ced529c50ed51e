/*
 * Runs a rate-sheet add-in workbook inside Excel and hands rate data to an external helper
 * process. The install methods write the add-in from an embedded resource to disk, open it in the
 * target Excel instance and delete the file; other methods look it up by its workbook name. The
 * public decompose and code-parser methods install the add-in only if it is missing, call its VBA
 * procedures through XlsVbaReport, read its ServiceLog sheet into MessageItem objects, and close
 * the add-in again only if they opened it. The private overloads and MappingServicePreProcess put
 * ranges into DataSets, write them as deflate-compressed XML with schema under the local
 * application-data folder, and start a helper executable from the assembly's folder on that file.
 * A static dictionary of Excel instances, keyed by process id, is emptied by a timer handler that
 * quits or kills instances left with no open workbooks.
 */
#region Using

using System;
using System.Text;
using System.Reflection;
using System.IO;
using System.Linq;
using Bramelor.Interconnect.Demo;

#endregion

namespace Bramelor.Interconnect.Rates
{
    /// <summary>
    /// Сервис относящийся к обработке данных тарифего плана в Excel.
    /// С помощью этого сервиса выполняются операции: 
    ///     • Проверяется установка сервиса
    ///     • Установка сервиса для Excel 
    ///     • Разложение прейс-листа и разбор кодов
    ///     • Сопоставление тарифного плана с общей таблицей
    /// </summary>
    public static class ExcelRatesService
    {
        /// <summary>
        /// Reports whether the add-in workbook is open in this Excel instance. It asks the
        /// Workbooks collection for the name built from _excelServiceFileName plus ".xla". Install,
        /// uninstall, the VBA-calling wrappers and BreakCurrentOperation all rely on this
        /// name-based lookup.
        /// </summary>
        public static bool IsBrameLorRatesServiceInstaled(this Bramelor.Excel.Interop.Application application)
        {
            bool flag = false;
            try
            {
                // The Workbooks indexer throws when no workbook has this name. The empty catch
                // turns that, or any other exception from the call, into false, so the method
                // never throws.
                object serviceBook = application.Workbooks[_excelServiceFileName + ".xla"];
                flag = true;
            }
            catch { }
            return flag;
        }

        /// <summary>
        /// Installs the add-in into one Excel instance. It does nothing if the add-in is already
        /// open or the assembly holds no such resource. Otherwise it copies the resource bytes to a
        /// file and has Excel open that file.
        /// </summary>
        public static void InstalBrameLorRatesService(this Bramelor.Excel.Interop.Application application)
        {
            // Skipping here keeps a second copy from being opened when the add-in is already
            // loaded.
            if (IsBrameLorRatesServiceInstaled(application)) return;
            // A build that carries no add-in opens nothing, and the add-in's procedures then
            // report that they are missing, as 001's ExcelService does.
            if (Assembly.GetExecutingAssembly().GetManifestResourceInfo("Bramelor.Interconnect." + _excelServiceFileName + ".xla") == null) return;
            // The resource name is the assembly's "Bramelor.Interconnect." prefix followed by the
            // same base name and extension that the workbook lookup uses, so a change to
            // _excelServiceFileName changes both.
            byte[] bs = Bramelor.Excel.ExtentionMetods.GetResource(Assembly.GetExecutingAssembly(), "Bramelor.Interconnect." + _excelServiceFileName + ".xla");
            string serviceFileName = string.Empty;
            // File.Create takes a relative path, so the file is created in the process's current
            // directory. Any file already there under this name is overwritten.
            using (FileStream fs = File.Create(_excelServiceFileName + ".xla"))
            {
                for (int i = 0; i < bs.Length; i++)
                {
                    fs.WriteByte(((byte)(bs[i])));
                }
                // fs.Name holds the full path of the created file. Capturing it inside the using
                // block means Excel gets an absolute path, and the same path is used for the
                // delete afterwards.
                serviceFileName = fs.Name;
            }
            // The temporary file is deleted as soon as Open returns. After that, the add-in can
            // only be found through the Workbooks collection under its file name.
            Bramelor.Excel.Interop.ExcelExtensions.Open(application.Workbooks, serviceFileName, true);
            File.Delete(serviceFileName);
        }

        /// <summary>
        /// Moves a saved workbook into a new Excel instance that has the add-in, and returns the
        /// reopened workbook through newWorkbook. Alerts and screen updating are switched off on
        /// the old instance first, so the save and close run without prompts.
        /// </summary>
        public static void InstalBrameLorRatesService(this Bramelor.Excel.Interop.Workbook workbook, out Bramelor.Excel.Interop.Workbook newWorkbook)
        {
            Bramelor.Excel.Interop.Application application = workbook.Application;

            // The old DisplayAlerts value is kept so it can be put back. It is restored only when
            // the old instance still has workbooks open afterwards.
            bool dicplayAlert = application.DisplayAlerts;
            application.DisplayAlerts = false;
            application.ScreenUpdating = false;

            // The workbook is saved before it is closed, so the copy reopened in the new instance
            // matches what the user had. Closing it first frees the file so the other instance can
            // open it.
            if (!workbook.Saved) workbook.Save();
            string fullName = workbook.FullName;
            workbook.Close();
            // The using block disposes the XlsVbaReport wrapper after Visible is set to true. The
            // new Excel instance and newWorkbook are still handed back to the caller.
            using (Bramelor.Excel.XlsVbaReport xlsVbaReport = Bramelor.Excel.XlsVbaReport.GetNewXlsVbaReport(false))
            {
                Bramelor.Excel.Interop.Application newApplication = xlsVbaReport.GetExcelApplication();
                // The add-in is installed into the new instance before the workbook opens there,
                // so the workbook's calls into the add-in can resolve.
                InstalBrameLorRatesService(newApplication);
                newWorkbook = newApplication.Workbooks.Open(fullName);
                xlsVbaReport.Visible = true;
            }
            // If the old instance is left with no workbooks, it is queued by its process id for
            // the timer handler to quit or kill. Its alerts and screen updating are left switched
            // off, because the instance is expected to go away.
            if (application.Workbooks.Count == 0)
                _excelExitList.Add(Bramelor.Excel.ApplicationExtension.GetProcessId(application), application);
            else
            {
                application.DisplayAlerts = dicplayAlert;
                application.ScreenUpdating = true;
            }
        }

        /// <summary>
        /// Same install step, but it also returns the add-in workbook itself. If nothing was
        /// opened, for example because the resource is missing, the indexer lookup throws.
        /// </summary>
        public static void InstalBrameLorRatesService(this Bramelor.Excel.Interop.Application application, out Bramelor.Excel.Interop.Workbook flagBook)
        {
            InstalBrameLorRatesService(application);
            flagBook = application.Workbooks[_excelServiceFileName + ".xla"];
        }

        /// <summary>
        /// Closes the add-in workbook if it is open. Calling it when the add-in is absent does
        /// nothing.
        /// </summary>
        public static void UnInstalBrameLorRatesService(this Bramelor.Excel.Interop.Application application)
        {
            if (!IsBrameLorRatesServiceInstaled(application)) return;
            application.Workbooks[_excelServiceFileName + ".xla"].Close();
        }

        /// <summary>
        /// Compatibility overload without an adapter. It calls the other obsolete overload with 1
        /// for the dictionary description column and false for all three flags.
        /// </summary>
        [Obsolete("Оставлен для совместимости 13.01.2009")]
        public static int DecomposePriceCodeFromDescriptions(Bramelor.Excel.Interop.Range priceRange, int descrColumnNumber, Bramelor.Excel.Interop.Range descrAndCodeRange, out System.Collections.Generic.List<MessageItem> messageList)
        {
            return DecomposePriceCodeFromDescriptions(priceRange, descrColumnNumber, descrAndCodeRange, 1, false, false, false, out messageList);
        }

        /// <summary>
        /// Compatibility overload. It forwards to the main overload with runDBManager set to true.
        /// </summary>
        [Obsolete("Оставлен для совместимости 06.04.2009")]
        public static int DecomposePriceCodeFromDescriptions(Bramelor.Excel.ExcelAdapter adapter, Bramelor.Excel.Interop.Range priceRange, int descrColumnNumber, Bramelor.Excel.Interop.Range descrAndCodeRange, int numberDescrColumnInDictionary, bool checkAZntegrity, bool commentVisible, bool includeNonRatedData, out System.Collections.Generic.List<MessageItem> messageList)
        {
            return DecomposePriceCodeFromDescriptions(adapter, priceRange, descrColumnNumber, descrAndCodeRange, numberDescrColumnInDictionary, checkAZntegrity, commentVisible, includeNonRatedData, true, out messageList);
        }

        /// <summary>
        /// Splits price codes out of descriptions by calling the add-in's
        /// DecomposePriceCodeFromDescriptions procedure, and returns that procedure's result as an
        /// int. messageList is filled from the add-in's ServiceLog sheet. If the last log entry is
        /// a positive row count, it is replaced by a timing summary placed at the front of the
        /// list.
        /// </summary>
        public static int DecomposePriceCodeFromDescriptions(Bramelor.Excel.ExcelAdapter adapter, Bramelor.Excel.Interop.Range priceRange, int descrColumnNumber, Bramelor.Excel.Interop.Range descrAndCodeRange, int numberDescrColumnInDictionary, bool checkAZntegrity, bool commentVisible, bool includeNonRatedData, bool runDBManager, out System.Collections.Generic.List<MessageItem> messageList)
        {
            // The start time is taken before the add-in is installed, so the elapsed time in the
            // summary includes install time, the VBA run and reading the log.
            DateTime timeStart = DateTime.Now;

            bool installSign = false;
            // This value is always overwritten by the add-in's result unless the VBA call throws.
            int i = 2;

            // installSign records whether this call opened the add-in. Only in that case is the
            // add-in closed again, so an add-in the user already had open stays open.
            if (!IsBrameLorRatesServiceInstaled(priceRange.Application))
            {
                priceRange.Application.InstalBrameLorRatesService();
                installSign = true;
            }

            using (Bramelor.Excel.XlsVbaReport xlsVbaReport = Bramelor.Excel.ApplicationExtension.GetXlsVbaReport(priceRange.Application))
            {
                try
                {
                    // The sheet holding the price range is activated so that ActiveWorkbook is the
                    // price workbook passed to CheckExcelAdapter. Any failure in this preparation
                    // step is ignored, and the main procedure still runs.
                    priceRange.Worksheet.Activate();
                    xlsVbaReport.RunVbaProc("CheckExcelAdapter", "ExcelRatesService.xla", priceRange.Application.ActiveWorkbook);
                }
                catch (Exception) { }

                // The arguments go to the VBA procedure in this exact order, so they must match
                // its parameter list. Convert.ToInt32 turns a null result into 0.
                i = Convert.ToInt32(
                xlsVbaReport.RunVbaProc("DecomposePriceCodeFromDescriptions", "ExcelRatesService.xla", adapter, priceRange, descrColumnNumber, descrAndCodeRange, numberDescrColumnInDictionary, checkAZntegrity, commentVisible, includeNonRatedData, runDBManager));
                // The ServiceLog sheet is read while the add-in is still open. If this line were
                // moved after the uninstall, the workbook lookup would fail.
                messageList = MessageItem.GetMessageList(((Bramelor.Excel.Interop._Workbook)priceRange.Application.Workbooks[_excelServiceFileName + ".xla"]).Sheets["ServiceLog"]);
            }
            if (installSign) UnInstalBrameLorRatesService(priceRange.Application);

            // The add-in's last log line is treated as a row count when its text parses as a
            // positive integer. Any other last line is left as it is.
            if (messageList.Count > 0)
            {
                MessageItem messageLast = messageList[messageList.Count - 1];
                int inputRows = 0;
                if (int.TryParse(messageLast.Message, out inputRows) && inputRows > 0)
                {
                    TimeSpan timePrecessed = DateTime.Now - timeStart;

                    messageList.Remove(messageLast);
                    messageLast.Type = MessageType.Info;
                    // Example: a last message of "1500" with an elapsed time of 1 h 3 min 20 s
                    // becomes "1 500 rate(s) processed in 1 hour(s) 3 minute(s) 20 second(s)". The
                    // count is grouped by the spaced format and then trimmed.
                    messageLast.Message = (inputRows.ToString("# ### ### ##0") + " rate(s) processed in").Trim();
                    // The hours part is TotalHours converted to int, which rounds to the nearest
                    // whole number. Minutes and seconds are the TimeSpan components, so they stay
                    // within 0–59.
                    if (Convert.ToInt32(timePrecessed.TotalHours) > 0) messageLast.Message = messageLast.Message + " " + Convert.ToInt32(timePrecessed.TotalHours).ToString("# ### ### ##0") + " hour(s)";
                    messageLast.Message = messageLast.Message + " " + timePrecessed.Minutes.ToString() + " minute(s)";
                    messageLast.Message = messageLast.Message + " " + timePrecessed.Seconds.ToString() + " second(s)";

                    // The rewritten entry is moved from the end of the list to index 0, so callers
                    // that show the list see the summary first.
                    messageList.Insert(0, messageLast);

                    // The adapter is called with 0 and empty text once the summary is built. This
                    // happens only on this summary path.
                    adapter.BreakCurrentOperation(0, "");
                }
            }
            return i;
        }
        /// <summary>
        /// Builds the "Merge" job for the helper process. The price range, the description-and-code
        /// range and a name/value parameter table go into one DataSet, which is written to a fixed
        /// file, and the helper is started on that file. It returns 1 as soon as the process
        /// starts.
        /// </summary>
        private static int DecomposePriceCodeFromDescriptions(Bramelor.Excel.ExcelAdapter adapter, Bramelor.Excel.Interop.Range priceRange, int descrColumnNumber, Bramelor.Excel.Interop.Range descrAndCodeRange, int numberDescrColumnInDictionary, bool checkAZntegrity, bool includeNonRatedData)
        {
            // Both ranges are turned into DataTables by the same helper. The table names "Rates
            // sheet" and "Codes sheet" are what the helper process sees in the XML.
            System.Data.DataTable dataTablePriceList = Bramelor.Excel.ApplicationExtension.GetDataTable(priceRange, true);
            dataTablePriceList.TableName = "Rates sheet";
            System.Data.DataTable dataTablePriceDescrAndCodeList = Bramelor.Excel.ApplicationExtension.GetDataTable(descrAndCodeRange, true);
            dataTablePriceDescrAndCodeList.TableName = "Codes sheet";

            // Parameters travel as rows of (Parametr, Value) pairs instead of columns, so the
            // reader looks them up by the Parametr text. These key strings must match what the
            // helper expects.
            System.Data.DataTable dataTableParams = new System.Data.DataTable("ParamsTable");
            dataTableParams.Columns.Add("Parametr", typeof(string));
            dataTableParams.Columns.Add("Value", typeof(object));

            System.Data.DataRow dataRowNew = dataTableParams.NewRow();
            dataRowNew["Parametr"] = "ServiceName";
            dataRowNew["Value"] = "Merge";
            dataTableParams.Rows.Add(dataRowNew);

            dataRowNew = dataTableParams.NewRow();
            dataRowNew["Parametr"] = "descrColumnNumber";
            // The caller's 1-based column number is stored 0-based. For example, description
            // column 3 is written as 2. The dictionary column below is converted the same way.
            dataRowNew["Value"] = descrColumnNumber - 1;
            dataTableParams.Rows.Add(dataRowNew);

            dataRowNew = dataTableParams.NewRow();
            dataRowNew["Parametr"] = "numberDescrColumnInDictionary";
            dataRowNew["Value"] = numberDescrColumnInDictionary - 1;
            dataTableParams.Rows.Add(dataRowNew);

            dataRowNew = dataTableParams.NewRow();
            dataRowNew["Parametr"] = "checkAZntegrity";
            dataRowNew["Value"] = checkAZntegrity;
            dataTableParams.Rows.Add(dataRowNew);

            dataRowNew = dataTableParams.NewRow();
            dataRowNew["Parametr"] = "includeNonRatedData";
            dataRowNew["Value"] = includeNonRatedData;
            dataTableParams.Rows.Add(dataRowNew);

            // AcceptChanges marks every row as unchanged, so WriteXml writes plain current values
            // without row-state markup.
            System.Data.DataSet data = new System.Data.DataSet("MergeService");
            data.Tables.Add(dataTablePriceList);
            data.Tables.Add(dataTablePriceDescrAndCodeList);
            data.Tables.Add(dataTableParams);
            data.AcceptChanges();

            // The path is fixed under LocalApplicationData. Deleting an existing file first means
            // each run replaces the previous job, so two runs started close together share the
            // same file.
            string xmlData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Merge.zdb";
            if (File.Exists(xmlData)) File.Delete(xmlData);
            using (FileStream fs = File.Create(xmlData))
            {
                // The writers are nested so that disposing them in reverse order flushes the
                // StreamWriter, finishes the deflate stream, and then closes the file. The helper
                // therefore reads a complete compressed stream.
                using (ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream fos = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream(fs))
                {
                    using (StreamWriter sw = new StreamWriter(fos, System.Text.Encoding.Default))
                    {
                        // WriteSchema puts the table schema into the XML, so the reader can
                        // rebuild column types. The text is encoded with the system default code
                        // page.
                        data.WriteXml(sw, System.Data.XmlWriteMode.WriteSchema);
                        sw.Flush();
                    }
                }
            }

            // The helper executable is looked up next to this assembly. The job path is wrapped in
            // quotes so paths with spaces reach it as one argument. The process is not waited on.
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "RawDataManager.exe");
            process.StartInfo.Arguments = '\"' + xmlData + '\"';
            process.Start();
            return 1;
        }

        /// <summary>
        /// Older form of the decompose call. It has no adapter and no runDBManager flag, skips
        /// CheckExcelAdapter, and does not rewrite a row-count message. It uses the same
        /// install-if-missing and close-if-installed-here pattern.
        /// </summary>
        [Obsolete("Оставлен для совместимости 13.01.2009")]
        public static int DecomposePriceCodeFromDescriptions(Bramelor.Excel.Interop.Range priceRange, int descrColumnNumber, Bramelor.Excel.Interop.Range descrAndCodeRange, int numberDescrColumnInDictionary, bool checkAZntegrity, bool commentVisible, bool includeNonRatedData, out System.Collections.Generic.List<MessageItem> messageList)
        {
            bool installSign = false;
            int i = 2;

            if (!IsBrameLorRatesServiceInstaled(priceRange.Application))
            {
                priceRange.Application.InstalBrameLorRatesService();
                installSign = true;
            }

            using (Bramelor.Excel.XlsVbaReport xlsVbaReport = Bramelor.Excel.ApplicationExtension.GetXlsVbaReport(priceRange.Application))
            {
                // This call passes seven arguments, while the main overload passes nine. The
                // add-in procedure is therefore called here without the adapter and without
                // runDBManager.
                i = Convert.ToInt32(
                xlsVbaReport.RunVbaProc("DecomposePriceCodeFromDescriptions", "ExcelRatesService.xla", priceRange, descrColumnNumber, descrAndCodeRange, numberDescrColumnInDictionary, checkAZntegrity, commentVisible, includeNonRatedData));
                messageList = MessageItem.GetMessageList(((Bramelor.Excel.Interop._Workbook)priceRange.Application.Workbooks[_excelServiceFileName + ".xla"]).Sheets["ServiceLog"]);
            }
            if (installSign) UnInstalBrameLorRatesService(priceRange.Application);
            return i;
        }

        /// <summary>
        /// Предварительный парсинг кодов и ссылок в столбце кодов
        /// </summary>
        [Obsolete("Оставлен для совместимости 06.04.2009")]
        public static int CodeParserPreProcess(Bramelor.Excel.ExcelAdapter adapter, Bramelor.Excel.Interop.Range fullRange, Bramelor.Excel.Interop.Range codeRange, bool onlyParser, bool addLinks, out System.Collections.Generic.List<MessageItem> messageList)
        {
            // Compatibility overload. It forwards with runDBManager set to true.
            return CodeParserPreProcess(adapter, fullRange, codeRange, onlyParser, addLinks, true, out messageList);
        }

        /// <summary>
        /// Предварительный парсинг кодов и ссылок в столбце кодов
        /// </summary>
        public static int CodeParserPreProcess(Bramelor.Excel.ExcelAdapter adapter, Bramelor.Excel.Interop.Range fullRange, Bramelor.Excel.Interop.Range codeRange, bool onlyParser, bool addLinks, bool runDBManager, out System.Collections.Generic.List<MessageItem> messageList)
        {
            // Mirrors the decompose wrapper, calling the add-in's CodeparserPreProcessService
            // procedure instead. The add-in is installed only if missing, and closed afterwards
            // only if it was installed here.
            DateTime timeStart = DateTime.Now;

            bool installSign = false;
            int i = 2;

            if (!IsBrameLorRatesServiceInstaled(fullRange.Application))
            {
                fullRange.Application.InstalBrameLorRatesService();
                installSign = true;
            }

            using (Bramelor.Excel.XlsVbaReport xlsVbaReport = Bramelor.Excel.ApplicationExtension.GetXlsVbaReport(fullRange.Application))
            {
                try
                {
                    fullRange.Worksheet.Activate();
                    // Activating the sheet makes ActiveWorkbook the data workbook for
                    // CheckExcelAdapter. Errors in this step are ignored.
                    xlsVbaReport.RunVbaProc("CheckExcelAdapter", "ExcelRatesService.xla", fullRange.Application.ActiveWorkbook);
                }
                catch (Exception) { }

                // The argument order must match the VBA procedure's parameters. A null result
                // converts to 0.
                i = Convert.ToInt32(
                xlsVbaReport.RunVbaProc("CodeparserPreProcessService", "ExcelRatesService.xla", adapter, fullRange, codeRange, onlyParser, addLinks, runDBManager));
                // The log is read before the possible uninstall, because the ServiceLog sheet
                // lives in the add-in workbook.
                messageList = MessageItem.GetMessageList(((Bramelor.Excel.Interop._Workbook)fullRange.Application.Workbooks[_excelServiceFileName + ".xla"]).Sheets["ServiceLog"]);
            }

            if (installSign) UnInstalBrameLorRatesService(fullRange.Application);

            // Same row-count rewrite as the decompose wrapper, with two differences. The text here
            // is not trimmed and uses "minutes"/"seconds" wording. The adapter is not called
            // afterwards.
            if (messageList.Count > 0)
            {
                MessageItem messageLast = messageList[messageList.Count - 1];
                int inputRows = 0;
                if (int.TryParse(messageLast.Message, out inputRows) && inputRows > 0)
                {
                    TimeSpan timePrecessed = DateTime.Now - timeStart;

                    messageList.Remove(messageLast);
                    messageLast.Type = MessageType.Info;
                    messageLast.Message = inputRows.ToString("# ### ### ##0") + " rate(s) processed in";
                    if (Convert.ToInt32(timePrecessed.TotalHours) > 0) messageLast.Message = messageLast.Message + " " + Convert.ToInt32(timePrecessed.TotalHours).ToString("# ### ### ##0") + " hour(s)";
                    messageLast.Message = messageLast.Message + " " + timePrecessed.Minutes.ToString() + " minutes";
                    messageLast.Message = messageLast.Message + " " + timePrecessed.Seconds.ToString() + " seconds";

                    messageList.Insert(0, messageLast);
                }
            }
            return i;
        }

        /// <summary>
        /// Expands each row's code cells into one row per parsed code. With runDBManager false it
        /// parses in-process and returns a 1-based object array. With runDBManager true it writes
        /// an "Expand" job for the helper process and returns null.
        /// </summary>
        private static object[,] CodeParserPreProcess(Bramelor.Excel.ExcelAdapter adapter, Bramelor.Excel.Interop.Range inputParams, Bramelor.Excel.Interop.Range fullRange, Bramelor.Excel.Interop.Range codeRange, bool runDBManager)
        {
            if (!runDBManager)
            {
                // Parsing state lives in this parser instance and in RatesParser's static
                // parameters, which are set just below from inputParams.
                Bramelor.Interconnect.Rates.CodesParserForUnsafeRegex codeFormat = new Bramelor.Interconnect.Rates.CodesParserForUnsafeRegex();
                System.Collections.Generic.List<string[]> messageTable = new System.Collections.Generic.List<string[]>();

                System.Collections.Generic.List<string> codeListParams = new System.Collections.Generic.List<string>();
                // A one-cell range returns a scalar Value, which ToArray wraps into a 1-based 1x1 array.
                object[,] codeParams = RangeDataTable.ToArray(inputParams);
                // Only the first column of each row of inputParams is read, in row order. Each
                // value is turned into a string for the parser parameters.
                for (int j = 1; j <= codeParams.GetLength(0); j++) codeListParams.Add(codeParams[j, 1].ToString());
                // The parameters are set before any TryParseCodes call, so every row in this run
                // is parsed with the same settings.
                Bramelor.Interconnect.Rates.RatesParser.InitCodesParams(codeListParams.ToArray());

                object[,] priceList = null;
                // A one-cell fullRange returns a scalar, so it is wrapped by hand into the same
                // 1-based 1×1 shape that a multi-cell Value returns.
                if ((fullRange.Columns.Count == 1) & (fullRange.Rows.Count == 1))
                {
                    priceList = (object[,])System.Array.CreateInstance(typeof(object), new int[] { 1, 1 }, new int[] { 1, 1 });
                    priceList[1, 1] = fullRange.Value;
                }
                else priceList = (object[,])fullRange.Value;

                // codeCoulmnNumber is the 0-based offset of the first code column inside
                // fullRange, and newPriceCoulmnQuantity is how many code columns there are.
                // Example: fullRange A:E with codeRange C:D gives offset 2 and 2 columns.
                int codeCoulmnNumber = (codeRange.Column - fullRange.Column);
                int newPriceCoulmnQuantity = codeRange.Columns.Count;
                string[] strArray = new string[newPriceCoulmnQuantity];
                int rowCount = priceList.GetLength(0);
                for (int i = 1; i <= priceList.GetLength(0); i++)
                {
                    // Progress is the integer share of rows done. For example, row 50 of 200
                    // reports 25.
                    int currentPercentage = i * 100 / rowCount;
                    // When the adapter reports a break, a row with status "-1" is recorded and the
                    // loop stops. Rows already parsed stay in the result.
                    if (adapter.BreakCurrentOperation(currentPercentage, "(Task 1 of 2) Expanding…"))
                    {
                        messageTable.Add(new string[3] { i.ToString(), "-1", "Break current operation" });
                        break;
                    }
                    // The code cells of row i are copied into strArray, with empty cells turned
                    // into empty strings. strArray is reused for every row and fully overwritten
                    // each time.
                    for (int j = 1; j <= newPriceCoulmnQuantity; j++) strArray[j - 1] = ((priceList[i, codeCoulmnNumber + j] == null) ? string.Empty : priceList[i, codeCoulmnNumber + j].ToString());
                    string comment = string.Empty;
                    string[] codes;
                    // Each messageTable entry is {source row, status, text}. Status "1" means a
                    // parsed code and "0" means a parse failure, with the parser's comment as the
                    // text.
                    if (codeFormat.TryParseCodes(strArray, out codes, out comment))
                    {
                        // If a row parses to no codes, one empty code is substituted, so the row
                        // still appears once in the output.
                        if (codes.Length == 0) codes = new string[] { string.Empty };
                        // Each code is prefixed with an apostrophe. When written to a cell, Excel
                        // then keeps it as text, which preserves leading zeros.
                        for (int j = 0; j < codes.Length; j++) messageTable.Add(new string[3] { i.ToString(), "1", "'" + codes[j] });
                    }
                    else messageTable.Add(new string[3] { i.ToString(), "0", comment });
                }

                // The output keeps the non-code columns, folds all code columns into one, and adds
                // two leading columns for source row and status. In the A:E example with 2 code
                // columns this gives (5 − 2) + 1 + 2 = 6.
                int sheetCoulmnQuantity = ((fullRange.Columns.Count - newPriceCoulmnQuantity) + 1) + 2;

                // The result array is created 1-based in both dimensions, matching the layout
                // Excel uses for range values.
                object[,] recordArray = (object[,])System.Array.CreateInstance(typeof(object), new int[] { messageTable.Count, sheetCoulmnQuantity }, new int[] { 1, 1 });

                for (int i = 1; i <= messageTable.Count; i++)
                {
                    recordArray[i, 1] = messageTable[i - 1][0];
                    recordArray[i, 2] = messageTable[i - 1][1];
                    // The parsed code or comment goes into the single code column, shifted right
                    // by the two leading columns. In the A:E example that is column 5.
                    recordArray[i, codeCoulmnNumber + 1 + 2] = messageTable[i - 1][2];
                    for (int j = 3; j <= sheetCoulmnQuantity; j++)
                    {
                        if (j == (codeCoulmnNumber + 1 + 2)) continue;
                        // Other columns are copied from the source row whose number is held in
                        // column 1. Columns before the code column map to j − 2. Columns after it
                        // skip the folded code columns. In the A:E example, output columns 3, 4
                        // and 6 come from source columns A, B and E.
                        if (j < (codeCoulmnNumber + 1 + 2)) recordArray[i, j] = priceList[System.Convert.ToInt32(recordArray[i, 1]), (j - 2)];
                        else recordArray[i, j] = priceList[System.Convert.ToInt32(recordArray[i, 1]), (j - 2 + newPriceCoulmnQuantity) - 1];
                    }
                }
                return recordArray;
            }
            else
            {
                // In this branch no parsing happens here. The whole range plus the names of its
                // code columns are exported for the helper process.
                System.Data.DataTable dataTablePriceList = Bramelor.Excel.ApplicationExtension.GetDataTable(fullRange, true);
                dataTablePriceList.TableName = "Rates sheet";

                System.Data.DataTable dataTableParams = new System.Data.DataTable("ParamsTable");
                dataTableParams.Columns.Add("Parametr", typeof(string));
                dataTableParams.Columns.Add("Value", typeof(object));

                System.Data.DataRow dataRowNew = dataTableParams.NewRow();
                dataRowNew["Parametr"] = "ServiceName";
                dataRowNew["Value"] = "Expand";
                dataTableParams.Rows.Add(dataRowNew);

                int codeCoulmnNumber = (codeRange.Column - fullRange.Column);
                int newPriceCoulmnQuantity = codeRange.Columns.Count;
                // One "ColumnName" parameter row is added per code column, in left-to-right order.
                // Each takes the DataTable column name at that offset, so the helper can find the
                // code columns by name.
                for (int i = 0; i < newPriceCoulmnQuantity; i++)
                {
                    dataRowNew = dataTableParams.NewRow();
                    dataRowNew["Parametr"] = "ColumnName";
                    dataRowNew["Value"] = dataTablePriceList.Columns[codeRange.Column - fullRange.Column + i].ColumnName;
                    dataTableParams.Rows.Add(dataRowNew);
                }

                System.Data.DataSet data = new System.Data.DataSet("ExpandService");
                data.Tables.Add(dataTablePriceList);
                data.Tables.Add(dataTableParams);
                data.AcceptChanges();

                // The same fixed-path, delete-then-write pattern as the merge job, under a
                // separate file name. Expand and Merge jobs do not overwrite each other.
                string xmlData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Expand.zdb";
                if (File.Exists(xmlData)) File.Delete(xmlData);
                using (FileStream fs = File.Create(xmlData))
                {
                    using (ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream fos = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream(fs))
                    {
                        using (StreamWriter sw = new StreamWriter(fos, System.Text.Encoding.Default))
                        {
                            data.WriteXml(sw, System.Data.XmlWriteMode.WriteSchema);
                            sw.Flush();
                        }
                    }
                }

                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.FileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "RawDataManager.exe");
                process.StartInfo.Arguments = '\"' + xmlData + '\"';
                process.Start();
                // The caller gets null here. Results are produced by the helper process, not
                // returned.
                return null;
            }
        }

        /// <summary>
        /// Сопоставление тарифного плана с общей таблицей
        /// </summary>
        public static int MappingServicePreProcess(Bramelor.Excel.ExcelAdapter adapter, int row_id, bool procAdd, out System.Collections.Generic.List<MessageItem> messageList)
        {
            // The method returns 2 both when validation fails and after a job is handed to the
            // helper process.
            int returnValue = 2;

            messageList = new System.Collections.Generic.List<MessageItem>();
            // Обработка параметров задачи
            ServicesDataSet servicesDataSet = ServicesDataSet.GetInstance();
            // The mapping settings come from the shared ServicesDataSet instance, and the row is
            // found by row_id. Its fields hold Excel ranges picked by the user, or plain values.
            ServicesDataSet.MappingTableRow mappingRow = servicesDataSet.MappingTable.FindById(row_id);

            //' Получение выделенных данных
            Bramelor.Excel.Interop.Range importRange = mappingRow["Data_on_sheet"] as Bramelor.Excel.Interop.Range;

            // Every check below runs only while message is still empty, so only the first failed
            // check is reported.
            string message = string.Empty;
            Bramelor.Excel.Interop.Range rangeParent = null;

            // The data range must be set, larger than one cell, and a single contiguous area. All
            // column offsets later are measured from its first column.
            if ((importRange == null) || ((importRange.Rows.Count == 1) && (importRange.Columns.Count == 1)) || (importRange.Areas.Count != 1))
            {
                message = "Can’t proceed with one-cell or noncontiguous selection for data on sheet";
                // Only this failure records a range, so only the data-range error message carries
                // a sheet address.
                rangeParent = importRange;
            }

            Bramelor.Excel.Interop.Range codeRange = mappingRow["Dial_code"] as Bramelor.Excel.Interop.Range;
            Bramelor.Excel.Interop.Range descrRange = mappingRow["Description"] as Bramelor.Excel.Interop.Range;
            if (string.IsNullOrEmpty(message))
            {
                // Mapping needs at least one of the code column and the description column.
                if ((codeRange == null) && (descrRange == null)) message = "Can’t proceed with empty value in code\\description column";
            }

            if (string.IsNullOrEmpty(message))
            {
                // When a code column is set, only it is checked here. The description column is
                // checked in this step only when no code column is set.
                if (codeRange != null)
                {
                    if (!VerifyOneAreasInRange(codeRange) || codeRange.Columns.Count > 1) message = "Specified Code range contains more than one column";
                    else if (!VerifyContainsRange(importRange, codeRange)) message = "Specified Code column is out of selected data on sheet";
                }
                else if (descrRange != null)
                {
                    if (!VerifyOneAreasInRange(descrRange) || descrRange.Columns.Count > 1) message = "Specified Description range contains more than one column";
                    else if (!VerifyContainsRange(importRange, descrRange)) message = "Specified Description column is out of selected data on sheet";
                }
            }

            System.Collections.Generic.List<string> dateList = new System.Collections.Generic.List<string>();
            // When change markers are enabled for start or end dates, the marker fields are
            // collected here. They are later required to hold dates, and are copied as date values
            // instead of column offsets.
            if (mappingRow.Start_date_changes_markers)
            {
                dateList.Add("Start_date_same");
                dateList.Add("Start_date_increase");
                dateList.Add("Start_date_decrease");
                dateList.Add("Start_date_new");
                dateList.Add("Start_date_close");
            }
            if (mappingRow.End_date_changes_markers)
            {
                dateList.Add("End_date_same");
                dateList.Add("End_date_increase");
                dateList.Add("End_date_decrease");
                dateList.Add("End_date_new");
            }

            Bramelor.Excel.Interop.Range checkRange;
            // Each optional field is checked the same way if set: it must be one area, one column
            // wide, and lie inside the data range. Error text names the field.
            if ((string.IsNullOrEmpty(message) && ((mappingRow["Dial_code"] as Bramelor.Excel.Interop.Range) != null)))
            {
                checkRange = mappingRow["Dial_code"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified Code range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified Code column is out of selected data on sheet";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow["Description"] as Bramelor.Excel.Interop.Range) != null)))
            {
                checkRange = mappingRow["Description"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified Description range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified Description column is out of selected data on sheet";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow["CSCD_country"] as Bramelor.Excel.Interop.Range) != null)))
            {
                checkRange = mappingRow["CSCD_country"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified Country range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified Country column is out of selected data on sheet";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow["CSCD_region"] as Bramelor.Excel.Interop.Range) != null)))
            {
                checkRange = mappingRow["CSCD_region"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified Area range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified Area column is out of selected data on sheet";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow["CSCD_type"] as Bramelor.Excel.Interop.Range) != null)))
            {
                checkRange = mappingRow["CSCD_type"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified Type range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified Type column is out of selected data on sheet";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow["Currency_code"] as Bramelor.Excel.Interop.Range) != null)))
            {
                checkRange = mappingRow["Currency_code"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified Currency range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified Currency column is out of selected data on sheet";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow["Billing_increment"] as Bramelor.Excel.Interop.Range) != null)))
            {
                checkRange = mappingRow["Billing_increment"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified Billing increment range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified Billing increment is out of selected data on sheet";
            }

            // The plain start and end date columns are checked only when their change-marker mode
            // is off. In marker mode these fields are ignored.
            if ((string.IsNullOrEmpty(message) && ((mappingRow.Start_date_changes_markers == false) && ((mappingRow["Start_date"] as Bramelor.Excel.Interop.Range) != null))))
            {
                checkRange = mappingRow["Start_date"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified Start date range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified Start date is out of selected data on sheet";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow.End_date_changes_markers == false) && ((mappingRow["End_date"] as Bramelor.Excel.Interop.Range) != null))))
            {
                checkRange = mappingRow["End_date"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified End date range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified End date is out of selected data on sheet";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow["Change_type"] as Bramelor.Excel.Interop.Range) != null)))
            {
                checkRange = mappingRow["Change_type"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified Change type range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified Change type is out of selected data on sheet";
            }

            // Prices are in either row layout or column layout. IsPrices_in_columns decides which
            // set of price fields is checked here and later copied.
            if ((string.IsNullOrEmpty(message) && ((mappingRow.IsPrices_in_columns == false) && ((mappingRow["In_rows_price"] as Bramelor.Excel.Interop.Range) != null))))
            {
                checkRange = mappingRow["In_rows_price"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified Change type range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified Price range is out of selected data on sheet";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow.IsPrices_in_columns == true) && ((mappingRow["Price1_in_column"] as Bramelor.Excel.Interop.Range) != null))))
            {
                checkRange = mappingRow["Price1_in_column"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified price range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified price column is out of selected data on sheet";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow.IsPrices_in_columns == true) && ((mappingRow["Price2_in_column"] as Bramelor.Excel.Interop.Range) != null))))
            {
                checkRange = mappingRow["Price2_in_column"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified price range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified price column is out of selected data on sheet";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow.IsPrices_in_columns == true) && ((mappingRow["Price3_in_column"] as Bramelor.Excel.Interop.Range) != null))))
            {
                checkRange = mappingRow["Price3_in_column"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified price range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified price column is out of selected data on sheet";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow.IsPrices_in_columns == true) && ((mappingRow["Price4_in_column"] as Bramelor.Excel.Interop.Range) != null))))
            {
                checkRange = mappingRow["Price4_in_column"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified price range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified price column is out of selected data on sheet";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow.IsPrices_in_columns == true) && ((mappingRow["Price5_in_column"] as Bramelor.Excel.Interop.Range) != null))))
            {
                checkRange = mappingRow["Price5_in_column"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified price range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified price column is out of selected data on sheet";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow.IsPrices_in_columns == false) && ((mappingRow["Price_in_rows_column"] as Bramelor.Excel.Interop.Range) != null))))
            {
                checkRange = mappingRow["Price_in_rows_column"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified price range contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified price column is out of selected data on sheet";
            }

            if ((string.IsNullOrEmpty(message) && ((mappingRow.IsPrices_in_columns == false) && ((mappingRow["Day_and_time_in_row"] as Bramelor.Excel.Interop.Range) != null))))
            {
                checkRange = mappingRow["Day_and_time_in_row"] as Bramelor.Excel.Interop.Range;
                if (!VerifyOneAreasInRange(checkRange) || checkRange.Columns.Count > 1) message = "Specified Day & Time contains more than one column";
                else if (!VerifyContainsRange(importRange, checkRange)) message = "Specified Day & Time is out of selected data on sheet";
            }

            Bramelor.Excel.Interop.Range checkDayTimeRange;
            // A day-and-time field may be one column, two adjacent columns, or two single-column
            // areas. Only the first cell of each column is checked against the data range's areas.
            if ((string.IsNullOrEmpty(message) && ((mappingRow.IsPrices_in_columns == true) && ((mappingRow["Price1_day_and_time_in_column"] as Bramelor.Excel.Interop.Range) != null))))
            {
                checkDayTimeRange = (Bramelor.Excel.Interop.Range)mappingRow["Price1_day_and_time_in_column"];
                if (checkDayTimeRange.Areas.Count == 1)
                {
                    if (checkDayTimeRange.Columns.Count == 1)
                    {
                        if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 1])) message = "Specified Day & Time column is out of selected data on sheet";
                    }
                    else if (checkDayTimeRange.Columns.Count == 2)
                    {
                        if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 1]) || !VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 2])) message = "Specified Day & Time column is out of selected data on sheet";
                    }
                    else message = "Specified Day & Time range contains more than two columns";
                }
                else if (checkDayTimeRange.Areas.Count == 2)
                {
                    if ((checkDayTimeRange.Areas[1].Columns.Count > 1) || (checkDayTimeRange.Areas[2].Columns.Count > 1)) message = "Specified Day & Time range contains more than two columns";
                    else if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange.Areas[1][1, 1]) || !VerifyMultiplicityContainsRange(importRange, checkDayTimeRange.Areas[2][1, 1])) message = "Specified Day & Time column is out of selected data on sheet";
                }
                else message = "Specified Day & Time range contains more than two columns";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow.IsPrices_in_columns == true) && ((mappingRow["Price2_day_and_time_in_column"] as Bramelor.Excel.Interop.Range) != null))))
            {
                checkDayTimeRange = (Bramelor.Excel.Interop.Range)mappingRow["Price2_day_and_time_in_column"];
                if (checkDayTimeRange.Areas.Count == 1)
                {
                    if (checkDayTimeRange.Columns.Count == 1)
                    {
                        if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 1])) message = "Specified Day & Time column is out of selected data on sheet";
                    }
                    else if (checkDayTimeRange.Columns.Count == 2)
                    {
                        if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 1]) || !VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 2])) message = "Specified Day & Time column is out of selected data on sheet";
                    }
                    else message = "Specified Day & Time range contains more than two columns";
                }
                else if (checkDayTimeRange.Areas.Count == 2)
                {
                    if ((checkDayTimeRange.Areas[1].Columns.Count > 1) || (checkDayTimeRange.Areas[2].Columns.Count > 1)) message = "Specified Day & Time range contains more than two columns";
                    else if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange.Areas[1][1, 1]) || !VerifyMultiplicityContainsRange(importRange, checkDayTimeRange.Areas[2][1, 1])) message = "Specified Day & Time column is out of selected data on sheet";
                }
                else message = "Specified Day & Time range contains more than two columns";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow.IsPrices_in_columns == true) && ((mappingRow["Price3_day_and_time_in_column"] as Bramelor.Excel.Interop.Range) != null))))
            {
                checkDayTimeRange = (Bramelor.Excel.Interop.Range)mappingRow["Price3_day_and_time_in_column"];
                if (checkDayTimeRange.Areas.Count == 1)
                {
                    if (checkDayTimeRange.Columns.Count == 1)
                    {
                        if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 1])) message = "Specified Day & Time column is out of selected data on sheet";
                    }
                    else if (checkDayTimeRange.Columns.Count == 2)
                    {
                        if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 1]) || !VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 2])) message = "Specified Day & Time column is out of selected data on sheet";
                    }
                    else message = "Specified Day & Time range contains more than two columns";
                }
                else if (checkDayTimeRange.Areas.Count == 2)
                {
                    if ((checkDayTimeRange.Areas[1].Columns.Count > 1) || (checkDayTimeRange.Areas[2].Columns.Count > 1)) message = "Specified Day & Time range contains more than two columns";
                    else if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange.Areas[1][1, 1]) || !VerifyMultiplicityContainsRange(importRange, checkDayTimeRange.Areas[2][1, 1])) message = "Specified Day & Time column is out of selected data on sheet";
                }
                else message = "Specified Day & Time range contains more than two columns";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow.IsPrices_in_columns == true) && ((mappingRow["Price4_day_and_time_in_column"] as Bramelor.Excel.Interop.Range) != null))))
            {
                checkDayTimeRange = (Bramelor.Excel.Interop.Range)mappingRow["Price4_day_and_time_in_column"];
                if (checkDayTimeRange.Areas.Count == 1)
                {
                    if (checkDayTimeRange.Columns.Count == 1)
                    {
                        if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 1])) message = "Specified Day & Time column is out of selected data on sheet";
                    }
                    else if (checkDayTimeRange.Columns.Count == 2)
                    {
                        if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 1]) || !VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 2])) message = "Specified Day & Time column is out of selected data on sheet";
                    }
                    else message = "Specified Day & Time range contains more than two columns";
                }
                else if (checkDayTimeRange.Areas.Count == 2)
                {
                    if ((checkDayTimeRange.Areas[1].Columns.Count > 1) || (checkDayTimeRange.Areas[2].Columns.Count > 1)) message = "Specified Day & Time range contains more than two columns";
                    else if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange.Areas[1][1, 1]) || !VerifyMultiplicityContainsRange(importRange, checkDayTimeRange.Areas[2][1, 1])) message = "Specified Day & Time column is out of selected data on sheet";
                }
                else message = "Specified Day & Time range contains more than two columns";
            }
            if ((string.IsNullOrEmpty(message) && ((mappingRow.IsPrices_in_columns == true) && ((mappingRow["Price5_day_and_time_in_column"] as Bramelor.Excel.Interop.Range) != null))))
            {
                checkDayTimeRange = (Bramelor.Excel.Interop.Range)mappingRow["Price5_day_and_time_in_column"];
                if (checkDayTimeRange.Areas.Count == 1)
                {
                    if (checkDayTimeRange.Columns.Count == 1)
                    {
                        if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 1])) message = "Specified Day & Time column is out of selected data on sheet";
                    }
                    else if (checkDayTimeRange.Columns.Count == 2)
                    {
                        if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 1]) || !VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 2])) message = "Specified Day & Time column is out of selected data on sheet";
                    }
                    else message = "Specified Day & Time range contains more than two columns";
                }
                else if (checkDayTimeRange.Areas.Count == 2)
                {
                    if ((checkDayTimeRange.Areas[1].Columns.Count > 1) || (checkDayTimeRange.Areas[2].Columns.Count > 1)) message = "Specified Day & Time range contains more than two columns";
                    else if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange.Areas[1][1, 1]) || !VerifyMultiplicityContainsRange(importRange, checkDayTimeRange.Areas[2][1, 1])) message = "Specified Day & Time column is out of selected data on sheet";
                }
                else message = "Specified Day & Time range contains more than two columns";
            }
            // In row layout, Day_and_time_in_row gets the one-or-two-column day-and-time rules
            // here, in addition to the one-column check above.
            if ((string.IsNullOrEmpty(message) && ((mappingRow.IsPrices_in_columns == false) && ((mappingRow["Day_and_time_in_row"] as Bramelor.Excel.Interop.Range) != null))))
            {
                checkDayTimeRange = (Bramelor.Excel.Interop.Range)mappingRow["Day_and_time_in_row"];
                if (checkDayTimeRange.Areas.Count == 1)
                {
                    if (checkDayTimeRange.Columns.Count == 1)
                    {
                        if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 1])) message = "Specified Day & Time column is out of selected data on sheet";
                    }
                    else if (checkDayTimeRange.Columns.Count == 2)
                    {
                        if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 1]) || !VerifyMultiplicityContainsRange(importRange, checkDayTimeRange[1, 2])) message = "Specified Day & Time column is out of selected data on sheet";
                    }
                    else message = "Specified Day & Time range contains more than two columns";
                }
                else if (checkDayTimeRange.Areas.Count == 2)
                {
                    if ((checkDayTimeRange.Areas[1].Columns.Count > 1) || (checkDayTimeRange.Areas[2].Columns.Count > 1)) message = "Specified Day & Time range contains more than two columns";
                    else if (!VerifyMultiplicityContainsRange(importRange, checkDayTimeRange.Areas[1][1, 1]) || !VerifyMultiplicityContainsRange(importRange, checkDayTimeRange.Areas[2][1, 1])) message = "Specified Day & Time column is out of selected data on sheet";
                }
                else message = "Specified Day & Time range contains more than two columns";
            }

            if (string.IsNullOrEmpty(message))
            {
                // Each set marker field must hold a value that VerifyRangeType can read as a
                // DateTime. The first one that fails names itself in the error.
                for (int i = 0; i < dateList.Count; i++)
                {
                    if ((mappingRow[dateList[i]] as Bramelor.Excel.Interop.Range) != null)
                    {
                        object dateValue = null;
                        if (!VerifyRangeType((Bramelor.Excel.Interop.Range)mappingRow[dateList[i]], typeof(System.DateTime), out dateValue))
                        {
                            message = "Unsupported date format ‘" + dateList[i] + "’";
                            break;
                        }
                    }
                }
            }

            //' Проверка корректности параметров 
            if (!string.IsNullOrEmpty(message))
            {
                // A validation error becomes a single Error message. No file is written and no
                // process is started.
                MessageItem messageItem = new MessageItem(message, MessageType.Error);
                // The address is prefixed with the quoted sheet name so the message points at the
                // sheet as well as the cells.
                if (rangeParent != null) messageItem.Address = "'" + rangeParent.Worksheet.Name + "'!" + Bramelor.Excel.Interop.ExcelExtensions.GetAddress(rangeParent);
                messageList.Add(messageItem);
                // The adapter is told to break with 0 progress before returning.
                adapter.BreakCurrentOperation(0, "Break operation");
                return 2;
            }
            else
            {
                //' Получение выделенных данных
                System.Data.DataTable importedTable = Bramelor.Excel.ApplicationExtension.GetDataTable(importRange, true);
                // "DataOnSheet" is the name of the imported data table in the exported XML.
                importedTable.TableName = "DataOnSheet";
                if (importedTable != null)
                {
                    // Clone copies the mapping table's schema without its rows, so the exported
                    // table holds only the single action row built below.
                    ServicesDataSet.MappingTableDataTable mappingTable = (ServicesDataSet.MappingTableDataTable)servicesDataSet.MappingTable.Clone();
                    ServicesDataSet.MappingTableRow actionRow = mappingTable.NewMappingTableRow();
                    // PrimaryColumn is written on the shared mapping row, so the source row itself
                    // is changed. The value is then copied into actionRow by the loop.
                    if (procAdd) mappingRow["PrimaryColumn"] = "1"; else mappingRow["PrimaryColumn"] = "0";
                    foreach (System.Data.DataColumn ndc in mappingTable.Columns)
                    {
                        // Null and DBNull fields are left unset. Data_on_sheet is skipped because
                        // its data is exported as the DataOnSheet table, not as a field.
                        if ((mappingRow[ndc.ColumnName] == null) || (mappingRow[ndc.ColumnName] == System.DBNull.Value)) continue;
                        if ((ndc.ColumnName == "Data_on_sheet")) continue;

                        // Date-marker fields are stored as their DateTime value. A marker that
                        // fails conversion is left unset, although validation has already required
                        // it to convert.
                        if ((dateList.Contains(ndc.ColumnName)) && (mappingRow[dateList.First<string>(delegate(string s) { return s == ndc.ColumnName; })] as Bramelor.Excel.Interop.Range) != null)
                        {
                            Bramelor.Excel.Interop.Range dateRange = (Bramelor.Excel.Interop.Range)mappingRow[dateList.First<string>(delegate(string s) { return s == ndc.ColumnName; })];
                            object dateValue = null;
                            if (VerifyRangeType(dateRange, typeof(System.DateTime), out dateValue)) actionRow[ndc.ColumnName] = dateValue;
                        }
                        else
                        {
                            // Fields that belong to the inactive price layout or the inactive date
                            // mode are skipped, so the helper never sees settings the user turned
                            // off.
                            if (mappingRow.IsPrices_in_columns & ((ndc.ColumnName == "In_rows_price") || (ndc.ColumnName == "Price1_in_row_marker") || (ndc.ColumnName == "Price2_in_row_marker") || (ndc.ColumnName == "Price3_in_row_marker") || (ndc.ColumnName == "Price4_in_row_marker") || (ndc.ColumnName == "Price5_in_row_marker") || (ndc.ColumnName == "Price_in_rows_column") || (ndc.ColumnName == "Day_and_time_in_row"))) continue;
                            else if ((mappingRow.IsPrices_in_columns == false) && (((ndc.ColumnName == "Price1_in_column") || (ndc.ColumnName == "Price2_in_column") || (ndc.ColumnName == "Price3_in_column") || (ndc.ColumnName == "Price4_in_column") || (ndc.ColumnName == "Price5_in_column") || (ndc.ColumnName == "Price1_day_and_time_in_column") || (ndc.ColumnName == "Price2_day_and_time_in_column") || (ndc.ColumnName == "Price3_day_and_time_in_column") || (ndc.ColumnName == "Price4_day_and_time_in_column") || (ndc.ColumnName == "Price5_day_and_time_in_column")))) continue;
                            else if ((mappingRow.Start_date_changes_markers) && (ndc.ColumnName == "Start_date")) continue;
                            else if ((mappingRow.Start_date_changes_markers == false) && ((ndc.ColumnName == "Start_date_same") || (ndc.ColumnName == "Start_date_increase") || (ndc.ColumnName == "Start_date_decrease") || (ndc.ColumnName == "Start_date_new") || (ndc.ColumnName == "Start_date_close"))) continue;
                            else if ((mappingRow.End_date_changes_markers) && (ndc.ColumnName == "End_date")) continue;
                            else if ((mappingRow.End_date_changes_markers == false) && ((ndc.ColumnName == "End_date_same") || (ndc.ColumnName == "End_date_increase") || (ndc.ColumnName == "End_date_decrease") || (ndc.ColumnName == "End_date_new"))) continue;

                            // Range fields are stored as an offset from the data range's first
                            // column. For example, data starting in column B with the code in
                            // column D gives "Column-2". A non-range value is copied as it is.
                            // Day_and_time_in_row is in this list, so it is always written as a
                            // single offset.
                            if ((ndc.ColumnName == "Dial_code") || (ndc.ColumnName == "Description") || (ndc.ColumnName == "CSCD_country") || (ndc.ColumnName == "CSCD_region") || (ndc.ColumnName == "CSCD_type") || (ndc.ColumnName == "Currency_code") || (ndc.ColumnName == "Billing_increment") || (ndc.ColumnName == "Start_date") || (ndc.ColumnName == "End_date") || (ndc.ColumnName == "Change_type") || (ndc.ColumnName == "In_rows_price") || (ndc.ColumnName == "Price1_in_column") || (ndc.ColumnName == "Price2_in_column") || (ndc.ColumnName == "Price3_in_column") || (ndc.ColumnName == "Price4_in_column") || (ndc.ColumnName == "Price5_in_column") || (ndc.ColumnName == "Price_in_rows_column") || (ndc.ColumnName == "Day_and_time_in_row"))
                            {
                                Bramelor.Excel.Interop.Range rangeInfo = mappingRow[ndc.ColumnName] as Bramelor.Excel.Interop.Range;
                                if ((rangeInfo != null))
                                    actionRow[ndc.ColumnName] = "Column-" + (rangeInfo.Column - importRange.Column).ToString();
                                else
                                    actionRow[ndc.ColumnName] = mappingRow[ndc.ColumnName];
                            }
                            else if ((ndc.ColumnName == "Start_date_same") || (ndc.ColumnName == "Start_date_increase") || (ndc.ColumnName == "Start_date_decrease") || (ndc.ColumnName == "Start_date_new") || (ndc.ColumnName == "Start_date_close") || (ndc.ColumnName == "End_date_same") || (ndc.ColumnName == "End_date_increase") || (ndc.ColumnName == "End_date_decrease") || (ndc.ColumnName == "End_date_new") || (ndc.ColumnName == "Same") || (ndc.ColumnName == "Increase") || (ndc.ColumnName == "Decrease") || (ndc.ColumnName == "New") || (ndc.ColumnName == "Close") || (ndc.ColumnName == "Price1_in_row_marker") || (ndc.ColumnName == "Price2_in_row_marker") || (ndc.ColumnName == "Price3_in_row_marker") || (ndc.ColumnName == "Price4_in_row_marker") || (ndc.ColumnName == "Price5_in_row_marker"))
                            {
                                // Marker fields store the picked cell's Value, for example a
                                // marker text in that cell, not a column position.
                                Bramelor.Excel.Interop.Range colorMarkerRange = mappingRow[ndc.ColumnName] as Bramelor.Excel.Interop.Range;
                                if ((colorMarkerRange != null))
                                    actionRow[ndc.ColumnName] = colorMarkerRange.Value;
                                else
                                {
                                    actionRow[ndc.ColumnName] = mappingRow[ndc.ColumnName];
                                }
                            }
                            else if ((ndc.ColumnName == "Price1_day_and_time_in_column") || (ndc.ColumnName == "Price2_day_and_time_in_column") || (ndc.ColumnName == "Price3_day_and_time_in_column") || (ndc.ColumnName == "Price4_day_and_time_in_column") || (ndc.ColumnName == "Price5_day_and_time_in_column") || (ndc.ColumnName == "Day_and_time_in_row"))
                            {
                                // Day-and-time fields become "Column-N" for one column, or
                                // "Columns-a;b" for two. Other shapes were rejected during
                                // validation and stay unset here.
                                Bramelor.Excel.Interop.Range daytTmeRange = mappingRow[ndc.ColumnName] as Bramelor.Excel.Interop.Range;
                                if ((daytTmeRange != null))
                                {
                                    if (daytTmeRange.Areas.Count == 1)
                                    {
                                        if (daytTmeRange.Columns.Count == 1) actionRow[ndc.ColumnName] = "Column-" + (daytTmeRange.Column - importRange.Column).ToString();
                                        else if (daytTmeRange.Columns.Count == 2)
                                        {
                                            // Example: data starting in column B and a two-column
                                            // C:D selection gives "Columns-1;2".
                                            actionRow[ndc.ColumnName] = "Columns-" + (daytTmeRange.Column - importRange.Column).ToString() + ";" + (daytTmeRange.Column - importRange.Column + 1).ToString();
                                        }
                                    }
                                    else if (daytTmeRange.Areas.Count == 2)
                                    {
                                        // With two separate areas, each area's own first column is
                                        // used. For example, C and F against data starting in B
                                        // give "Columns-1;4".
                                        actionRow[ndc.ColumnName] = "Columns-" + (daytTmeRange.Areas[1].Column - importRange.Column).ToString() + ";" + (daytTmeRange.Areas[2].Column - importRange.Column).ToString();
                                    }
                                }
                            }
                            else actionRow[ndc.ColumnName] = mappingRow[ndc.ColumnName];
                        }
                    }

                    // The Same, Increase, Decrease, New and Close values are kept only if
                    // Change_type became a "Column-" offset. The length guard keeps Substring(0,
                    // 7) from throwing on short values.
                    if (actionRow["Change_type"] == null || actionRow["Change_type"] == DBNull.Value || actionRow["Change_type"].ToString().Length <= 6 || actionRow["Change_type"].ToString().Substring(0, 7) != "Column-")
                    {
                        actionRow["Same"] = null;
                        actionRow["Increase"] = null;
                        actionRow["Decrease"] = null;
                        actionRow["New"] = null;
                        actionRow["Close"] = null;
                    }

                    // The action row is added only after all fields are filled, so the exported
                    // table holds exactly one complete row.
                    mappingTable.AddMappingTableRow(actionRow);

                    // The dataset "Mapping" bundles the imported data and the single-row settings
                    // table for the helper process.
                    System.Data.DataSet dataMapping = new System.Data.DataSet("Mapping");
                    dataMapping.Tables.Add(importedTable);
                    dataMapping.Tables.Add(mappingTable);
                    dataMapping.AcceptChanges();

                    string xmlData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Mapping.zdb";
                    if (File.Exists(xmlData)) File.Delete(xmlData);
                    // While the XML is written, the thread culture is switched to RecommendCulture
                    // and then set back, so culture-dependent values are written in one fixed
                    // culture.
                    System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
                    System.Threading.Thread.CurrentThread.CurrentCulture = Bramelor.WeekDaysTimeTable.RecommendCulture;
                    using (FileStream fs = File.Create(xmlData))
                    {
                        using (ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream fos = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream(fs))
                        {
                            using (StreamWriter sw = new StreamWriter(fos, System.Text.Encoding.Default))
                            {
                                dataMapping.WriteXml(sw, System.Data.XmlWriteMode.WriteSchema);
                                sw.Flush();
                            }
                        }
                    }
                    System.Threading.Thread.CurrentThread.CurrentCulture = ci;

                    // The helper is started on Mapping.zdb without waiting. Further results appear
                    // there, which is why the message below says so.
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    process.StartInfo.FileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "RawDataManager.exe");
                    process.StartInfo.Arguments = '\"' + xmlData + '\"';
                    process.Start();
                }
                // On success the only message returned is this Info entry.
                MessageItem messageItemSheet = new MessageItem("All other messages are transferted to Rate Manager", MessageType.Info);
                messageList.Add(messageItemSheet);
                return returnValue;
            }
        }

        /// <summary>Проверяет, состоит ли диапазоне, из одного непрерывного диапазона</summary>
        /// <param name="targetRange">Диапазон</param>
        /// <returns>Истина - состоит из одного непрерывного диапазона, ложь - нет</returns>
        private static bool VerifyOneAreasInRange(Bramelor.Excel.Interop.Range targetRange)
        {
            // A range with several areas, for example a Ctrl-selected set of blocks, fails. A
            // single area passes.
            if (targetRange.Areas.Count > 1) return false;
            return true;
        }

        /// <summary>Проверяет, находится ли один диапазон в другом</summary>
        /// <param name="parentRange">Внешний диапазон</param>
        /// <param name="containsRange">Вложенный диапазон</param>
        /// <returns>Истина - диапазон входит во внешний, ложь - не входит</returns>
        private static bool VerifyContainsRange(Bramelor.Excel.Interop.Range parentRange, Bramelor.Excel.Interop.Range containsRange)
        {
            // Containment uses start plus count as an end just past the last cell. For example, a
            // parent at row 2 with 10 rows ends at 12, and a child at row 5 with 3 rows ends at 8,
            // so the child fits. Either range having several areas makes the result false.
            if (!VerifyOneAreasInRange(parentRange) || !VerifyOneAreasInRange(containsRange)) return false;
            else if (parentRange.Row > containsRange.Row | parentRange.Column > containsRange.Column | (parentRange.Row + parentRange.Rows.Count) < (containsRange.Row + containsRange.Rows.Count) | (parentRange.Column + parentRange.Columns.Count) < (containsRange.Column + containsRange.Columns.Count))
                return false;
            return true;
        }

        /// <summary>
        /// Allows several areas on both sides. Each area of containsRange must fit inside at least
        /// one area of parentRange. An empty area list on containsRange gives true.
        /// </summary>
        private static bool VerifyMultiplicityContainsRange(Bramelor.Excel.Interop.Range parentRange, Bramelor.Excel.Interop.Range containsRange)
        {
            bool returnValue = true;
            // The first child area that fits no parent area stops the search and makes the result
            // false.
            for (int i = 1; i <= containsRange.Areas.Count; i++)
            {
                bool contains = false;
                for (int j = 1; j <= parentRange.Areas.Count; j++)
                {
                    if (VerifyContainsRange(parentRange.Areas[j], containsRange.Areas[i]))
                    {
                        contains = true;
                        break;
                    }
                }
                if (!contains)
                {
                    returnValue = false;
                    break;
                }
            }
            return returnValue;
        }

        /// <summary>Приводит значение диапазона к указанному типу</summary>
        /// <param name="targetRange">Диапозон источник</param>
        /// <param name="destinationType">Желаемый тип данных</param>
        /// <param name="rangeValue">Значения триведённоё к указанному типу</param>
        /// <returns>Возвращает истину есле преобразование удачное</returns>
        private static bool VerifyRangeType(Bramelor.Excel.Interop.Range targetRange, System.Type destinationType, out object rangeValue)
        {
            // Ranges that span several rows and several columns at once are rejected. A single
            // cell, one row or one column passes this test.
            if (targetRange.Rows.Count != 1 && targetRange.Columns.Count != 1)
            {
                rangeValue = null;
                return false;
            }
            // For a single cell, Value is the cell's typed content. Empty cells give null, which
            // counts as a failed conversion.
            object value = targetRange.Value;
            if (value == null)
            {
                rangeValue = null;
                return false;
            }
            else if (destinationType == value.GetType())
            {
                // A value that already has the target type, such as a cell Excel reports as a
                // DateTime, is returned unchanged.
                rangeValue = value;
                return true;
            }
            else if (destinationType == typeof(System.DateTime))
            {
                System.DateTime dateTimeValue;
                // Text is parsed with RecommendCulture instead of the thread culture. On failure,
                // rangeValue holds DateTime.MinValue and the method returns false.
                bool returnValue = System.DateTime.TryParse(value.ToString(), Bramelor.WeekDaysTimeTable.RecommendCulture, System.Globalization.DateTimeStyles.None, out dateTimeValue);
                rangeValue = dateTimeValue;
                return returnValue;
            }
            else
            {
                // Any exception from the conversion is caught and reported as false with a null
                // value.
                System.ComponentModel.TypeConverter typeConvert = new System.ComponentModel.TypeConverter();
                try
                {
                    rangeValue = typeConvert.ConvertTo(value, destinationType);
                    return true;
                }
                catch
                {
                    rangeValue = null;
                    return false;
                }
            }
        }

        /// <summary>
        /// Прерывает текущую операцию в Excel
        /// </summary>
        public static void BreakCurrentOperation(Bramelor.Excel.Interop.Application breakApp)
        {
            // Asks the add-in's BreakCurrentOperation procedure to stop. If the add-in is not open
            // in breakApp, nothing happens.
            if (IsBrameLorRatesServiceInstaled(breakApp))
            {
                using (Bramelor.Excel.XlsVbaReport xlsVbaReport = Bramelor.Excel.ApplicationExtension.GetXlsVbaReport(breakApp))
                {
                    xlsVbaReport.RunVbaProc("BreakCurrentOperation", "ExcelRatesService.xla");
                }
            }
        }

        /// <summary>
        /// The Elapsed handler is attached in the static constructor, and each tick processes
        /// _excelExitList.
        /// </summary>
        private static System.Timers.Timer _killTimer = new System.Timers.Timer();
        /// <summary>
        /// The base name is used for the resource name, the temporary file name and the workbook
        /// lookup. The RunVbaProc calls spell "ExcelRatesService.xla" as a literal, so both must
        /// stay in step.
        /// </summary>
        private static string _excelServiceFileName = "ExcelRatesService";
        /// <summary>
        /// Maps an Excel process id to its application object. Entries are added when an instance
        /// is left with no workbooks, and removed by KillMonitoring.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, Bramelor.Excel.Interop.Application> _excelExitList
            = new System.Collections.Generic.Dictionary<int, Bramelor.Excel.Interop.Application>();

        /// <summary>
        /// The static constructor only attaches the handler. It does not set an interval or start
        /// the timer.
        /// </summary>
        static ExcelRatesService()
        {
            _killTimer.Elapsed += new System.Timers.ElapsedEventHandler(_killTimer_Elapsed);
        }

        /// <summary>
        /// Exposes the live dictionary, so callers can add or inspect entries directly. The timer
        /// handler locks on this same object while it processes entries.
        /// </summary>
        public static System.Collections.Generic.Dictionary<int, Bramelor.Excel.Interop.Application> ExcelExitList
        {
            get { return _excelExitList; }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread. Entries are snapshotted
        /// under the lock and each one is handled by KillMonitoring.
        /// </summary>
        private static void _killTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (_excelExitList.Count > 0)
            {
                lock (_excelExitList)
                {
                    // Copying to an array first lets KillMonitoring remove entries from the
                    // dictionary without breaking this loop.
                    System.Collections.Generic.KeyValuePair<int, Bramelor.Excel.Interop.Application>[] kvpArray = _excelExitList.ToArray<System.Collections.Generic.KeyValuePair<int, Bramelor.Excel.Interop.Application>>();
                    for (int i = 0; i < kvpArray.Length; i++) KillMonitoring(kvpArray[i]);
                }
            }
        }

        /// <summary>
        /// Decides the fate of one queued Excel instance. A finished process is dropped. An
        /// instance with no workbooks is quit, and killed if it lingers. An instance that has
        /// reopened workbooks is dropped without being touched.
        /// </summary>
        private static void KillMonitoring(System.Collections.Generic.KeyValuePair<int, Bramelor.Excel.Interop.Application> kvp)
        {
            System.Diagnostics.Process process = null;
            // GetProcessById throws when no process has that id, so a null process here means the
            // instance has already exited.
            try { process = System.Diagnostics.Process.GetProcessById(kvp.Key); }
            catch { }
            if (process == null)
            {
                _excelExitList.Remove(kvp.Key);
                return;
            }

            int workBookCount = -1;
            // If the COM call fails, the entry stays queued and is retried on the next tick.
            try { workBookCount = kvp.Value.Workbooks.Count; }
            catch { return; }

            if (workBookCount == 0)
            {
                // After Quit, the code waits 100 ms and then checks whether the process is still
                // running before forcing it.
                kvp.Value.Quit();
                System.Threading.Thread.Sleep(100);

                process = null;
                try { process = System.Diagnostics.Process.GetProcessById(kvp.Key); }
                catch { }
                if (process == null) _excelExitList.Remove(kvp.Key);
                else
                {
                    // A process still running after Quit is killed, and the entry is removed.
                    process.Kill();
                    _excelExitList.Remove(kvp.Key);
                }
            }
            else if (workBookCount > 0)
            {
                // The instance is in use again, so it is taken off the list and left running.
                _excelExitList.Remove(kvp.Key);
            }
        }
    }
}
