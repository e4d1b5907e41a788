/*
 * Tests DmmUtility's conversions between IVI and NI precision time spans, and the analog waveforms
 * it builds from fetch buffers. It also tests how a waveform's buffer is reused when a fetch asks
 * for room and then trims it, and that DmmProperties refuses a value type it has no attribute form
 * for.
 */
using System;
using NationalInstruments.ModularInstruments.SelbeDor.Internal;
using NationalInstruments.Restricted;
using Xunit;

namespace NationalInstruments.ModularInstruments.SelbeDor.Tests
{
    /// <summary>The IVI and NI time spans, and the waveforms the fetch and read jobs hand back.</summary>
    public class UtilityTests
    {
        [Fact]
        public void HalfASecondBecomesHalfOfTheFractionalTicksAndBack()
        {
            NationalInstruments.PrecisionTimeSpan ni = DmmUtility.ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(Ivi.Driver.PrecisionTimeSpan.FromSeconds(2.5));

            Assert.Equal(2, ni.WholeSeconds);
            // 2.5 s splits into 2 whole seconds and a fraction of 0.5. With 2^64 ticks to a
            // second, that fraction is 2^64 / 2 = 2^63 ticks.
            Assert.Equal(1UL << 63, ni.FractionalSecondTicks);
            // The way back multiplies in decimal by the tick length, which decimal holds to nine digits only.
            Assert.Equal(2.5, DmmUtility.ConvertFromNIPrecisionTimeSpanToIviPrecisionTimeSpan(ni).TotalSeconds, 9);
        }

        [Fact]
        public void TheLargestSpansMapOntoEachOther()
        {
            // The MaxValue of each type converts to the MaxValue of the other, in both directions.
            // The IVI side is compared with ==.
            Assert.Equal(NationalInstruments.PrecisionTimeSpan.MaxValue, DmmUtility.ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(Ivi.Driver.PrecisionTimeSpan.MaxValue));
            Assert.True(Ivi.Driver.PrecisionTimeSpan.MaxValue == DmmUtility.ConvertFromNIPrecisionTimeSpanToIviPrecisionTimeSpan(NationalInstruments.PrecisionTimeSpan.MaxValue));
        }

        [Fact]
        public void AWaveformHoldsTheFetchedSamplesOnlyWithTheirIntervalAndUnit()
        {
            var buffer = new[] { 1.0, 2.0, 3.0, 0.0, 0.0 };

            // Only the first 3 of the 5 buffer entries are samples, so the two trailing zeros must
            // not appear in either waveform.
            var slow = DmmUtility.CreateWaveformContainingBuffer(buffer, 3, 0.01, "DCVolts");
            var fast = DmmUtility.CreateWaveformContainingBuffer(buffer, 3, 1e-6, "DCVolts");

            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, slow.GetRawData());
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, slow.GetScaledData());
            Assert.Equal("DCVolts", slow.UnitDescription);
            Assert.Equal(TimeSpan.FromSeconds(0.01), slow.Timing.SampleInterval);
            // With a 10 ms interval only the TimeSpan timing is set. The 1 µs waveform below also
            // has PrecisionTiming, holding the exact interval.
            Assert.False(slow.IsPrecisionTimingInitialized);
            // Intervals under a millisecond keep their precision.
            Assert.True(fast.IsPrecisionTimingInitialized);
            Assert.Equal(NationalInstruments.PrecisionTimeSpan.FromSeconds(1e-6), fast.PrecisionTiming.SampleInterval);
        }

        [Fact]
        public void AReusedWaveformIsTrimmedToTheSamplesTheDriverReturned()
        {
            // The memory-optimized fetch asks for room for the points, lets the driver write them, then trims to the count fetched.
            var reading = new AnalogWaveform<double>(0);
            var service = (IAnalogWaveformService2<double>)((IServiceProvider)reading).GetService(typeof(IAnalogWaveformService2<double>));

            // RequestBuffer(5) gives room for five samples, filled here with 1 to 5 as a driver
            // would write them.
            ArraySegment<double> room = service.RequestBuffer(5);
            for (int i = 0; i < room.Count; i++)
            {
                room.Array[room.Offset + i] = i + 1;
            }
            // Asking again for 2 returns the same array, not a new one, and the waveform then
            // holds only the first two samples.
            ArraySegment<double> trimmed = service.RequestBuffer(2);

            Assert.Same(room.Array, trimmed.Array);
            Assert.Equal(new[] { 1.0, 2.0 }, reading.GetRawData());
        }

        [Fact]
        public void AValueOfATypeTheDriverHasNoAttributeFormForIsRefused()
        {
            // The properties object is made with null. Get<long> is refused with
            // InvalidOperationException, and the message names System.Int64.
            var properties = new DmmProperties(null);

            var e = Assert.Throws<InvalidOperationException>(() => properties.Get<long>(string.Empty, DmmPropertyId.Cache));

            Assert.Contains("System.Int64 is not one of", e.Message);
        }
    }
}
