using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using Xunit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Tests
{
    /// <summary>
    /// The source-name rules the channel models rest on: a source kept without its device (as a line group keeps its
    /// lines) still names the same line on any device; a device rename touches only the leading device name; a digital
    /// line's port and line numbers.
    /// </summary>
    public class SourceNameTests
    {
        [Fact]
        public void SourcesMatchAcrossDevicesAndRenameOnlyTheirOwnDevice()
        {
            Assert.Equal("/port0/line1", "Dev1/port0/line1".GetDeviceAgnosticSource());
            Assert.True("Dev1/port0/line1".GetDeviceAgnosticSource().IsMatchingSource("Mod2/port0/line1"));
            Assert.True("Dev1/ai0".GetDeviceAgnosticSource().IsMatchingSource("Mod2/ai0"));
            Assert.False("Dev1/port0/line1".IsMatchingSource("Dev1/port0/line2"));

            Assert.True("Dev1/ai0".TryGetRenamedSource("Dev1", "Mod1", out var renamed));
            Assert.Equal("Mod1/ai0", renamed);
            Assert.False("cDAQ1Dev1/ai0".TryGetRenamedSource("Dev1", "Mod1", out _));

            Assert.True("Dev1/port2/line7".TryGetPortAndLineNumberFromSource(out var port, out var line));
            Assert.Equal((2, 7), (port, line));
            Assert.False("Dev1/ai0".TryGetPortAndLineNumberFromSource(out _, out _));
        }
    }
}
