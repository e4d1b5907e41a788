using System.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using Xunit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Tests
{
    /// <summary>
    /// A channel command's choices over several selected channels: a value every channel supports is enabled, one only
    /// some support is shown disabled, one none supports is hidden (or shown disabled when asked); labels come from the
    /// string table, else the value's name.
    /// </summary>
    public class ChannelChoiceTests
    {
        [Fact]
        public void ChoicesEnableWhatEveryChannelSupportsAndHideWhatNoneDoes()
        {
            var perChannel = new[]
            {
                new[] { PhysicalMeasurement.Voltage, PhysicalMeasurement.Current },
                new[] { PhysicalMeasurement.Resistance, PhysicalMeasurement.Voltage },
            };

            var choices = perChannel.CreateEnumChoices();
            Assert.Equal(
                new object[] { PhysicalMeasurement.Voltage, PhysicalMeasurement.Current, PhysicalMeasurement.Resistance },
                choices.Select(c => c.Value).ToArray());
            Assert.Equal(new[] { true, false, false }, choices.Select(c => c.IsEnabled).ToArray());
            Assert.Equal("Voltage", choices[0].Label);

            var shown = perChannel.CreateEnumChoices(hideUnsupported: false);
            Assert.Equal(System.Enum.GetValues(typeof(PhysicalMeasurement)).Length, shown.Count);
            Assert.False(shown.Single(c => PhysicalMeasurement.Temperature.Equals(c.Value)).IsEnabled);
        }
    }
}
