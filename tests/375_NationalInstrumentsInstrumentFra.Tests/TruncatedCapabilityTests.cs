/*
 * Checks that capabilities JSON cut off partway through yields no operating modes rather than an
 * exception.
 */
using NationalInstruments.InstrumentFramework.ZalvaRen.Internal;
using Xunit;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Tests
{
    /// <summary>Capabilities that the provider reports cut short.</summary>
    public class TruncatedCapabilityTests
    {
        [Fact]
        public void TruncatedCapabilitiesGiveNoOperatingModes()
        {
            // The JSON ends inside the Output Functions array, with no closing bracket or brace.
            Assert.Empty(new StaticCapabilities("{ \"Driver Type\": \"DCPower\", \"DCPower Device Capabilities.Output Functions\": [ \"DC Voltage\"").SupportedOperatingModes);
        }
    }
}
