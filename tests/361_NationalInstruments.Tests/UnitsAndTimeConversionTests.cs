/*
 * Checks four things: value equality of metric units, the LargestUnits string of a percent unit,
 * strict parsing of typed values with units, and a round trip of a negative LabVIEW time through
 * DateTime.
 */
using System.Globalization;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using Xunit;

namespace NationalInstruments.CBSCommon.Tests
{
    /// <summary>
    /// The units a channel is shown in, the typed values read back in them, and the 1904-epoch time stamps
    /// the configuration's common library converts.
    /// </summary>
    public class UnitsAndTimeConversionTests
    {
        private static readonly ValuePresenterArgs _args = new ValuePresenterArgs(CultureInfo.InvariantCulture);

        [Fact]
        public void UnitsThatAreAlikeCompareEqualAndMeasureOnlyTheirSymbol()
        {
            // Two separately built units of the same unit compare equal, so equality is by value,
            // not by reference.
            Assert.Equal(new MetricUnits(Unit.Volts), new MetricUnits(Unit.Volts));
            Assert.Equal("#", new MetricUnits(Unit.Percent).LargestUnits);
        }

        [Fact]
        public void TypedTextWithExtraCharactersAfterTheUnitIsAFailedParse()
        {
            var volts = DoubleValueFormatter.CreateDefault(UnitsFactory.CreateMetricUnits(Unit.Volts, true), true);

            // Trailing text after the unit makes TryParse return false rather than throw.
            Assert.False(volts.TryParse("5 V x", _args, out double value));
            Assert.True(volts.TryParse("5 V", _args, out value));
            Assert.Equal(5.0, value);
        }

        [Fact]
        public void ATimeStampBeforeTheEpochConvertsBackToTheSameSeconds()
        {
            // A negative count of seconds lies before the epoch and survives the conversion to a
            // DateTime and back.
            Assert.Equal(-1.25, DateTimeExtensions.FromLabVIEWTime(-1.25).ToDoubleLabVIEWTime());
        }
    }
}
