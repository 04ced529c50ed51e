using System.Collections.Generic;
using System.Linq;
using Bramelor.Excel;
using Bramelor.Excel.Interop;
using Bramelor.Interconnect;
using Bramelor.Interconnect.Demo;
using Bramelor.Interconnect.Rates;
using Xunit;

namespace Bramelor.Tests
{
    // 003's Excel rate-processing services on workbooks of the Excel stand-in: Expand Codes as the
    // add-in's VBA calls it, the code rules it rests on, the mapping service's checks and the week
    // schedules of the time frames.
    public class ExcelServicesTests
    {
        // The rules the Expand Codes service hands the parser, one "name = \"value\"" per cell.
        private static readonly string[] Rules =
        {
            "listDelimiters = \",|;\"",
            "groupDelimeters = \"()|[]\"",
            "groupInnerListDelimiters = \",|;\"",
            "rangeDelimeter = \"-\"",
            "notSupportedSourceText_regex = \"(?i)n/a\"",
            "redundantCodeText_regex = \"(?i)x+\"",
            "redundantCodePostfixForOneCodeAndCodesGroupWithLeadingNumber_regex = \"\\**\"",
            "redundantCodePrefixForOneCodeAndCodesGroupWithLeadingNumber = \"+\"",
            "mergeCodePostfixForCodesGroupWithLeadingNumber = \"/\""
        };

        private static Worksheet NewSheet(Bramelor.Excel.Interop.Application excel)
        {
            return (Worksheet)excel.Workbooks.Add().Sheets[1];
        }

        private static void Fill(Worksheet sheet, string column, params object[] values)
        {
            for (int i = 0; i < values.Length; i++)
                sheet.GetRange(column + (i + 1)).Value = values[i];
        }

        [Fact]
        public void ExpandCodesGivesOneRowPerCodeOfEachRate()
        {
            Worksheet sheet = NewSheet(new ApplicationClass());
            Fill(sheet, "A", "UK", "UK mobile", "DE", "Nowhere");
            Fill(sheet, "B", "+44", "447 (400-402, 5)", "49; 4930-4931", "n/a");
            Fill(sheet, "E", Rules);

            // What the add-in's VBA calls for the in-process parse: rules, rates, code column.
            var expanded = (object[,])new ManagedFunctuonCaller().Function("Bramelor.Interconnect.Rates.ExcelRatesService, ITC.Rates", "CodeParserPreProcess",
                new ExcelAdapter(), sheet.GetRange("E1:E9"), sheet.GetRange("A1:B4"), sheet.GetRange("B1:B4"), false);

            var rows = Enumerable.Range(1, expanded.GetLength(0)).Select(i => string.Join("|", expanded[i, 1], expanded[i, 2], expanded[i, 3], expanded[i, 4])).ToArray();
            Assert.Equal(new[] {
                "1|1|UK|'44",
                "2|1|UK mobile|'447400", "2|1|UK mobile|'447401", "2|1|UK mobile|'447402", "2|1|UK mobile|'4475",
                "3|1|DE|'49", "3|1|DE|'4930", "3|1|DE|'4931",
                "4|0|Nowhere|Unsupported code value as rate parameter" }, rows);
        }

        [Fact]
        public void CodeRulesJoinColumnsAndRefuseBadRanges()
        {
            RatesParser.InitCodesParams(Rules.Concat(new[] { "deleteLeadingZero = \"1\"" }).ToArray());
            string[] codes;
            string error;

            // Two code columns join every code of the first with every code of the second.
            Assert.True(RatesParser.TryParseCodes(new[] { "0044", "20, 30" }, out codes, out error));
            Assert.Equal(new[] { "4420", "4430" }, codes);
            Assert.True(RatesParser.TryParseCodes(new[] { "xxx" }, out codes, out error));
            Assert.Empty(codes);

            Assert.False(RatesParser.TryParseCodes(new[] { "4420-443" }, out codes, out error));
            Assert.Equal("Invalid code range", error);
            Assert.False(RatesParser.TryParseCodes(new[] { "4422-4420" }, out codes, out error));
            Assert.Equal("Invalid code range: left value can’t be greater than right value", error);
            Assert.False(RatesParser.TryParseCodes(new[] { "44 - abc" }, out codes, out error));
            Assert.Equal("Unsupported code format", error);
        }

