/*
 * Tests ScopeWaveformUtility's two-step fetch. GetOrResizeData hands out the flat buffer the
 * driver writes into, creating the collection when it is null and reusing it when the shape is
 * unchanged. UpdateWaveformCollection then splits that buffer into channel waveforms, using each
 * info's sample interval, gain and offset. Other tests cover the collection's length check and a
 * completion step that runs after its result is disposed. Info builds ScopeWaveformInfo values by
 * writing private fields through reflection.
 */
using System.Reflection;
using NationalInstruments.ModularInstruments.TelveRex.Internal;
using NationalInstruments.Restricted;
using Xunit;

namespace NationalInstruments.ModularInstruments.TelveRex.Tests
{
    /// <summary>
    /// How a fetch fills a waveform collection: the driver writes into the buffer that GetOrResizeData hands out, and
    /// UpdateWaveformCollection lays it out as channel waveforms with the timing and scaling of the waveform info.
    /// </summary>
    public class FetchTests
    {
        [Fact]
        public void AFetchLaysTheBufferOutAsScaledTimedWaveforms()
        {
            AnalogWaveformCollection<short> waveforms = null;
            short[] data;
            // waveforms starts null, so this call creates the collection and hands out a buffer
            // for 2 waveforms of 3 samples, which is 6 elements; the 2-by-2 case below asserts a
            // length of 4.
            ScopeWaveformUtility.GetOrResizeData(ref waveforms, 2, 3, out data);
            // What the driver writes: channel 0, then channel 1.
            new short[] { 1, 2, 3, 10, 20, 30 }.CopyTo(data, 0);
            // Channel 0 gets gain 0.5 and offset -1; channel 1 keeps its raw values with gain 1
            // and offset 0.
            var info = new[] { Info(1e-6, 0.5, -1), Info(1e-6, 1, 0) };

            // The first count gives 3 samples per waveform; the other counts produce the
            // 2-channel, 1-record layout asserted below.
            ScopeWaveformUtility.UpdateWaveformCollection(waveforms, info, data, 3, 2, 2, 1);

            Assert.Equal(2, waveforms.Count);
            Assert.Equal(2, waveforms.Channels);
            Assert.Equal(1, waveforms.Records);
            // The values fit raw × gain + offset: 1×0.5−1 = −0.5, 2×0.5−1 = 0, 3×0.5−1 = 0.5.
            Assert.Equal(new[] { -0.5, 0, 0.5 }, waveforms[0].GetScaledData());
            // Channel 1 reads buffer elements 3 to 5, which confirms the channel-major layout.
            Assert.Equal(new double[] { 10, 20, 30 }, waveforms[1].GetScaledData());
            // The sample interval comes from the info's xIncrement of 1e-6 seconds.
            Assert.Equal(PrecisionTimeSpan.FromSeconds(1e-6), waveforms[0].PrecisionTiming.SampleInterval);
        }

        [Fact]
        public void ANextFetchOfTheSameShapeWritesIntoTheWaveformsItHandedOut()
        {
            AnalogWaveformCollection<double> waveforms = null;
            double[] data;
            ScopeWaveformUtility.GetOrResizeData(ref waveforms, 1, 2, out data);
            var info = new[] { Info(1e-3, 1, 0) };
            ScopeWaveformUtility.UpdateWaveformCollection(waveforms, info, data, 2, 1, 1, 1);
            var first = waveforms[0];

            double[] again;
            // This asks for the same 1-by-2 shape as before, so the buffer handed back is the one
            // already filled.
            ScopeWaveformUtility.GetOrResizeData(ref waveforms, 1, 2, out again);
            again[0] = 7;
            again[1] = 8;
            ScopeWaveformUtility.UpdateWaveformCollection(waveforms, info, again, 2, 1, 1, 1);

            // Because the buffer and the waveform object are both reused, the old waveform
            // reference now shows the new samples 7 and 8.
            Assert.Same(data, again);
            Assert.Same(first, waveforms[0]);
            Assert.Equal(new double[] { 7, 8 }, waveforms[0].GetRawData());
        }

        [Fact]
        public void AFetchOfAnotherLengthGetsANewBufferAndNewLayout()
        {
            AnalogWaveformCollection<double> waveforms = null;
            double[] data;
            ScopeWaveformUtility.GetOrResizeData(ref waveforms, 1, 2, out data);
            ScopeWaveformUtility.UpdateWaveformCollection(waveforms, new[] { Info(1, 1, 0) }, data, 2, 1, 1, 1);

            double[] larger;
            // 2 waveforms of 2 samples no longer fit the 2-element buffer, so a new 4-element
            // buffer is handed out.
            ScopeWaveformUtility.GetOrResizeData(ref waveforms, 2, 2, out larger);
            ScopeWaveformUtility.UpdateWaveformCollection(waveforms, new[] { Info(1, 1, 0), Info(1, 1, 0) }, larger, 2, 1, 2, 2);

            Assert.NotSame(data, larger);
            Assert.Equal(4, larger.Length);
            Assert.Equal(2, waveforms.Count);
            Assert.Equal(2, waveforms.Records);
        }

        [Fact]
        public void TheCollectionRefusesABufferShorterThanItsWaveforms()
        {
            var service = new AnalogWaveformCollection<double>().GetService<IAnalogWaveformCollectionService<double>>();

            // A 5-element array is too short for the layout the counts describe, so the load
            // throws. ThrowsAny also accepts ArgumentException subtypes.
            Assert.ThrowsAny<System.ArgumentException>(() => service.LoadDataNoChangedEvent(new double[5], 2, 1, 3));
        }

        [Fact]
        public void AFetchEndingAfterItsResultWasDisposedEndsQuietly()
        {
            var result = new ScopeFetchDoubleAsyncResult(null, "0", PrecisionTimeSpan.Zero, 1, null, false, null, null);
            result.AsyncWaitHandle.WaitOne();
            // The test passes if WorkItem, called after Dispose, returns without throwing.
            result.Dispose();

            // The completion step of a fetch that was still on its pool thread when the caller disposed the result.
            result.WorkItem(null);
        }

        /// <summary>The driver fills the waveform info in place; a test sets its fields the same way.</summary>
        private static ScopeWaveformInfo Info(double xIncrement, double gain, double offset)
        {
            // The value is held as object so that, if ScopeWaveformInfo is a value type, each
            // SetValue writes into the same boxed copy that is unboxed at the end.
            object info = new ScopeWaveformInfo();
            Set(info, "_xIncrement", xIncrement);
            Set(info, "_gain", gain);
            Set(info, "_offset", offset);
            return (ScopeWaveformInfo)info;
        }

        private static void Set(object info, string field, double value)
        {
            // If the private field is renamed, GetField returns null and this line throws a
            // NullReferenceException.
            typeof(ScopeWaveformInfo).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(info, value);
        }
    }
}
