using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataValues;
using Xunit;

namespace NationalInstruments.Tests.DataManagement
{
    /// <summary>
    /// The signals the statistics table and the frequency graph take from a graph's data (FrequencyHelper), and its
    /// decibel and bucket rules. The spectrum itself runs behind the Analysis licence, and the statistics table's view
    /// model loads its command images when first touched, which the thin WPF stand-ins under Mono can't.
    /// </summary>
    public class StatisticsSignalTests
    {
        private static readonly Type Frequency = typeof(FrequencyHelper);

        private static T Call<T>(Type type, string name, params object[] arguments)
        {
            var method = type.GetMethods(BindingFlags.NonPublic | BindingFlags.Static)
                .Single(m => m.Name == name && m.GetParameters().Length == arguments.Length
                    && m.GetParameters().Select(p => p.ParameterType).Zip(arguments, (p, a) => a == null || p.IsInstanceOfType(a)).All(ok => ok));
            try
            {
                return (T)method.Invoke(null, arguments);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        private static Tuple<List<double>, List<double[]>> Signals(object data, IRange range) =>
            Call<Tuple<List<double>, List<double[]>>>(Frequency, "GetSignalsAndDeltaTimesFromData", data, range);

        // Samples valued first, first + 1, ... one second apart, the first at `start` seconds.
        private static AnalogWaveform<double> Waveform(double start, int count, double first = 0)
        {
            var waveform = AnalogWaveform<double>.FromArray1D(Enumerable.Range(0, count).Select(i => first + i).ToArray());
            waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(1), new PrecisionDateTime(start));
            return waveform;
        }

        [Fact]
        public void AWaveformIsCutToTheVisibleRangeWithItsSampleInterval()
        {
            var waveform = Waveform(100, 10);

            var cut = Signals(waveform, new Range<double>(103, 106));
            Assert.Equal(new[] { 1.0 }, cut.Item1);
            Assert.Equal(new[] { 3.0, 4, 5 }, Assert.Single(cut.Item2));

            // No range means the whole waveform; a range beside it keeps its interval and an empty signal.
            Assert.Equal(10, Signals(waveform, null).Item2.Single().Length);
            var outside = Signals(waveform, new Range<double>(200, 300));
            Assert.Equal(new[] { 1.0 }, outside.Item1);
            Assert.Empty(outside.Item2.Single());

            Assert.Null(Signals(new[] { 1.0, 2.0 }, null));
        }

        [Fact]
        public void AHistoryBufferChannelJoinsTheSamplesOfItsWaveformsInTheRange()
        {
            // One channel holding two waveforms in turn: 100..104 s valued 0..4, then 105..109 s valued 10..14.
            var buffer = new HistoryBuffer2D<AnalogWaveform<double>>(4);
            buffer.Append(new[,] { { Waveform(100, 5) }, { Waveform(105, 5, 10) } });

            var signals = Signals(buffer, new Range<double>(103, 107));

            Assert.Equal(new[] { 3.0, 4, 10, 11 }, Assert.Single(signals.Item2));
            Assert.Equal(new[] { 1.0 }, signals.Item1);
        }

        [Fact]
        public void AHistoryBufferChannelGivesOneSampleIntervalWhenItsFirstWaveformIsBeforeTheRange()
        {
            var buffer = new HistoryBuffer2D<AnalogWaveform<double>>(4);
            buffer.Append(new[,] { { Waveform(100, 5) }, { Waveform(105, 5, 10) } });

            // 100..104 s lies before the range; the channel still has one signal and one interval.
            var signals = Signals(buffer, new Range<double>(106, 108));

            Assert.Single(signals.Item2);
            Assert.Equal(new[] { 1.0 }, signals.Item1);
        }

        [Fact]
        public void BucketsSumNeighbouringBinsAndTheLastTakesTheRest()
        {
            var data = Enumerable.Range(0, 10).Select(i => (double)i).ToArray();

            Assert.Equal(new[] { 0.0 + 1 + 2, 3 + 4 + 5, 6 + 7 + 8 + 9 }, Call<double[]>(Frequency, "ConvertToVisibleBuckets", data, 3));
            Assert.Same(data, Call<double[]>(Frequency, "ConvertToVisibleBuckets", data, 10));
        }

        [Fact]
        public void AmplitudesTurnToDecibelsInPlace()
        {
            var amplitudes = new[] { 1.0, 10, 100 };
            Assert.Same(amplitudes, Call<double[]>(Frequency, "ConvertToDecibels", amplitudes));
            Assert.Equal(new[] { 0.0, 20, 40 }, amplitudes);

            var points = new[] { new Point(2, 10) };
            Call<Point[]>(Frequency, "ConvertToDecibels", new object[] { points });
            Assert.Equal(new Point(2, 20), points[0]);
        }
    }
}
