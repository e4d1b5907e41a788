/*
 * Checks how DeviceCapabilities and StaticCapabilities read a digitizer description. This covers
 * sources from the channel list; ranges, impedances and bandwidths per input; trigger types,
 * sources and couplings; the external trigger input; and RIS and TIS support. Variants are made by
 * passing Parse pairs of strings: a text from the description, followed by the text that replaces
 * it. Tests read StaticCapabilities directly or build DeviceCapabilities through the factory, and
 * each test uses its own product identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.Scope;
using NationalInstruments.InstrumentFramework.TelveRex.Internal;
using Xunit;

namespace NationalInstruments.InstrumentFramework.TelveRex.Tests
{
    /// <summary>A digitizer's channels, inputs, triggers and timing as read from the capabilities provider's JSON.</summary>
    public class CapabilityTests
    {
        /// <summary>
        /// Sources join the device name with each listed channel. An unlisted channel such as
        /// "Dev1/2" raises KeyNotFoundException rather than returning null.
        /// </summary>
        [Fact]
        public void EachListedChannelIsASourceAndTheDeviceDefaultsToItsOneMegohmInput()
        {
            DeviceCapabilities device = CapabilitiesJson.Device(1001);

            Assert.Equal(new[] { "Dev1/0", "Dev1/1" }, device.Sources);
            Assert.Equal("Dev1/1", device.CapabilitiesForSource(new SourceIdentificationInformation("Dev1/1", 1001)).Source);
            Assert.Throws<KeyNotFoundException>(() => device.CapabilitiesForSource(new SourceIdentificationInformation("Dev1/2", 1001)));
            Assert.Equal("PXIe-5122", device.ProductName);
            Assert.Equal(268435456U, device.OnboardMemorySize);
            Assert.StartsWith("telverexscx,", device.ExpertName);

            // The device-wide defaults take the one-megohm input, and each of its ranges is
            // symmetric about zero with no vertical offset.
            IVerticalCapabilities vertical = device.DefaultVerticalCapabilities;
            Assert.Equal(InputImpedance.OneM, vertical.DefaultInputImpedance);
            Assert.Equal(new[] { InputImpedance.Fifty, InputImpedance.OneM }, vertical.InputImpedances);
            Assert.Equal(1.5e8, vertical.MaximumPossibleBandwidth);
            Assert.Equal(2e7, vertical.DefaultBandwidth);
            Assert.Equal(new[] { ChannelCoupling.ACCoupled, ChannelCoupling.DCCoupled, ChannelCoupling.GroundCoupled }, vertical.VerticalCouplings);
            Assert.Equal(new[] { 0.1, 0.5, 1.0, 5.0, 10.0 }, vertical.Ranges.Select(range => range.MaximumValue));
            Assert.All(vertical.Ranges, range => Assert.Equal(-range.MaximumValue, range.MinimumValue));
            Assert.All(vertical.Ranges, range => Assert.Equal(0.0, range.MaximumVerticalOffset));
        }

        [Fact]
        public void RangesAreHalfTheirSpanEachWithItsOffsetAndAProbeScalesBoth()
        {
            DeviceCapabilities device = CapabilitiesJson.Device(1002);

            // Index 1 of the 50-ohm ranges spans 1 V, so it reads as ±0.5 V with an offset limit
            // of 0.5.
            IVerticalRange oneVolt = device.RangesForImpedance(InputImpedance.Fifty)[1];
            Assert.Equal(0.5, oneVolt.MaximumValue);
            Assert.Equal(-0.5, oneVolt.MinimumValue);
            Assert.Equal(0.5, oneVolt.MaximumVerticalOffset);

            // An attenuation of 10 multiplies maximum, minimum and offset alike: 0.5 becomes 5.0
            // and -0.5 becomes -5.0.
            IVerticalRange throughProbe = oneVolt.AdjustedForAttenuation(10);
            Assert.Equal(5.0, throughProbe.MaximumValue);
            Assert.Equal(-5.0, throughProbe.MinimumValue);
            Assert.Equal(5.0, throughProbe.MaximumVerticalOffset);
        }

        [Theory]
        [InlineData("2250")]
        [InlineData("100000")]
        public void HighImpedanceInputsAreOneMegohmAndOnlyTheyGround(string ohms)
        {
            // Only the one-megohm entry's impedance value is replaced, so both 2250 and 100000
            // ohms are still read as one megohm. Ground coupling then lists only that input, while
            // DC lists both.
            StaticCapabilities capabilities = CapabilitiesJson.Parse(@"""Input Impedance"": 1000000, ""Bandwidths""", @"""Input Impedance"": " + ohms + @", ""Bandwidths""");
            DeviceCapabilities device = CapabilitiesJson.Device(1003, capabilities: capabilities);

            Assert.Equal(new[] { InputImpedance.Fifty, InputImpedance.OneMegaOhm }, capabilities.InputImpedances);
            Assert.Equal(new[] { InputImpedance.OneM }, device.ImpedancesForVerticalCoupling(ChannelCoupling.Ground));
            Assert.Equal(new[] { InputImpedance.Fifty, InputImpedance.OneM }, device.ImpedancesForVerticalCoupling(ChannelCoupling.DC));
        }

        [Fact]
        public void ADeviceWithoutAOneMegohmInputDefaultsToItsFirstInput()
        {
            // With the one-megohm block removed, the 50-ohm input is the only one left. It becomes
            // the default with its 1e8 bandwidth, and no input can be grounded.
            DeviceCapabilities fiftyOhmOnly = CapabilitiesJson.Device(1004, capabilities: CapabilitiesJson.Parse(CapabilitiesJson.OneMegohmInput, string.Empty));
            // This removes the one-megohm block and relabels the 50-ohm input as 75, leaving a
            // single impedance the plug-in does not recognise.
            StaticCapabilities unlisted = CapabilitiesJson.Parse(CapabilitiesJson.OneMegohmInput, string.Empty, @"""Input Impedance"": 50, ""Bandwidths""", @"""Input Impedance"": 75, ""Bandwidths""");

            Assert.Equal(InputImpedance.Fifty, fiftyOhmOnly.DefaultImpedance);
            Assert.Equal(1e8, fiftyOhmOnly.DefaultVerticalCapabilities.DefaultBandwidth);
            Assert.Empty(fiftyOhmOnly.ImpedancesForVerticalCoupling(ChannelCoupling.Ground));
            // An impedance the plug-in does not know is taken as 50 ohm.
            Assert.Equal(new[] { InputImpedance.Fifty }, unlisted.InputImpedances);
        }

        /// <summary>
        /// Each expected value divides 0.2 by a factor that grows with resolution, then by 8. So 8
        /// and 9 bits both give 0.2/2/8 = 0.0125, 14 bits gives 0.2/64/8 = 0.000390625, and 24 bits
        /// gives 0.2/32768/8.
        /// </summary>
        [Theory]
        [InlineData(8, 0.2 / 2 / 8)]
        [InlineData(9, 0.2 / 2 / 8)]
        [InlineData(14, 0.2 / 64 / 8)]
        [InlineData(24, 0.2 / 32768 / 8)]
        public void TheSmallestVoltsPerDivisionIsTheSmallestRangeOverTheCodesBeyondTheDisplayedDivisions(int resolution, double voltsPerDivision)
        {
            StaticCapabilities capabilities = CapabilitiesJson.Parse(@"""Resolution"": 14", @"""Resolution"": " + resolution);

            // The comparison uses 15 decimal places, which absorbs floating-point rounding in the
            // division.
            Assert.Equal(voltsPerDivision, capabilities.MinimumVoltsPerDivision, 15);
        }

        [Fact]
        public void TriggerTypesSourcesAndCouplingsAreTheListedOnesInTheFrameworksNames()
        {
            ITriggerCapabilities triggers = CapabilitiesJson.Parse().TriggerCapabilities;

            Assert.Equal(new[] { TriggerType.Edge, TriggerType.Window, TriggerType.Hysteresis, TriggerType.Digital, TriggerType.Immediate, TriggerType.Software },
                triggers.SourcesForTriggerTypes.Keys.ToArray());
            Assert.Equal(new[] { "ch 0", "ch 1", "TRIG" }, triggers.SourcesForTriggerTypes[TriggerType.SoftwareReferenceEdge]);
            Assert.Empty(triggers.SourcesForTriggerTypes[TriggerType.Immediate]);
            Assert.Equal(
                new[] { TriggerCoupling.AC, TriggerCoupling.DC, TriggerCoupling.Ground, TriggerCoupling.NoiseReject, TriggerCoupling.LowFrequencyReject, TriggerCoupling.ACPlusHighFrequencyReject, TriggerCoupling.AC },
                triggers.TriggerCouplingsForInputChannel);
            // Only "PFI 0" is listed as a digital trigger source that supports RIS.
            Assert.Equal(new[] { "PFI 0" }, triggers.DigitalTriggerSourcesSupportingRIS);
            Assert.True(triggers.TriggerDelayAddsPostTriggerSamples);
            Assert.False(triggers.UsesRTSI);
            // Renaming the PXI_Trig source to an RTSI one is enough to switch UsesRTSI on.
            Assert.True(CapabilitiesJson.Parse(@"""PXI_Trig 0""", @"""RTSI 0""").TriggerCapabilities.UsesRTSI);
        }

        [Fact]
        public void TheExternalTriggerInputHasARangePerImpedanceUnlessItIsNotDescribed()
        {
            ExternalTriggerCapabilities external = CapabilitiesJson.Parse().TriggerCapabilities.ExternalTriggerCapabilities;
            // Replacing the external trigger's couplings and inputs with an empty string leaves
            // nothing to read. The result is empty collections, not an exception.
            ExternalTriggerCapabilities none = CapabilitiesJson.Parse(
                @"""Trigger Couplings"": [ ""AC"", ""DC"" ],
      ""Input Capabilities"": [ { ""Input Impedance"": 1000000, ""Vertical Ranges"": 10.0 }, { ""Input Impedance"": 50, ""Vertical Ranges"": 5.0 } ]", string.Empty)
                .TriggerCapabilities.ExternalTriggerCapabilities;

            Assert.Equal(new[] { TriggerCoupling.ACCoupled, TriggerCoupling.DCCoupled }, external.TriggerCouplings);
            // External ranges are half the listed span, as for channels. The one-megohm input
            // reads up to 5.0 and the 50-ohm input down to -2.5, with no offset.
            Assert.Equal(5.0, external.RangesForInputImpedance[InputImpedance.OneM].MaximumValue);
            Assert.Equal(-2.5, external.RangesForInputImpedance[InputImpedance.Fifty].MinimumValue);
            Assert.Equal(0.0, external.RangesForInputImpedance[InputImpedance.Fifty].MaximumVerticalOffset);
            Assert.Empty(none.TriggerCouplings);
            Assert.Empty(none.RangesForInputImpedance);
        }

        [Fact]
        public void RandomAndTimeInterleavedSamplingAreSupportedUnlessTheirRateIsTheProvidersPlaceholder()
        {
            ITimingCapabilities timing = CapabilitiesJson.Parse().TimingCapabilities;
            // Setting either maximum rate to 999999999999999 turns that sampling mode off, while
            // the other text stays unchanged.
            ITimingCapabilities neither = CapabilitiesJson.Parse(
                @"""Max RIS Sample Rate"": 5000000000", @"""Max RIS Sample Rate"": 999999999999999",
                @"""Single Channel TIS Sample Rate"": 2000000000", @"""Single Channel TIS Sample Rate"": 999999999999999").TimingCapabilities;

            Assert.True(timing.SupportsRisSamplingMode);
            Assert.True(timing.SupportsTisSampleRate);
            // TIS rates are keyed by the set of enabled channels, and the single entry here is for
            // both channels together.
            Assert.Equal(new[] { "0", "1" }, timing.TISSampleRatesForChannelsEnabled.Single().Key);
            Assert.Equal(new[] { "None", "CLK IN", "PXI CLK" }, timing.ReferenceClockInputSources);
            Assert.False(neither.SupportsRisSamplingMode);
            Assert.False(neither.SupportsTisSampleRate);
        }

        [Fact]
        public void AnAbsentDeviceIsNamedFromItsCapabilitiesAndOneWithoutAProductOrProviderIsRefused()
        {
            // The absent device is named from the capabilities description, not from the creation
            // record's "NI PXI-5105".
            DeviceCapabilities absent = CapabilitiesJson.Device(1005, new FakeCreationInformation { ProductName = "NI PXI-5105", DevicePresence = DevicePresence.NotPresent });
            var factory = new DriverFactory();

            Assert.Equal("PXIe-5122", absent.ProductName);
            Assert.Throws<ArgumentException>(() => factory.GetDeviceCapabilities(new FakeDeviceManager(), new FakeCreationInformation { ProductIdentifier = 0 }));
            // Without the capabilities library there is no description to read.
            Assert.ThrowsAny<Newtonsoft.Json.JsonException>(() => factory.GetDeviceCapabilities(new FakeDeviceManager(), new FakeCreationInformation { ProductIdentifier = 1999 }));
        }

        [Fact]
        public void TheVerticalSettingsForAnInputAndCouplingAreThatInputsWithTheImpedancesThatCouplingAllows()
        {
            // The manager returns the 1006 capabilities and records each lookup as a string.
            var deviceManager = new FakeDeviceManager { Capabilities = CapabilitiesJson.Device(1006) };
            var operations = (DriverOperations)new DriverFactory().CreateDriverOperations(deviceManager, new FakeNotifications());
            // The panel names its device when it opens a session; without the driver library the session is not opened.
            Assert.Throws<DllNotFoundException>(() => operations.CreateSessionForDevice(new DeviceIdentificationInformation("Dev1", 1006), SessionType.Hardware));

            // Queries go by channel name. DC coupling allows both impedances, while ground
            // coupling allows only one megohm.
            IVerticalCapabilities fiftyOhmDc = operations.GetVerticalCapabilitiesForConfiguration("0", InputImpedance.Fifty, ChannelCoupling.DC);
            IVerticalCapabilities grounded = operations.GetVerticalCapabilitiesForConfiguration("0", InputImpedance.OneM, ChannelCoupling.Ground);

            // The last lookup names the device and product passed to CreateSessionForDevice, even
            // though the session was not opened.
            Assert.Equal("capabilities Dev1 1006", deviceManager.Asked.Last());
            // Asking for 50 ohms leaves the default input at one megohm. The bandwidths and
            // offsets are the 50-ohm input's: 2e7 and 1e8, a 1e8 default, and four ranges.
            Assert.Equal(InputImpedance.OneM, fiftyOhmDc.DefaultInputImpedance);
            Assert.Equal(new[] { InputImpedance.Fifty, InputImpedance.OneM }, fiftyOhmDc.InputImpedances);
            Assert.Equal(1e8, fiftyOhmDc.DefaultBandwidth);
            Assert.Equal(new[] { 2e7, 1e8 }, fiftyOhmDc.Bandwidths);
            Assert.Equal(new[] { 0.1, 0.5, 1.0, 5.0 }, fiftyOhmDc.Ranges.Select(range => range.MaximumVerticalOffset));
            Assert.Equal(new[] { ChannelCoupling.AC, ChannelCoupling.DC }, fiftyOhmDc.VerticalCouplings);
            Assert.Equal(new[] { InputImpedance.OneM }, grounded.InputImpedances);
            // Ground coupling gives the one-megohm input's five ranges.
            Assert.Equal(5, grounded.Ranges.Count);
        }
    }
}
