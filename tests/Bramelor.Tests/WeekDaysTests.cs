using System.Globalization;
using Xunit;

namespace Bramelor.Tests
{
    // Week days as the rate time frames write them: a run of days reads as a range.
    public class WeekDaysTests
    {
        [Fact]
        public void DaysReadAsRangesAndParseBack()
        {
            CultureInfo culture = new CultureInfo("en-GB");
            Assert.Equal("Mon-Fri", WeekDays.Work.ToWeekDaysString(culture));
            Assert.Equal("Mon,Wed,Sat,Sun", (WeekDays.Monday | WeekDays.Wednesday | WeekDays.Saturday | WeekDays.Sunday).ToWeekDaysString(culture));

            WeekDays days;
            string text, error;
            Assert.True(WeekDaysExtension.TryParse("sat, mon-wed", culture, out days, out text, out error));
            Assert.Equal(WeekDays.Monday | WeekDays.Tuesday | WeekDays.Wednesday | WeekDays.Saturday, days);
            Assert.Equal("Mon-Wed,Sat", text);
            Assert.False(WeekDaysExtension.TryParse("mon-wed, tue", culture, out days, out text, out error));
            // The written text parses back as a whole.
            Assert.True(WeekDaysExtension.TryParse("Mon-Wed,Sat", culture, out days));
            Assert.Equal(WeekDays.Monday | WeekDays.Tuesday | WeekDays.Wednesday | WeekDays.Saturday, days);

            // A week that starts on Saturday still names each day by its own caption.
            CultureInfo saturdayFirst = (CultureInfo)culture.Clone();
            saturdayFirst.DateTimeFormat.FirstDayOfWeek = System.DayOfWeek.Saturday;
            Assert.Equal("Tue", WeekDays.Tuesday.ToWeekDaysString(saturdayFirst));
        }

        [Fact]
        public void HoursOfADayAreWrittenWithACulture()
        {
            Assert.Equal("08-12", DayTimeCell.FromInt64(0xFF0000).ToString(null, new CultureInfo("en-GB")));
            // A provider whose formatter writes hours alone leaves a days and hours pair to its
            // plain form.
            var pair = new Bramelor.Interconnect.WeekDaysDayTimeCellPair(WeekDays.Work) { DayTimeCell = DayTimeCell.FromInt64(0xFF0000) };
            Assert.Equal("Mon-Fri, 08-12", pair.ToString(null, new CDayTimeFormatProvider(new CultureInfo("en-GB"))));
        }
    }
}
