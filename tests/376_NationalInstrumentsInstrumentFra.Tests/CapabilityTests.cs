/*
 * Checks how a DMM's DeviceCapabilities and StaticCapabilities are built from capabilities JSON:
 * the single source, its settings, and each measurement function's ranges, units and digits.
 * CapabilitiesJson.Device builds a device from a product identifier and optional creation
 * information, and Function pulls one measurement's capabilities for the shared source. Further
 * tests cover how product name and bus type depend on device presence. The last test covers the
 * error each kind of bad input raises.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.Converters;
using NationalInstruments.InstrumentFramework.Dmm;
using NationalInstruments.InstrumentFramework.SelbeDor.Internal;
using Xunit;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Tests
{
    /// <summary>A DMM's source, functions, ranges and settings as read from the capabilities provider's JSON.</summary>
    public class CapabilityTests
    {
        /// <summary>
        /// The one source every device here exposes; its product identifier matches the device
        /// built in the first test.
        /// </summary>
        private static readonly SourceIdentificationInformation Source = new SourceIdentificationInformation("Dev1/0", 30424);

        /// <summary>
        /// The cast assumes every function's capabilities are MeasurementCapabilities; a missing
        /// measurement type throws from the dictionary indexer.
        /// </summary>
        private static MeasurementCapabilities Function(DeviceCapabilities device, MeasurementType measurementType)
        {
            return (MeasurementCapabilities)device.CapabilitiesForMeasurement(Source)[measurementType];
        }

        [Fact]
        public void TheDeviceIsOneSourceWhoseSettingsComeFromTheJsonAndUnknownModesAreSkipped()
        {
            DeviceCapabilities device = CapabilitiesJson.Device(30424);

            Assert.Equal(new[] { "Dev1/0" }, device.Sources);
            Assert.Equal("Dev1/0", device.CapabilitiesForSource(Source).Source);
            // The expert name depends on the product: 30424 gives "selbedor408x" and 29348 gives
            // "nidmmscx".
            Assert.Equal("selbedor408x", device.ExpertName);
            Assert.True(device.SupportsFetchDuringAutoRange(Source));
            Assert.True(device.SupportsOffsetCompensatedOhms(Source));
            Assert.False(device.SupportsConfigurableDigitsDuringAutoRangeForSource(Source));
            Assert.True(device.SupportsADCCalibrationForSource(Source));
            Assert.Equal(2.0, device.MaximumApertureTime(Source));
            Assert.Equal(new[] { AutoZeroMode.Auto, AutoZeroMode.Off, AutoZeroMode.On, AutoZeroMode.Once }, device.AutoZeroModesForSource(Source).ToArray());
            Assert.Equal(new[] { DCNoiseRejectionMode.Normal, DCNoiseRejectionMode.SecondOrder, DCNoiseRejectionMode.HighOrder }, device.DcNoiseRejectionModesForSource(Source).ToArray());
            IRange inputFrequency = device.InputFrequencyForSource(Source);
            Assert.Equal(3e5, inputFrequency.Maximum);
            Assert.Equal(Units.Hertz, inputFrequency.Units.Unit);
            Assert.Equal("nidmmscx", CapabilitiesJson.Device(29348).ExpertName);
        }

        [Fact]
        public void EachFunctionsRangesTakeTheirUnitFromTheFunctionAndTheirPrefixAndAutoRangeFromTheLabel()
        {
            DeviceCapabilities device = CapabilitiesJson.Device(30425);

            // The keys come out in this order, so the assertion also fixes the order of the
            // functions.
            Assert.Equal(
                new[] { MeasurementType.DCVoltage, MeasurementType.VoltageAC, MeasurementType.TwoWireResistance, MeasurementType.Frequency, MeasurementType.Temperature },
                device.CapabilitiesForMeasurement(Source).Keys.ToArray());

            MeasurementCapabilities dcVoltage = Function(device, MeasurementType.DCVoltage);
            // The first range is the auto range: user-defined auto-ranging, with no metric prefix.
            // The last is a fixed millivolt range.
            var auto = (IMeasurementRange)dcVoltage.Ranges.First();
            var milliVolts = (IMeasurementRange)dcVoltage.Ranges.Last();
            Assert.Equal(AutoRange.UserDefinedAutoRange, auto.AutoRange);
            Assert.Equal(MetricPrefix.None, auto.Units.Prefix);
            Assert.Equal(AutoRange.NoAutoRange, milliVolts.AutoRange);
            Assert.Equal(MetricPrefix.Milli, milliVolts.Units.Prefix);
            Assert.Equal(Units.Volts, milliVolts.Units.Unit);
            Assert.Equal(new[] { 1e7 }, milliVolts.InputResistances);
            // The default range allows two input resistances, while the millivolt range allows
            // only 1e7.
            Assert.Equal(new[] { 1e7, 1e10 }, ((IMeasurementRange)dcVoltage.DefaultRange).InputResistances);
            Assert.Equal(5.5, dcVoltage.DefaultDigitsOfResolution);

            MeasurementCapabilities acVoltage = Function(device, MeasurementType.ACVoltage);
            Assert.Equal(AutoRange.SampleValueAutoRange, ((IMeasurementRange)acVoltage.DefaultRange).AutoRange);
            Assert.Equal(6.5, acVoltage.DefaultDigitsOfResolution);

            MeasurementCapabilities resistance = Function(device, MeasurementType.TwoWireResistance);
            Assert.Equal(MetricPrefix.Kilo, resistance.DefaultRange.Units.Prefix);
            Assert.Equal(Units.Ohms, resistance.DefaultRange.Units.Unit);
            Assert.Equal(MetricPrefix.Mega, resistance.Ranges.Single().Units.Prefix);
            // A function whose digits are not set in the JSON reports 0.0, and one that is not a
            // frequency measurement has no frequency voltage range.
            Assert.Equal(0.0, resistance.DefaultDigitsOfResolution);
            Assert.Null(resistance.DefaultFrequencyVoltageRange);

            MeasurementCapabilities frequency = Function(device, MeasurementType.Frequency);
            Assert.Equal("10 V", frequency.DefaultFrequencyVoltageRange.Label);
            Assert.Equal(MetricPrefix.Milli, frequency.FrequencyVoltageRanges.Single().Units.Prefix);

            // Temperature is not measured by the panel itself: it has no ranges or digits.
            MeasurementCapabilities temperature = Function(device, MeasurementType.Temperature);
            Assert.Null(temperature.DefaultRange);
            Assert.Empty(temperature.Ranges);
            Assert.Empty(temperature.DigitsOfResolution);
        }

        [Theory]
        [InlineData("NI PXIe-4081", DevicePresence.Present, "PXIe-4081", BusType.Pxi)]
        [InlineData("NI PCI-4070", DevicePresence.NotPresent, "PCI-4070", BusType.Pci)]
        [InlineData("USB-4065", DevicePresence.NotPresent, "USB-4065", BusType.Usb)]
        [InlineData("NI 4065", DevicePresence.NotPresent, "4065", BusType.Unspecified)]
        public void APresentDeviceTakesItsProductNameFromTheJsonAnAbsentOneFromTheHostWithoutTheMakersPrefix(string hostsName, DevicePresence presence, string productName, BusType busType)
        {
            // An absent device takes its name from the host with a leading "NI " removed: "NI
            // PCI-4070" becomes "PCI-4070", and "USB-4065" stays as it is. The bus type follows
            // the name, and "4065" with no bus prefix gives Unspecified.
            DeviceCapabilities device = CapabilitiesJson.Device(30426, information: new FakeCreationInformation { ProductName = hostsName, DevicePresence = presence });

            Assert.Equal(productName, device.ProductName);
            Assert.Equal(busType, device.BusType);
        }

        [Fact]
        public void AMissingProductOrProviderOrBadCapabilitiesFailTheDevice()
        {
            var factory = new DriverFactory();

            // Product identifier 0 is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => factory.GetDeviceCapabilities(new FakeDeviceManager(), new FakeCreationInformation { ProductIdentifier = 0 }));
            // The capabilities provider's native library is not installed: its own error.
            Assert.Throws<DllNotFoundException>(() => factory.GetDeviceCapabilities(new FakeDeviceManager(), new FakeCreationInformation { ProductIdentifier = 30501 }));

            // Cut-short JSON leaves every capability at its default; without a driver version the device is refused.
            Assert.Null(new StaticCapabilities("{ \"Product Name\": ").DriverVersion);
            // Parsing a cut-off document leaves DriverVersion null, and building a device from it
            // throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => CapabilitiesJson.Device(30502, "{ \"Product Name\": "));

            string unknownFunction = CapabilitiesJson.Dmm.Replace("\"Function\": \"AC Voltage\"", "\"Function\": \"Pulse\"");
            // A function name the plug-in does not know fails as soon as the capabilities are
            // parsed.
            Assert.Throws<KeyNotFoundException>(() => new StaticCapabilities(unknownFunction));
            string twice = CapabilitiesJson.Dmm.Replace("\"Function\": \"Frequency\"", "\"Function\": \"DC Voltage\"");
            // Two entries for the same function fail while the device is built, not while the JSON
            // is parsed.
            Assert.Throws<ArgumentException>(() => CapabilitiesJson.Device(30504, twice));
            string shortRange = CapabilitiesJson.Dmm.Replace("\"Range\": [ 0.0, 700.0 ]", "\"Range\": [ 700.0 ]");
            // A range needs both a minimum and a maximum; a single value throws
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => new StaticCapabilities(shortRange));
        }
    }
}
