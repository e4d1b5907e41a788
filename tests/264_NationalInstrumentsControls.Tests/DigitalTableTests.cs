using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Tests
{
    /// <summary>
    /// The digital table: a state is shown as its character (0, 1, Z, L, H, X, T, V) and a typed key is read back in either
    /// case; an edit of the states, the start time or the interval gives the table a new waveform (the one shown is never
    /// changed) that keeps the timing, the extended properties and the signal names; the column headers number the samples
    /// from the right and label every fourth. (The table and its array viewer are WPF controls, which the Mono stand-ins
    /// can't make, so their keys and cells are not run here.)
    /// </summary>
    public class DigitalTableTests
    {
        private static readonly ScopedVariable<PropertyChangeSource> Source = new ScopedVariable<PropertyChangeSource>("test", PropertyChangeSource.External);

        private static DigitalWaveform Shown()
        {
            var waveform = new DigitalWaveform(0, 0);
            waveform.GetService<IDigitalWaveformService>().LoadData(new[,] { { DigitalState.ForceUp, DigitalState.ForceDown }, { DigitalState.ForceOff, DigitalState.CompareHigh } });
            waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(0.5), new PrecisionDateTime(), new PrecisionTimeSpan());
            waveform.ExtendedProperties.Add("Test_Probe", "port0");
            waveform.Signals[0].Name = "line0";
            waveform.Signals[1].Name = "line1";
            return waveform;
        }

        private static DigitalWaveformAdapter Adapter(DigitalWaveform waveform)
        {
            var adapter = (DigitalWaveformAdapter)WaveformAdapter.CreateAdapter(waveform, Source);
            adapter.SetValue(WaveformAdapter.WaveformProperty, waveform);
            return adapter;
        }

        [Fact]
        public void AStateIsShownAsItsCharacterAndATypedCharacterIsReadInEitherCase()
        {
            var converter = new DigitalStateValueConverter();
            Assert.Equal("Z", converter.Convert(DigitalState.ForceOff, typeof(string), null, CultureInfo.InvariantCulture));
            Assert.Equal("T", converter.Convert(DigitalState.CompareOff, typeof(string), null, CultureInfo.InvariantCulture));
            Assert.Equal(string.Empty, converter.Convert((DigitalState)200, typeof(string), null, CultureInfo.InvariantCulture));

            Assert.Equal(DigitalState.ForceUp, DigitalStateValueConverter.GetDigitalStateFromString("1"));
            Assert.Equal(DigitalState.CompareLow, DigitalStateValueConverter.GetDigitalStateFromString("l"));
            Assert.Throws<FormatException>(() => DigitalStateValueConverter.GetDigitalStateFromString("2"));
            Assert.Throws<FormatException>(() => DigitalStateValueConverter.GetDigitalStateFromString("01"));
        }

        [Fact]
        public void EditedStatesGiveANewWaveformWithTheTimingPropertiesAndSignalNamesKept()
        {
            DigitalWaveform shown = Shown();
            DigitalWaveformAdapter adapter = Adapter(shown);
            Assert.Equal(DigitalState.CompareHigh, adapter.WaveformArray[1, 1]);

            adapter.WaveformArray = new[,] { { DigitalState.ForceDown, DigitalState.ForceDown }, { DigitalState.ForceUp, DigitalState.ForceUp }, { DigitalState.CompareUnknown, DigitalState.ForceUp } };

            var edited = (DigitalWaveform)adapter.GetValue(WaveformAdapter.WaveformProperty);
            Assert.NotSame(shown, edited);
            Assert.Equal(3, edited.SampleCount);
            Assert.Equal(DigitalState.CompareUnknown, edited.Signals[0].States[2]);
            Assert.Equal(new[] { "line0", "line1" }, new[] { edited.Signals[0].Name, edited.Signals[1].Name });
            Assert.Equal(shown.PrecisionTiming, edited.PrecisionTiming);
            Assert.Equal("port0", edited.ExtendedProperties["Test_Probe"]);
            Assert.Equal(2, shown.SampleCount);
        }

        [Fact]
        public void ANewIntervalKeepsTheStatesAndTheShownWaveform()
        {
            DigitalWaveform shown = Shown();
            DigitalWaveformAdapter adapter = Adapter(shown);

            adapter.TDelta = 0.25;

            var edited = (DigitalWaveform)adapter.GetValue(WaveformAdapter.WaveformProperty);
            Assert.Equal(0.25, edited.PrecisionTiming.SampleInterval.TotalSeconds);
            Assert.Equal(DigitalState.ForceOff, edited.Signals[0].States[1]);
            Assert.Equal("line1", edited.Signals[1].Name);
            Assert.Equal("port0", edited.ExtendedProperties["Test_Probe"]);
            Assert.Equal(0.5, shown.PrecisionTiming.SampleInterval.TotalSeconds);
        }

        [Fact]
        public void ColumnsAreNumberedFromTheRightAndEveryFourthIsLabeled()
        {
            var converter = (IMultiValueConverter)Activator.CreateInstance(typeof(DigitalArrayViewer).GetNestedType("ColumnHeaderInfoConverter", System.Reflection.BindingFlags.NonPublic));
            var states = new DigitalState[1, 8];

            Assert.Equal("4", converter.Convert(new object[] { 3, states }, typeof(string), null, CultureInfo.InvariantCulture));
            Assert.Equal("0", converter.Convert(new object[] { 7, states }, typeof(string), null, CultureInfo.InvariantCulture));
            Assert.Equal(string.Empty, converter.Convert(new object[] { 0, states }, typeof(string), null, CultureInfo.InvariantCulture));

            // A column past the data would be sample -4: it stays unlabeled.
            Assert.Equal(string.Empty, converter.Convert(new object[] { 11, states }, typeof(string), null, CultureInfo.InvariantCulture));
        }
    }
}
