using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Bramelor.Excel.CSV;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using RawDataManager;
using Xunit;

namespace Bramelor.Tests
{
    // RawDataManager's data layer (005): DataImporter with the CSV reader and writer of 001. The
    // importer keeps its data folder under the application-data folder, here a temporary one.
    public class RawDataTests
    {
        static RawDataTests()
        {
            TestPaths.UseTemporaryApplicationData();
        }

        internal static string NewName(string name)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + name);
        }

        // BeginCopyFile and LoadFile pass a file on only when its extension equals one of two
        // hidden strings, which no file name can match here; the CSV import behind them is called
        // as LoadFile calls it.
        private static DataTable Load(TextReader text, string tableName, string separator)
        {
            DataImporter importer = DataImporter.GetInstance();
            DataImporter.ImportSettings settings = importer.GetSettings();
            settings.SetListSeparator(separator);
            typeof(DataImporter).GetMethod("ImportCsv", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(importer, new object[] { text, settings, tableName, null });
            return importer.GetContainer().Tables[tableName];
        }

        private static string[][] Rows(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(row => row.ItemArray.Select(value => value as string).ToArray()).ToArray();
        }

        [Fact]
        public void CsvWithAHeaderLoadsIntoTheContainer()
        {
            string name = NewName("rates.csv");
            DataTable table = Load(new StringReader("Code,Name,Rate\r\n44,\"UK, mobile\",0.05\r\n\r\n49,\"DE \"\"x\"\"\",0.07\r\n"), name, ",");

            Assert.Same(DataImporter.GetInstance().GetContainer(), table.DataSet);
            Assert.Equal(new[] { "Code", "Name", "Rate" }, table.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
            Assert.Equal(new[] { new[] { "44", "UK, mobile", "0.05" }, new[] { "49", "DE \"x\"", "0.07" } }, Rows(table));
            Assert.True(DataImporter.GetInstance().HasData());
        }

        // The export dialog writes Account for the plain CSV file and Registration for the deflated
        // one; LoadFile reads them back as text and through an inflater.
        [Theory]
        [InlineData(DataImporter.ExportFormat.Account)]
        [InlineData(DataImporter.ExportFormat.Registration)]
        public void ExportedTableReadsBack(DataImporter.ExportFormat format)
        {
            string name = NewName("rates.csv");
            DataTable source = Load(new StringReader("Code;Zone;Rate\n44;UK, mobile;0.05\n49;\"DE;\"\"x\"\"\";0,07\n"), name, ";");
            Assert.Equal(2, source.Rows.Count);
            string file = NewName("export");

            DataImporter.GetInstance().WriteTableToFile(name, file, new[] { "Code", "Zone", "Rate" }, format, true, true, WeekDaysTimeTable.RecommendCulture, null);

            Stream stream = File.OpenRead(file);
            if (format == DataImporter.ExportFormat.Registration)
                stream = new InflaterInputStream(stream);
            DataTable copy;
            using (StreamReader reader = new StreamReader(stream, Encoding.Default))
                copy = Load(reader, NewName("copy.csv"), ";");
            File.Delete(file);
            Assert.Equal(new[] { "Code", "Zone", "Rate" }, copy.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
            Assert.Equal(Rows(source), Rows(copy));
        }

        [Fact]
        public void ARaggedRowIsTheReadersParseError()
        {
            const string text = "Code,Rate\n44,0.05\n49,0.07,9\n33\n39,0.08\n";
            using (CsvReader reader = new CsvReader(new StringReader(text), true, ','))
            {
                Assert.True(reader.ReadNextRecord());
                FormatException error = Assert.Throws<FormatException>(() => reader.ReadNextRecord());
                Assert.Contains("line 3", error.Message);
            }
            using (CsvReader reader = new CsvReader(new StringReader(text), true, ','))
            {
                reader.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                reader.DefaultParseErrorAction = ParseErrorAction.RaiseEvent;
                int errors = 0;
                reader.ParseError += (sender, e) => errors++;
                string[] record = new string[2];
                while (reader.ReadNextRecord())
                    reader.CopyCurrentRecordTo(record);
                Assert.Equal(1, errors);
                Assert.Equal(new[] { "39", "0.08" }, record);
                Assert.Equal(2, reader.CurrentRecordIndex);
            }

            // The import passes over the faulty lines and loads the others.
            DataTable table = Load(new StringReader(text), NewName("ragged.csv"), ",");
            Assert.Equal(new[] { new[] { "44", "0.05" }, new[] { "39", "0.08" } }, Rows(table));
        }

        [Fact]
        public void PairingJoinsTwoTablesOnAColumn()
        {
            DataTable left = Load(new StringReader("Code,Rate\n44,0.05\n49,0.07\n33,0.09\n"), NewName("left.csv"), ",");
            DataTable right = Load(new StringReader("Prefix,Country\n44,UK\n49,DE\n7,RU\n"), NewName("right.csv"), ",");
            DataImporter importer = DataImporter.GetInstance();

            string name = importer.BuildResultTable(left.Columns["Code"], right.Columns["Prefix"], false, true, null);

            DataTable result = importer.GetContainer().Tables[name];
            Assert.Equal(new[] { "Code", right.TableName + "_Country", "Rate" }, result.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
            Assert.Equal(new[] { new[] { "44", "UK", "0.05" }, new[] { "49", "DE", "0.07" }, new[] { "33", null, "0.09" }, new[] { "7", "RU", null } }, Rows(result));
            Assert.Equal("Empty Row", result.Rows[3].RowError);
            RawDataContainer.MessageListRow[] messages = importer.GetContainer().MessageList.Cast<RawDataContainer.MessageListRow>().Skip(2).ToArray();
            Assert.Equal(new[] { "Not Exist 33", "Empty Row 7" }, messages.Select(message => message.Message + " " + message.CodDescr));
            Assert.Same(left.Rows[2], messages[0].ParentRow);
            Assert.Same(result.Rows[3], messages[1].ResultRow);
        }

        // Dispose deletes the data folder's whole tree when the program ends, with the copies of
        // the task files opened.
        [Fact]
        public void TheDataFolderIsAFolderOfItsOwnUnderApplicationData()
        {
            DataImporter importer = DataImporter.GetInstance();
            string appData = Path.GetFullPath(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            string folder = Path.GetFullPath(importer.GetDataFolder());
            Assert.Equal(appData, Path.GetDirectoryName(folder));
            Assert.True(Directory.Exists(folder));
            File.WriteAllText(Path.Combine(appData, "kept.txt"), "");
            string task = NewName(".LanlalorFile");
            DataSet data = new DataSet("RawData");
            data.Tables.Add().Columns.Add("Code");
            using (StreamWriter writer = new StreamWriter(new DeflaterOutputStream(File.Create(task)), Encoding.Default))
                data.WriteXml(writer, XmlWriteMode.WriteSchema);
            string[] sheets;
            importer.ImportFile(task, null, out sheets);

            importer.Dispose();

            Assert.False(Directory.Exists(folder));
            Assert.True(File.Exists(Path.Combine(appData, "kept.txt")));
        }
            // The data mapping's result: each raw row becomes a row of the rate format, its code,
        // description, prices and change type taken from the columns the mapping names ("{Code}")
        // or from the mapping's own values. ProcessMapping reaches these steps only past a lookup
        // of a hidden column name; they are called as it calls them.
        [Fact]
        public void MappingARateSheetGivesItsCodesPricesAndDates()
        {
            DataTable sheet = Load(new StringReader("Code,Country,Peak,OffPeak,Change,Start\n44,UK,0.05,0.03,NEW,2024-01-01\n49,Germany,0.07,0.04,same,2024-02-01\n"), NewName("sheet.csv"), ",");
            string timeframes = new string('1', 168) + new string('2', 168);
            DataTable mapped = Map(sheet, mapping =>
            {
                mapping.Description = "{Country}";
                mapping.DefaultTimeframes = timeframes;
                mapping.Price1_in_column = "{Peak}";
                mapping.Price2_in_column = "{OffPeak}";
                mapping.Price3_enable = mapping.Price4_enable = mapping.Price5_enable = false;
                mapping.Change_type = "{Change}";
                mapping.New = "NEW";
                mapping.Same = "SAME";
                mapping.Start_date = "{Start}";
            });

            Assert.Equal(new[] { "Direction", "Dial_code", "Description", "Price1", "Price2", "Price3", "Price4", "Price5", "Timeframes", "Start_date", "End_date", "Change_type", "CaseRow" },
                mapped.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
            Assert.Equal(new object[] { "Outbound", "44", "UK", "0.05", "0.03", DBNull.Value, DBNull.Value, DBNull.Value, timeframes, "2024-01-01", DBNull.Value, "NEW", sheet.Rows[0] }, mapped.Rows[0].ItemArray);
            Assert.Equal(new object[] { "Outbound", "49", "Germany", "0.07", "0.04", "SAME", "2024-02-01" },
                new[] { "Direction", "Dial_code", "Description", "Price1", "Price2", "Change_type", "Start_date" }.Select(column => mapped.Rows[1][column]));
        }

        private static DataTable Map(DataTable sheet, Action<RawDataContainer.MappingTableRow> set)
        {
            DataImporter importer = DataImporter.GetInstance();
            RawDataContainer.MappingTableRow mapping = importer.GetContainer().MappingTable.NewMappingTableRow();
            mapping.TableName = sheet.TableName;
            mapping.Direction = "Outbound";
            mapping.Dial_code = "{Code}";
            set(mapping);
            importer.GetContainer().MappingTable.Rows.Add(mapping);
            DataTable mapped = (DataTable)typeof(DataImporter).GetMethod("BuildMappedTable", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(importer, new object[] { mapping.Id });
            MethodInfo writeRow = typeof(DataImporter).GetMethod("WriteMappedRow", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (DataRow row in sheet.Rows)
                writeRow.Invoke(importer, new object[] { mapping, mapped, row });
            return mapped;
        }

        // A price's time band comes from one column ("{Band}") or from two joined by ':'
        // ("{Days}:{Hours}"); in the columns layout it takes its slots from the default timeframes.
        [Theory]
        [InlineData("{Band}")]
        [InlineData("{Days}:{Hours}")]
        public void ATimeBandInColumnsTakesItsSlotsFromTheDefault(string time)
        {
            DataTable sheet = Load(new StringReader("Code,Peak,OffPeak,Band,Days,Hours\n44,0.05,0.03,Mon-Fri 8:30-18,Mon-Fri 8,30-18\n"), NewName("bands.csv"), ",");

            DataTable mapped = Map(sheet, mapping =>
            {
                mapping.DefaultTimeframes = new string('2', 336);
                mapping.Price1_in_column = "{Peak}";
                mapping.Price1_day_and_time_in_column = time;
                mapping.Price2_in_column = "{OffPeak}";
                mapping.Price3_enable = mapping.Price4_enable = mapping.Price5_enable = false;
            });

            Assert.Equal(WeekDaysTimeTable.ParseToWeekDaysTimeTableString("Mon-Fri 8:30-18", WeekDaysTimeTable.RecommendCulture).Replace('0', '2'), mapped.Rows[0]["Timeframes"]);
        }

        // In the rows layout each source row gives one price, picked by its marker, and its time
        // band alone makes the row's timeframes.
        [Theory]
        [InlineData("{Band}")]
        [InlineData("{Days}:{Hours}")]
        public void ATimeBandInRowsMakesTheTimeframesOfItsPrice(string time)
        {
            DataTable sheet = Load(new StringReader("Code,Rate,Tag,Band,Days,Hours\n44,0.05,P,Mon-Fri 8:30-18,Mon-Fri 8,30-18\n44,0.03,O,Sat-Sun 9:30-20,Sat-Sun 9,30-20\n"), NewName("bands.csv"), ",");

            DataTable mapped = Map(sheet, mapping =>
            {
                mapping.DefaultTimeframes = new string('1', 168) + new string('2', 168);
                mapping.IsPrices_in_columns = false;
                mapping.In_rows_price = "{Tag}";
                mapping.Price1_in_row_marker = "P";
                mapping.Price2_in_row_marker = "O";
                mapping.Price_in_rows_column = "{Rate}";
                mapping.Day_and_time_in_row = time;
            });

            Assert.Equal(new object[] { "0.05", DBNull.Value, WeekDaysTimeTable.ParseToWeekDaysTimeTableString("Mon-Fri 8:30-18", WeekDaysTimeTable.RecommendCulture) },
                new[] { "Price1", "Price2", "Timeframes" }.Select(column => mapped.Rows[0][column]));
            Assert.Equal(new object[] { DBNull.Value, "0.03", WeekDaysTimeTable.ParseToWeekDaysTimeTableString("Sat-Sun 9:30-20", WeekDaysTimeTable.RecommendCulture).Replace('1', '2') },
                new[] { "Price1", "Price2", "Timeframes" }.Select(column => mapped.Rows[1][column]));
        }
    }
}