        [Fact]
        public void MappingIsRefusedUntilItsRangesFitTheData()
        {
            Worksheet sheet = NewSheet(new ApplicationClass());
            Fill(sheet, "A", "Code", "44", "49");
            Fill(sheet, "B", "Rate", "0.05", "0.07");
            var table = ServicesDataSet.GetInstance().MappingTable;
            var row = table.NewMappingTableRow();
            row.TableName = "Rates " + System.Guid.NewGuid();
            row.Direction = "1";
            table.AddMappingTableRow(row);
            List<MessageItem> messages;

            row.Data_on_sheet = sheet.GetRange("A1");
            Assert.Equal(2, ExcelRatesService.MappingServicePreProcess(new ExcelAdapter(), row.Id, false, out messages));
            Assert.Equal("Can’t proceed with one-cell or noncontiguous selection for data on sheet", messages.Single().Message);
            Assert.Equal("'Sheet1'!$A$1", messages.Single().Address);

            row.Data_on_sheet = sheet.GetRange("A1:B3");
            ExcelRatesService.MappingServicePreProcess(new ExcelAdapter(), row.Id, false, out messages);
            Assert.Equal("Can’t proceed with empty value in code\\description column", messages.Single().Message);
            Assert.Equal(MessageType.Error, messages.Single().Type);

            row["Dial_code"] = sheet.GetRange("C1:C3");
            ExcelRatesService.MappingServicePreProcess(new ExcelAdapter(), row.Id, false, out messages);
            Assert.Equal("Specified Code column is out of selected data on sheet", messages.Single().Message);

            row["Dial_code"] = sheet.GetRange("A1:A3");
            row["Currency_code"] = sheet.GetRange("A1:B3");
            ExcelRatesService.MappingServicePreProcess(new ExcelAdapter(), row.Id, false, out messages);
            Assert.Equal("Specified Currency range contains more than one column", messages.Single().Message);
        }

        [Fact]
        public void WeekScheduleShowsAsTextAndCoverageFindsGapsAndOverlaps()
        {
            // Peak on work days 08-20, off peak at other times: 7 days of 48 half-hours.
            string week = string.Concat(Enumerable.Range(0, 336).Select(i => i / 48 < 5 && i % 48 >= 16 && i % 48 < 40 ? '1' : '2'));
            string text = new TimeScheduleBehavior().DefaultStringForValue(week);
            Assert.Equal("Peak: Mon-Fri 8-20; Off Peak: Mon-Fri 0-8 20-24;Sat-Sun 0-24", text);
            var table = new WeekDaysTimeTable(new[] { "Not covered", "Peak", "Off Peak", "Special 1", "Special 2", "Special 3" });
            table.CurrentCulture = WeekDaysTimeTable.RecommendCulture;
            Assert.True(WeekDaysTimeTable.TryParse(text.Replace("; ", System.Environment.NewLine), table));
            Assert.Equal(week, table.WeekDaysTimeTableShortString);

            // Work days 00-12 and 11-24 overlap at 11-12; the weekend is not covered.
            var restrict = new TimeRestrict { Culture = WeekDaysTimeTable.RecommendCulture };
            restrict.List.Add(new WeekDaysDayTimeCellPair(WeekDays.Work) { DayTimeCell = DayTimeCell.FromInt64((1L << 24) - 1) });
            restrict.List.Add(new WeekDaysDayTimeCellPair(WeekDays.Work) { DayTimeCell = DayTimeCell.FromInt64((1L << 48) - (1L << 22)) });
            IEnumerable<WeekDaysDayTimeCellPair> notCovered, intersect, successed;
            string error;
            Assert.True(restrict.ValidateCoverageWeek(out notCovered, out intersect, out successed, out error));

            Assert.Equal(WeekDays.Saturday | WeekDays.Sunday, notCovered.Single().WeekDays);
            Assert.Equal((1L << 48) - 1, notCovered.Single().DayTimeCell.ToInt64());
            Assert.Equal(WeekDays.Work, intersect.Single().WeekDays);
            Assert.Equal(3L << 22, intersect.Single().DayTimeCell.ToInt64());
            Assert.Equal(WeekDays.Work, successed.Single().WeekDays);
            Assert.Equal((1L << 48) - 1, successed.Single().DayTimeCell.ToInt64());
        }
    }
}
