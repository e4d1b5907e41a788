/*
 * Checks how the function-generator plug-in reads device capabilities from the provider's JSON and
 * works out the values each setting may take. CapabilityTests covers channels as sources,
 * functions and their frequency ranges, load impedance modes, product name and bus parsing, and
 * bad input. ConstraintTests covers amplitude, offset, duty-cycle and buffer limits, each from a
 * fresh DeviceCapabilities. The constraint queries take terminal configuration, load and output
 * impedance, frequency or offset, so each expected limit can be traced from those arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.DrateMex.Internal;
using NationalInstruments.InstrumentFramework.Fgen;
using Xunit;

namespace NationalInstruments.InstrumentFramework.DrateMex.Tests
{
    /// <summary>A function generator's channels, functions and settings as read from the capabilities provider's JSON.</summary>
    public class CapabilityTests
    {
        /// <summary>
        /// Several tests pass this same source for devices built under product ids other than 2001.
        /// </summary>
        private static readonly SourceIdentificationInformation Channel1 = new SourceIdentificationInformation("Dev1/1", 2001);

        [Fact]
        public void EachListedChannelIsASourceAndTheDeviceWideSettingsApplyToAll()
        {
            DeviceCapabilities device = CapabilitiesJson.Device(2001);

            // Sources are the device name joined with each listed channel, in the JSON's order.
            Assert.Equal(new[] { "Dev1/0", "Dev1/1" }, device.Sources);
            Assert.Equal("Dev1/1", device.CapabilitiesForSource(Channel1).Source);
            // These answers come from device-wide settings, so every listed channel gets the same
            // values.
            Assert.True(device.SupportsChannelBasedSessions(Channel1));
            Assert.True(device.SupportsAnalogFilter(Channel1));
            Assert.False(device.SupportsDigitalFilter(Channel1));
            Assert.True(device.SupportsArbMode(Channel1));
            Assert.Equal(8e8, device.MaximumSampleRate(Channel1));
            Assert.Equal(new[] { 50.0, 75.0 }, device.SupportedOutputImpedances(Channel1));
            Assert.Equal(new[] { TerminalConfiguration.SingleEnded, TerminalConfiguration.Differential }, device.SupportedTerminalConfigurations(Channel1).ToArray());
            // A channel the JSON does not list has no capabilities entry, so the lookup throws.
            Assert.Throws<KeyNotFoundException>(() => device.CapabilitiesForSource(new SourceIdentificationInformation("Dev1/2", 2001)));
        }

        [Fact]
        public void TheJsonsFunctionNamesAreTheDriversWaveformsEachWithItsFrequencyRangeInHertz()
        {
            DeviceCapabilities device = CapabilitiesJson.Device(2002);

            // The JSON's function names map to these Function values in this order. A function
            // missing from the list, such as Noise, has no sources.
            Assert.Equal(
                new[] { Function.SineWave, Function.SquareWave, Function.RampUp, Function.RampDown, Function.DCVoltage, Function.UserDefinedWaveform },
                device.SupportedFunctionsForSource(Channel1).ToArray());
            Assert.Equal(new[] { "Dev1/0", "Dev1/1" }, device.SourcesForFunction(Function.RampDown));
            Assert.Empty(device.SourcesForFunction(Function.Noise));

            IRange sine = device.FrequencyRangeForFunction(Function.SineWave, Channel1);
            // The maximum is in hertz: 2e7 is 20 MHz.
            Assert.Equal(2e7, sine.Maximum);
            Assert.Equal(Units.Hertz, sine.Units.Unit);
        }

        [Fact]
        public void LoadImpedanceModesListedWithTheDriversValuesForAllButCustom()
        {
            DeviceCapabilities device = CapabilitiesJson.Device(2003);

            // Custom is listed as a mode but has no fixed value, so the value map omits it.
            // SameAsOutput maps to -1 and Open to 9.999999999E+9.
            Assert.Equal(new[] { LoadImpedanceMode.SameAsOutput, LoadImpedanceMode.Open, LoadImpedanceMode.Custom }, device.SupportedLoadImpedanceModes(Channel1).ToArray());
            IDictionary<LoadImpedanceMode, double> values = device.ValueForLoadImpedanceMode(Channel1);
            Assert.Equal(-1.0, values[LoadImpedanceMode.SameAsOutput]);
            Assert.Equal(9.999999999E+9, values[LoadImpedanceMode.Open]);
            Assert.False(values.ContainsKey(LoadImpedanceMode.Custom));
        }

        [Theory]
        [InlineData("NI PXIe-5413", DevicePresence.Present, "PXIe-5413", BusType.Pxi)]
        [InlineData("NI PCI-5412", DevicePresence.Present, "PCI-5412", BusType.Pci)]
        [InlineData("USB-5133", DevicePresence.Present, "USB-5133", BusType.Usb)]
        [InlineData("NI 5413", DevicePresence.Present, "5413", BusType.Simulated)]
        [InlineData("NI PCI-5412", DevicePresence.NotPresent, "PXIe-5413", BusType.Pxi)]
        public void TheProductNameLosesTheMakersPrefixAndGivesTheBusAndAnAbsentDeviceTakesItFromTheJson(string reported, DevicePresence presence, string productName, BusType busType)
        {
            // This overload takes creation information instead of JSON, so each row can set the
            // reported name and presence.
            DeviceCapabilities device = CapabilitiesJson.Device(2004, new FakeCreationInformation { ProductName = reported, DevicePresence = presence });

            // A present device drops "NI " and takes its bus from the part before the dash. "NI
            // 5413", with no bus part, reads as simulated. An absent device ignores the reported
            // name and uses the JSON's "PXIe-5413".
            Assert.Equal(productName, device.ProductName);
            Assert.Equal(busType, device.BusType);
        }

        [Fact]
        public void MalformedCapabilitiesGiveNoChannelsButAnUnknownFunctionNameFails()
        {
            // A cut-off document gives zero channels rather than an exception.
            Assert.Equal(0, new StaticCapabilities("{ \"Product Name\": ").NumberOfChannels);

            // Putting in a function list with a name that has no Function mapping makes the
            // constructor throw KeyNotFoundException.
            string unknownFunction = CapabilitiesJson.TwoChannelFgen.Replace(CapabilitiesJson.SupportedFunctions, "\"Supported Functions\": [ \"Sine\", \"Pulse\" ]");
            Assert.Throws<KeyNotFoundException>(() => new StaticCapabilities(unknownFunction));
        }

        [Fact]
        public void ADeviceWithoutAProductNumberIsRefused()
        {
            // Creation information whose product identifier is left unset is refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new DriverFactory().GetDeviceCapabilities(new FakeDeviceManager(), new FakeCreationInformation()));
        }
    }

    /// <summary>The values a channel's settings may take, worked out from the constraints the JSON gives each function.</summary>
    public class ConstraintTests
    {
        /// <summary>
        /// This equals the value the load-impedance map gives SameAsOutput, so passing it as the
        /// load selects that mode.
        /// </summary>
        private const double SameAsOutput = -1.0;

        private static readonly SourceIdentificationInformation Channel0 = new SourceIdentificationInformation("Dev1/0", 2101);

        /// <summary>
        /// Each access builds a new DeviceCapabilities for product 2101, so no test shares an
        /// instance.
        /// </summary>
        private static DeviceCapabilities Device => CapabilitiesJson.Device(2101);

        private static void AssertRange(double minimum, double maximum, Units unit, IAttributeValueConstraints constraints)
        {
            // Limits are compared to nine decimal places, which absorbs rounding in derived
            // values.
            Assert.Equal(minimum, constraints.Range.Minimum, 9);
            Assert.Equal(maximum, constraints.Range.Maximum, 9);
            Assert.Equal(unit, constraints.Range.Units.Unit);
        }

        [Theory]
        [InlineData(TerminalConfiguration.SingleEnded, 150.0, 50.0, 9.0)]
        [InlineData(TerminalConfiguration.Differential, 150.0, 50.0, 18.0)]
        [InlineData(TerminalConfiguration.SingleEnded, SameAsOutput, 75.0, 6.0)]
        public void AmplitudeIsTheAnalogRangeThroughTheLoadDividerHalvedForASingleEndedOutput(TerminalConfiguration terminal, double load, double output, double maximum)
        {
            // A 150 ohm load on a 50 ohm output keeps 150/(150+50) = 0.75 of the voltage. That
            // gives 18 V differential and half of it, 9 V, single-ended. With the load the same as
            // a 75 ohm output the ratio is 0.5, giving 6 V single-ended.
            AssertRange(0, maximum, Units.VoltsPeakToPeak, Device.AmplitudeConstraints(Channel0, Function.Sine, terminal, load, output, 1e3, 0));
        }

        [Fact]
        public void TheFirstConstraintWhoseFrequencyRangeHoldsTheFrequencyApplies()
        {
            // Both calls use a matched 50 ohm load, a ratio of 0.5. At 1 MHz the first matching
            // constraint allows 6 V, while 1.5 MHz falls to one allowing 5 V.
            AssertRange(0, 6, Units.VoltsPeakToPeak, Device.AmplitudeConstraints(Channel0, Function.Sine, TerminalConfiguration.SingleEnded, 50, 50, 1e6, 0));
            AssertRange(0, 5, Units.VoltsPeakToPeak, Device.AmplitudeConstraints(Channel0, Function.Sine, TerminalConfiguration.SingleEnded, 50, 50, 1.5e6, 0));
        }

        /// <summary>
        /// With a 4 V amplitude the square's offset limit is ±2 V, half the amplitude. The sine's
        /// is ±(6 − 4)/2 = ±1 V.
        /// </summary>
        [Fact]
        public void AnOffsetLeavesLessAmplitudeAndAnAmplitudeLessOffset()
        {
            // Square: the divider's 6 V less twice the offset's size.
            AssertRange(0, 4, Units.VoltsPeakToPeak, Device.AmplitudeConstraints(Channel0, Function.Square, TerminalConfiguration.SingleEnded, 50, 50, 1e3, -1));
            // Sine: half the headroom the amplitude leaves under the divider's 6 V, either way.
            AssertRange(-1, 1, Units.Volts, Device.OffsetConstraints(Channel0, Function.Sine, TerminalConfiguration.SingleEnded, 4, 50, 50));
            // Square: a fraction of the amplitude, either way.
            AssertRange(-2, 2, Units.Volts, Device.OffsetConstraints(Channel0, Function.Square, TerminalConfiguration.SingleEnded, 4, 50, 50));
        }

        /// <summary>
        /// The upper limit mirrors the lower one: 100 − 1 = 99 %.
        /// </summary>
        [Fact]
        public void TheDutyCycleKeepsTheMinimumTimeAtBothEndsOfThePeriod()
        {
            // 10 us of a 1 ms period is 1 %.
            AssertRange(1, 99, Units.Percent, Device.DutyCycleConstraints(Channel0, Function.Square, 1e3));
        }

        [Fact]
        public void DiscreteValuesBufferSizesAndUnknownOrMissingConstraints()
        {
            DeviceCapabilities device = Device;

            // The sawtooth's amplitude constraint lists allowed values instead of a range, so
            // Range is null.
            IAttributeValueConstraints discrete = device.AmplitudeConstraints(Channel0, Function.Sawtooth, TerminalConfiguration.SingleEnded, 50, 50, 1e3, 0);
            Assert.Equal(new[] { 1.0, 2.0, 4.0 }, discrete.DiscreteValues);
            Assert.Null(discrete.Range);
            // A user-defined waveform's buffer is limited to 2 through 65536 samples.
            AssertRange(2, 65536, Units.Samples, device.OutputBufferConstraints(Channel0, Function.UserDefinedWaveform));
            // A constraint type the plug-in does not know gives no constraints; a function without any cannot be checked.
            Assert.Null(device.OffsetConstraints(Channel0, Function.Sawtooth, TerminalConfiguration.SingleEnded, 1, 50, 50));
            // InvertedSawtooth has no constraints at all, and asking for them throws rather than
            // returning null.
            Assert.Throws<InvalidOperationException>(() => device.AmplitudeConstraints(Channel0, Function.InvertedSawtooth, TerminalConfiguration.SingleEnded, 50, 50, 1e3, 0));
        }
    }
}
