/*
 * Checks SimpleDateTimeFormatStringBuilder and SimpleDateTimeFormatStringParser against literal
 * format strings. The builder's output is unescaped; StringUtilities.EscapeString puts backslashes
 * before its separators, and the parser reads that escaped form. The tokens #d and #T stand for
 * the system date and time formats.
 */
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The time value formatter editor's format strings: the builder writes the editor's choices as a format (escaped as
    // the editor stores it), and the parser reads a stored format back into those choices.
    public class TimeFormatStringTests
    {
        /// <summary>
        /// Every builder from this helper uses 24-hour time, so hours come out as HH.
        /// </summary>
        private static SimpleDateTimeFormatStringBuilder Builder(bool includeDate, EditTimeValueFormatterDateOption dateOption, int yearDigits,
            bool includeTime, EditTimeValueFormatterTimeOption timeOption, int fractionalSeconds)
        {
            return new SimpleDateTimeFormatStringBuilder
            {
                IncludeDate = includeDate,
                DateOption = dateOption,
                YearDigits = yearDigits,
                IncludeTime = includeTime,
                TimeOption = timeOption,
                FractionalSeconds = fractionalSeconds,
                Is24Hour = true
            };
        }

        [Fact]
        public void TheModeDecidesTheLayoutOfDateAndTime()
        {
            var builder = Builder(true, EditTimeValueFormatterDateOption.DayMonthYear, 2, true, EditTimeValueFormatterTimeOption.HoursMinutesSeconds, 3);

            // In Regular mode the date and time sit on one line: DayMonthYear puts the day first,
            // 2 year digits give yy and 3 fractional digits give fff.
            Assert.Equal("dd/MM/yy HH:mm:ss.fff", builder.GetFormatString(SMTimeValueFormatterMode.Regular));
            // Absolute mode puts the time first and the date on a second line after a newline.
            Assert.Equal("HH:mm:ss.fff\ndd/MM/yy", builder.GetFormatString(SMTimeValueFormatterMode.Absolute));
            // A duration has no date, and its day count comes first.
            Assert.Equal("d.HH:mm:ss.fff", builder.GetFormatString(SMTimeValueFormatterMode.Relative));
        }

        [Fact]
        public void SystemTokensStandForTheSystemFormatsAndOptionalPartsAreLeftOut()
        {
            // System options write #d for the date and #T for the time instead of patterns.
            Assert.Equal("#d #T", Builder(true, EditTimeValueFormatterDateOption.System, 2, true, EditTimeValueFormatterTimeOption.System, 3)
                .GetFormatString(SMTimeValueFormatterMode.Regular));
            // A system date beside a custom time; fractions only follow seconds; no year with no year digits.
            Assert.Equal("#d HH:mm", Builder(true, EditTimeValueFormatterDateOption.System, 2, true, EditTimeValueFormatterTimeOption.HoursMinutes, 3)
                .GetFormatString(SMTimeValueFormatterMode.Regular));
            // Zero year digits and no time leave only MM/dd, month first for MonthDayYear.
            Assert.Equal("MM/dd", Builder(true, EditTimeValueFormatterDateOption.MonthDayYear, 0, false, EditTimeValueFormatterTimeOption.System, 0)
                .GetFormatString(SMTimeValueFormatterMode.Regular));
        }

        [Fact]
        public void AStoredFormatIsReadBackIntoTheChoicesThatWroteIt()
        {
            // The builder gives MM/dd/yyyy HH:mm:ss.ff, and escaping puts a backslash before each
            // slash, colon and dot.
            var stored = StringUtilities.EscapeString(
                Builder(true, EditTimeValueFormatterDateOption.MonthDayYear, 4, true, EditTimeValueFormatterTimeOption.HoursMinutesSeconds, 2)
                    .GetFormatString(SMTimeValueFormatterMode.Regular));
            Assert.Equal(@"MM\/dd\/yyyy HH\:mm\:ss\.ff", stored);

            var parser = new SimpleDateTimeFormatStringParser(stored);

            Assert.True(parser.IncludesDate);
            Assert.False(parser.UsesSystemDate);
            // MM comes before dd, so the day is not before the month.
            Assert.False(parser.IsDayBeforeMonth);
            Assert.Equal(4, parser.YearDigits);
            Assert.True(parser.IncludesTime);
            Assert.False(parser.UsesSystemTime);
            Assert.True(parser.IncludesSeconds);
            Assert.Equal(2, parser.FractionalSecondsDigitCount);
            // HH marks the time as 24-hour.
            Assert.True(parser.Is24HourTime);
        }

        [Fact]
        public void TimeOnlyTwelveHourAndEmptyFormatsAreRecognized()
        {
            // hh with tt means a 12-hour clock, tt is kept as the AM/PM designator, and without ss
            // there are no seconds.
            var timeOnly = new SimpleDateTimeFormatStringParser(@"hh\:mm tt");
            Assert.False(timeOnly.IncludesDate);
            Assert.False(timeOnly.IncludesSeconds);
            Assert.False(timeOnly.Is24HourTime);
            Assert.Equal("tt", timeOnly.AMPMDesignator);

            var dayFirst = new SimpleDateTimeFormatStringParser(@"dd\/MM HH\:mm");
            Assert.True(dayFirst.IsDayBeforeMonth);
            // The format has no y, so the year digit count is 0.
            Assert.Equal(0, dayFirst.YearDigits);

            // No format at all reads as the system date and time.
            var empty = new SimpleDateTimeFormatStringParser(string.Empty);
            Assert.True(empty.UsesSystemDate);
            Assert.True(empty.UsesSystemTime);
            // For an empty input FormatString becomes #d #T, the same text the builder writes for
            // all-system choices.
            Assert.Equal("#d #T", empty.FormatString);
        }
    }
}
