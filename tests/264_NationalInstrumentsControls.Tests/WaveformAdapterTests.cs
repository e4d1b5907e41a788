/*
 * The tests make a two-sample analog waveform with a regular 0.5-second interval and one extended
 * property, wrap it in an adapter from the factory, and give the adapter's waveform property that
 * waveform before editing. After each edit they read the property back for the new waveform and
 * compare it with the one shown, which must stay unchanged.
 */
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Tests
{
    /// <summary>
    /// The waveform viewer's adapter: it is made for an analog waveform of any element type, and each edit of the
    /// samples, the start time or the interval gives the viewer a new waveform (the one shown is never changed), keeping
    /// what the edit didn't touch. (Mono's WindowsBase runs no property-changed callbacks, so the change source that
    /// the viewer's listeners see is not observed here.)
    /// </summary>
    public class WaveformAdapterTests
    {
        /// <summary>
        /// The change source handed to every adapter; its default value is External.
        /// </summary>
        private static readonly ScopedVariable<PropertyChangeSource> Source = new ScopedVariable<PropertyChangeSource>("test", PropertyChangeSource.External);

        private static AnalogWaveform<double> Shown()
        {
            var waveform = AnalogWaveform<double>.FromArray1D(new[] { 1.0, 2.0 });
            waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(0.5), new PrecisionDateTime(), new PrecisionTimeSpan());
            waveform.ExtendedProperties.Add("Test_Probe", "ai0");
            return waveform;
        }

        /// <summary>
        /// Sets the waveform property as well, so every edit below starts from the shown waveform.
        /// </summary>
        private static AnalogWaveformAdapter<double> Adapter(object waveform)
        {
            var adapter = (AnalogWaveformAdapter<double>)WaveformAdapter.CreateAdapter(waveform, Source);
            adapter.SetValue(WaveformAdapter.WaveformProperty, waveform);
            return adapter;
        }

        [Fact]
        public void AnAdapterIsMadeForAnalogWaveformsOnly()
        {
            // An int element type gets its own adapter type, while a string or null gets no
            // adapter.
            Assert.IsType<AnalogWaveformAdapter<int>>(WaveformAdapter.CreateAdapter(AnalogWaveform<int>.FromArray1D(new[] { 1 }), Source));
            Assert.Null(WaveformAdapter.CreateAdapter("text", Source));
            Assert.Null(WaveformAdapter.CreateAdapter(null, Source));
        }

        [Fact]
        public void NewSamplesKeepTheTimingAndProperties()
        {
            AnalogWaveform<double> shown = Shown();
            AnalogWaveformAdapter<double> adapter = Adapter(shown);
            // Three samples replace two, so the copy's sample count differs from the original's.
            adapter.WaveformArray = new[] { 7.0, 8.0, 9.0 };

            var edited = (AnalogWaveform<double>)adapter.GetValue(WaveformAdapter.WaveformProperty);
            Assert.NotSame(shown, edited);
            Assert.Equal(new[] { 7.0, 8.0, 9.0 }, edited.GetRawData());
            Assert.Equal(shown.PrecisionTiming, edited.PrecisionTiming);
            Assert.Equal("ai0", edited.ExtendedProperties["Test_Probe"]);
            Assert.Equal(new[] { 1.0, 2.0 }, shown.GetRawData());
        }

        [Fact]
        public void ANewIntervalOrStartTimeGivesACopyWithTheOtherTimingAndTheSamplesKept()
        {
            AnalogWaveform<double> shown = Shown();
            AnalogWaveformAdapter<double> adapter = Adapter(shown);
            // The interval is read from the shown waveform's 0.5-second timing.
            Assert.Equal(0.5, adapter.TDelta);

            adapter.TDelta = 0.25;
            var edited = (AnalogWaveform<double>)adapter.GetValue(WaveformAdapter.WaveformProperty);
            Assert.Equal(0.25, edited.PrecisionTiming.SampleInterval.TotalSeconds);
            Assert.Equal(new[] { 1.0, 2.0 }, edited.GetRawData());
            Assert.Equal("ai0", edited.ExtendedProperties["Test_Probe"]);
            Assert.Equal(0.5, shown.PrecisionTiming.SampleInterval.TotalSeconds);

            var start = new PrecisionDateTime(new System.DateTime(2020, 1, 2, 3, 4, 5, System.DateTimeKind.Utc));
            adapter.TNaught = start;
            // Setting the start time keeps the 0.25 interval set just before, so each edit builds
            // on the latest waveform.
            Assert.Equal(start, adapter.TNaught);
            Assert.Equal(0.25, adapter.TDelta);
        }

        [Fact]
        public void TheFirstSamplesOfAnEmptyViewerGetARegularTiming()
        {
            // No waveform property is set here: the adapter starts from a waveform with zero
            // samples.
            var adapter = (AnalogWaveformAdapter<double>)WaveformAdapter.CreateAdapter(new AnalogWaveform<double>(0), Source);

            adapter.WaveformArray = new[] { 3.0 };

            var edited = (AnalogWaveform<double>)adapter.GetValue(WaveformAdapter.WaveformProperty);
            Assert.Equal(new[] { 3.0 }, edited.GetRawData());
            Assert.Equal(WaveformSampleIntervalMode.Regular, edited.PrecisionTiming.SampleIntervalMode);
            // The new timing is regular, but its interval is zero.
            Assert.Equal(0.0, adapter.TDelta);
        }
    }
}
