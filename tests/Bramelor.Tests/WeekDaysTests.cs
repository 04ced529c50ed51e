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
        }
    }
}
