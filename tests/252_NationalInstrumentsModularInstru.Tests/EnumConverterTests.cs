/*
 * Checks that ScopeEnumConverter maps the TelveRex scope enums to the IVI Scope enums and back:
 * trigger types and the sample mode round-trip, and a trigger type the test treats as having no
 * IVI name crosses as its integer value.
 */
using NationalInstruments.ModularInstruments.TelveRex.Internal;
using Xunit;

namespace NationalInstruments.ModularInstruments.TelveRex.Tests
{
    /// <summary>The IVI Scope interface members map the class's enums to the driver's and back.</summary>
    public class EnumConverterTests
    {
        /// <summary>
        /// Each row is one pair converted in both directions, so a row passes only if the two
        /// conversions undo each other for that value.
        /// </summary>
        [Theory]
        [InlineData(ScopeTriggerType.Edge, Ivi.Scope.TriggerType.Edge)]
        [InlineData(ScopeTriggerType.Width, Ivi.Scope.TriggerType.Width)]
        [InlineData(ScopeTriggerType.Immediate, Ivi.Scope.TriggerType.Immediate)]
        [InlineData(ScopeTriggerType.TV, Ivi.Scope.TriggerType.TV)]
        public void TriggerTypesMapByNameBothWays(ScopeTriggerType driverValue, Ivi.Scope.TriggerType iviValue)
        {
            Assert.Equal(iviValue, ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(driverValue));
            Assert.Equal(driverValue, ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(iviValue));
        }

        [Fact]
        public void RealtimeSamplingMapsToTheIviRealTimeMode()
        {
            // The two enums spell this member differently, Realtime and RealTime, and the
            // converter still pairs them both ways.
            Assert.Equal(Ivi.Scope.SampleMode.RealTime, ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(ScopeSampleMode.Realtime));
            Assert.Equal(ScopeSampleMode.Realtime, ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(Ivi.Scope.SampleMode.RealTime));
        }

        [Fact]
        public void ADriverValueWithoutAnIviNameCrossesByItsNumber()
        {
            // The expected IVI value is the driver value's number cast straight to the IVI enum;
            // only the driver-to-IVI direction is asserted here.
            Assert.Equal((Ivi.Scope.TriggerType)(int)ScopeTriggerType.Hysteresis, ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(ScopeTriggerType.Hysteresis));
        }
    }
}
