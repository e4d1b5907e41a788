/*
 * Covers edge cases across several primitives: culture-aware time span formatting and parsing,
 * conversion from a double to a fraction, and reporting of integer conversions that round to a
 * type's limit. It also checks copying digital states and samples into object arrays, and refusing
 * a regular timing whose stamps would run below the earliest date.
 */
using System;
using System.Collections;
using System.Globalization;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using Xunit;

namespace NationalInstruments.Common.Tests
{
    /// <summary>Time span text, fractions, conversions, copies and timing bounds.</summary>
    public class TimeSpanFractionAndTimingTests
    {
        /// <summary>
        /// German culture uses a comma as its decimal separator, which the formatting and parsing
        /// tests rely on.
        /// </summary>
        private static readonly CultureInfo German = new CultureInfo("de-DE");

        [Fact]
        public void TimeSpanTextUsesTheCultureSeparatorAndDropsAnAllZeroOptionalFraction()
        {
            // 1500 ms in general format gives 0 hours, 00 minutes, 01 seconds and fraction 5,
            // written with the culture's comma.
            Assert.Equal("0:00:01,5", new PrecisionTimeSpan(TimeSpan.FromMilliseconds(1500)).ToString("g", German));
            // 10001000 ticks is 1.0001 seconds. FFF keeps three fraction digits, all zero here, so
            // they are dropped while the literal dot stays.
            Assert.Equal("01.", new PrecisionTimeSpan(TimeSpan.FromTicks(10001000)).ToString("ss\\.FFF", CultureInfo.InvariantCulture));
        }

        [Fact]
        public void TimeSpanTryParseReadsLongCultureFractionsAndRefusesBadDayFields()
        {
            PrecisionTimeSpan result;
            // The 17-digit fraction is longer than tick resolution and must still parse; only the
            // whole seconds are checked.
            Assert.True(PrecisionTimeSpan.TryParse("00:00:01,12345678901234567", German, out result));
            Assert.Equal(1, result.WholeSeconds);
            Assert.False(PrecisionTimeSpan.TryParse("x.00:00:01.5", CultureInfo.InvariantCulture, out result));
            // A day field too large for its number type makes parsing fail rather than overflow.
            Assert.False(PrecisionTimeSpan.TryParse("99999999999999999999.00:00:01.5", CultureInfo.InvariantCulture, out result));
        }

        [Fact]
        public void ANegativeDoubleBecomesTheNearestFraction()
        {
            // -1.3 converts exactly to -13/10, with the sign on the numerator and a positive
            // denominator.
            RationalInt32 value = (RationalInt32)(-1.3);
            Assert.Equal(-13, value.Numerator);
            Assert.Equal(10, value.Denominator);
        }

        [Fact]
        public void IntegersThatRoundToTheTypesBoundAreNotReportedLossless()
        {
            double asDouble;
            float asFloat;
            // long.MaxValue - 1 has no exact double and rounds to 2^63, so the conversion cannot
            // be lossless; ulong.MaxValue - 1 likewise rounds to 2^64.
            Assert.Equal(ConversionResult.LossOfPrecision, new Int64Descriptor().TryConvert(long.MaxValue - 1, out asDouble));
            Assert.Equal(ConversionResult.LossOfPrecision, new UInt64Descriptor().TryConvert(ulong.MaxValue - 1, out asDouble));
            // Likewise, uint.MaxValue - 1 rounds to 2^32 as a float.
            Assert.Equal(ConversionResult.LossOfPrecision, new UInt32Descriptor().TryConvert(uint.MaxValue - 1, out asFloat));
        }

        [Fact]
        public void DigitalCollectionsCopyIntoAnObjectArray()
        {
            var waveform = new DigitalWaveform(2, 3);
            waveform.Samples[0].States[1] = DigitalState.ForceUp;
            var states = new object[4];
            ((ICollection)waveform.Samples[0].States).CopyTo(states, 1);
            // The waveform has 2 samples of 3 states each. Copying at index 1 fills slots 1 to 3,
            // so state 1 of sample 0 lands in slot 2.
            Assert.Equal(DigitalState.ForceUp, states[2]);

            var samples = new object[2];
            ((ICollection)waveform.Samples).CopyTo(samples, 0);
            // Samples are copied by reference, so the very same sample object appears in the
            // array.
            Assert.Same(waveform.Samples[1], samples[1]);
        }

        [Fact]
        public void ARegularTimingThatRunsBelowTheEarliestDateIsRefused()
        {
            // The timing starts one day after the earliest date with an interval of minus one day:
            // the second stamp is DateTime.MinValue and the third would fall below it, so five
            // samples are refused.
            var timing = WaveformTiming.CreateWithRegularInterval(TimeSpan.FromDays(-1), DateTime.MinValue.AddDays(1));
            var waveform = new AnalogWaveform<double>(5);
            Assert.Throws<ArgumentException>(() => waveform.Timing = timing);
        }
    }
}
