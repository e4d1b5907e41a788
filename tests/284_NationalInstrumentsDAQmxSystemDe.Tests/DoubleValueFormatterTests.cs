/*
 * Checks DoubleValueFormatter in compact-numeral mode with five digits and metric units. It
 * formats a value by rounding first and then choosing a metric prefix. TryParse reads text with or
 * without its unit and prefix and refuses other letters. A last test uses digits-of-precision mode
 * for contrast.
 */
using System.Globalization;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon;
using Xunit;

namespace NationalInstruments.DAQmx.SystemDesigner.Controls.Tests
{
    /// <summary>
    /// The value cells of the SCT tables: a value in its unit is shown with five digits in the metric prefix that keeps it
    /// short, and what is typed back in the cell is read with or without its unit and prefix (as 286's analog value
    /// column formats and parses its cells).
    /// </summary>
    public class DoubleValueFormatterTests
    {
        /// <summary>
        /// Invariant culture, so the decimal point is "." on any machine.
        /// </summary>
        private static readonly ValuePresenterArgs Args = new ValuePresenterArgs(null, CultureInfo.InvariantCulture);

        private static DoubleValueFormatter CellFormatter(Units units, bool showTrailingZeros = true)
        {
            // Only the unit and the trailing-zeros switch change from cell to cell.
            return new DoubleValueFormatter(DoubleFormattingMode.CompactNumerals, 5, showTrailingZeros, new MetricUnits(units));
        }

        [Fact]
        public void AnAnalogValueIsShownInItsCompactPrefixAndWhatTheCellShowsReadsBackAsTheValue()
        {
            var formatter = CellFormatter(Units.Volts);

            var shown = formatter.FormatValueWithUnit(0.0042, Args);
            // 0.0042 V is 4.2 mV, shown with five digits as 4.2000.
            Assert.Equal("4.2000 mV", shown);
            Assert.True(formatter.TryParse(shown, Args, out double read));
            Assert.Equal(0.0042, read, 12);
            Assert.Equal("20.000 mA", CellFormatter(Units.Amps).FormatValueWithUnit(0.02, Args));
        }

        /// <summary>
        /// 999.996 rounds to 1000.0 at five digits before a prefix is chosen, so it shows as 1.0000
        /// kV. Percent and no unit take no prefix.
        /// </summary>
        [Theory]
        [InlineData(Units.Volts, 999.996, true, "1.0000 kV")]
        [InlineData(Units.Volts, -0.0125, true, "-12.500 mV")]
        [InlineData(Units.Volts, 0.0, true, "0.0000 V")]
        [InlineData(Units.Volts, 1.5, false, "1.5 V")]
        [InlineData(Units.Percent, 0.05, true, "0.050000 %")]
        [InlineData(Units.None, 12345.6, true, "12346")]
        public void TheValueIsRoundedBeforeAPrefixIsChosenAndAUnitWithoutPrefixesShowsItAsItIs(Units units, double value, bool trailingZeros, string shown)
        {
            Assert.Equal(shown, CellFormatter(units, trailingZeros).FormatValueWithUnit(value, Args));
        }

        [Theory]
        [InlineData("2.5 mV", 0.0025)]
        [InlineData("2.5m", 0.0025)]
        [InlineData("2.5 v", 2.5)]
        [InlineData("2.5", 2.5)]
        [InlineData("3 MV", 3e6)]
        [InlineData("1e-3 kV", 1)]
        public void TypedTextIsReadWithOrWithoutItsUnitAndPrefix(string typed, double value)
        {
            // The unit's case is ignored ("v"), but the prefix's case is not: "m" is milli and "M"
            // is mega. "1e-3 kV" reads as 1 V.
            Assert.True(CellFormatter(Units.Volts).TryParse(typed, Args, out double read));
            Assert.Equal(value, read, 12);
        }

        [Theory]
        [InlineData("2.5 VN")]
        [InlineData("2.5 x")]
        [InlineData("5 µA")]
        [InlineData("volts")]
        [InlineData(null)]
        public void TextWithLettersThatAreNeitherItsUnitNorAPrefixIsRefused(string typed)
        {
            // "µA" is refused because A is not the volts unit; null is refused as well.
            Assert.False(CellFormatter(Units.Volts).TryParse(typed, Args, out double read));
        }

        [Fact]
        public void DigitsOfPrecisionKeepTheUnitAndCountTheDigitsAfterThePoint()
        {
            var formatter = new DoubleValueFormatter(DoubleFormattingMode.DigitsOfPrecision, 3, true, new MetricUnits(Units.Volts));

            // With three digits counted after the point, 0.0042 becomes 0.004, and no prefix is
            // chosen.
            Assert.Equal("0.004 V", formatter.FormatValueWithUnit(0.0042, Args));
        }
    }
}
