/*
 * Checks conversions between the GaldaLor driver's own types and the IVI Swtch class types. Path
 * capability enums map member to member in both directions, and precision time spans convert
 * between the IVI form and a form made of whole seconds plus ticks. The tick values show that one
 * fractional tick is 2^-64 of a second.
 */
using NationalInstruments.ModularInstruments.GaldaLor.Internal;
using Xunit;
using IviTimeSpan = Ivi.Driver.PrecisionTimeSpan;
using NiTimeSpan = NationalInstruments.PrecisionTimeSpan;

namespace NationalInstruments.ModularInstruments.GaldaLor.Tests
{
    /// <summary>The driver's values and the IVI Swtch class's values, converted both ways.</summary>
    public class ConversionTests
    {
        [Theory]
        [InlineData(SwitchPathCapability.Available, Ivi.Swtch.PathCapability.PathAvailable)]
        [InlineData(SwitchPathCapability.Exists, Ivi.Swtch.PathCapability.PathExists)]
        [InlineData(SwitchPathCapability.Unsupported, Ivi.Swtch.PathCapability.PathUnsupported)]
        [InlineData(SwitchPathCapability.ResourceInUse, Ivi.Swtch.PathCapability.ResourceInUse)]
        [InlineData(SwitchPathCapability.SourceConflict, Ivi.Swtch.PathCapability.SourceConflict)]
        [InlineData(SwitchPathCapability.ChannelNotAvailable, Ivi.Swtch.PathCapability.ChannelNotAvailable)]
        public void PathCapabilitiesMapByNameBothWays(SwitchPathCapability driverValue, Ivi.Swtch.PathCapability iviValue)
        {
            // Each pair must convert both ways, so the two mappings stay inverse.
            Assert.Equal(iviValue, SwitchEnumConverter.ConvertToIviEnum(driverValue));
            Assert.Equal(driverValue, SwitchEnumConverter.ConvertToSpecificDriverEnum(iviValue));
        }

        [Fact]
        public void AnIviTimeSpanBecomesWholeSecondsAndTicks()
        {
            NiTimeSpan span = SwitchUtility.ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(new IviTimeSpan(2, 0.5));

            Assert.Equal(2, span.WholeSeconds);
            // Half a second at 2^64 ticks per second is 2^63 ticks, hence 1UL << 63.
            Assert.Equal(1UL << 63, span.FractionalSecondTicks);
        }

        [Fact]
        public void AnNiTimeSpanBecomesSeconds()
        {
            IviTimeSpan span = SwitchUtility.ConvertFromNIPrecisionTimeSpanToIviPrecisionTimeSpan(new NiTimeSpan(3, 1UL << 62));

            // 2^62 ticks is a quarter of 2^64, so 3 + 0.25 = 3.25 s, compared to six decimal
            // places.
            Assert.Equal(3.25, span.TotalSeconds, 6);
        }

        [Fact]
        public void TheLongestSpansMapToEachOther()
        {
            // The extremes map to each other exactly, so the longest span stays the longest after
            // conversion in both directions.
            Assert.True(SwitchUtility.ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(IviTimeSpan.MaxValue) == NiTimeSpan.MaxValue);
            Assert.True(SwitchUtility.ConvertFromNIPrecisionTimeSpanToIviPrecisionTimeSpan(NiTimeSpan.MaxValue) == IviTimeSpan.MaxValue);
        }
    }
}
