/*
 * Checks waveform timing. A regular timing stamps each sample one interval after the previous one,
 * in both standard and precision form, and an irregular timing needs stamps running one way with
 * one stamp per sample. Stamped samples can be appended only under irregular timing, and the
 * analog waveform descriptor carries the time stamps through decompose and compose.
 */
using System;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using Xunit;

namespace NationalInstruments.Common.Tests
{
    public class WaveformTimingTests
    {
        /// <summary>
        /// A fixed UTC start, so stamps can be compared exactly.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void RegularTimingStampsEverySampleOneIntervalApartInBothPrecisions()
        {
            var timing = WaveformTiming.CreateWithRegularInterval(TimeSpan.FromMilliseconds(500), Start);
            var waveform = new AnalogWaveform<double>(3) { Timing = timing };

            // Three samples 500 ms apart: start, start + 0.5 s and start + 1 s.
            Assert.Equal(new[] { Start, Start.AddMilliseconds(500), Start.AddSeconds(1) }, waveform.GetTimeStampBuffer().ToArray());
            // Setting the standard timing leaves precision timing uninitialized, yet reading
            // PrecisionTiming still derives stamps from it, and the third stamp is start + 1 s.
            Assert.False(waveform.IsPrecisionTimingInitialized);
            Assert.Equal(new PrecisionDateTime(Start.AddSeconds(1)), waveform.PrecisionTiming.GetTimeStamps(3)[2]);
            // Converting the derived precision timing back gives a timing equal to the original.
            Assert.Equal(timing, waveform.PrecisionTiming.ToWaveformTiming());
        }

        [Fact]
        public void IrregularTimingNeedsStampsRunningOneWayAndOneStampPerSample()
        {
            // Stamps that rise and then fall are refused, while a falling pair is accepted.
            Assert.Throws<ArgumentException>(() => WaveformTiming.CreateWithIrregularInterval(new[] { Start, Start.AddSeconds(2), Start.AddSeconds(1) }));
            Assert.Equal(2, WaveformTiming.CreateWithIrregularInterval(new[] { Start.AddSeconds(1), Start }).GetTimeStamps(2).Length);

            var timing = PrecisionWaveformTiming.CreateWithIrregularInterval(new[] { new PrecisionDateTime(Start), new PrecisionDateTime(Start.AddSeconds(3)) });
            var waveform = new AnalogWaveform<double>(3);
            // Two stamps for three samples do not match the sample count.
            Assert.Throws<ArgumentException>(() => waveform.PrecisionTiming = timing);
        }

        [Fact]
        public void AppendingStampedSamplesExtendsIrregularTimingAndIsRefusedForRegularTiming()
        {
            var first = new PrecisionDateTime(Start);
            var waveform = ComplexWaveform<ComplexDouble>.FromArray1D(new[] { new ComplexDouble(1, 1) });
            waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithIrregularInterval(new[] { first });

            var second = new PrecisionDateTime(Start.AddSeconds(2));
            // Appends one sample with its stamp, growing both the samples and the irregular timing
            // to two.
            waveform.Append(new[] { new ComplexDouble(2, 2) }, new[] { second });

            Assert.Equal(2, waveform.SampleCount);
            Assert.Equal(new[] { first, second }, waveform.GetPrecisionTimeStamps());

            waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(1), first);
            // Once the timing is regular, appending samples with stamps throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => waveform.Append(new[] { ComplexDouble.Zero }, new[] { second }));
        }

        [Fact]
        public void DecomposingAWaveformGivesItsTimeStampsAndComposingRebuildsTheTiming()
        {
            var timing = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(2), new PrecisionDateTime(Start));
            var waveform = new AnalogWaveform<double>(3) { PrecisionTiming = timing };
            var descriptor = new AnalogWaveformDescriptor<double>();

            // The first buffer holds the time stamps: start, start + 2 s and start + 4 s.
            var buffers = descriptor.Decompose(waveform, null);
            var times = (Buffer<PrecisionDateTime>)buffers[0];
            Assert.Equal(new PrecisionDateTime(Start.AddSeconds(4)), times[2]);

            // Composing from the same buffers rebuilds a three-sample waveform whose stamps match
            // the original.
            AnalogWaveform<double> composed = descriptor.Compose(buffers, null);
            Assert.Equal(3, composed.SampleCount);
            Assert.Equal(waveform.PrecisionTiming.GetTimeStamps(3), composed.PrecisionTiming.GetTimeStamps(3));
        }
    }
}
