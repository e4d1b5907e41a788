using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Tests
{
    /// <summary>
    /// A change of the physical unit (here Celsius to Kelvin) converts the sensor's minimum and maximum once each.
    /// </summary>
    public class Issue105UnitChangeTests
    {
        private static void AssertConvertedOnce(RangeSensorModel sensor)
        {
            sensor.PhysicalMinimum = 0;
            sensor.PhysicalMaximum = 100;

            sensor.UpdateValuesOnPhysicalUnitChanged(value => value + 273.15);

            Assert.Equal(273.15, sensor.PhysicalMinimum, 9);
            Assert.Equal(373.15, sensor.PhysicalMaximum, 9);
        }

        [Fact]
        public void MinimumAndMaximumAreEachConvertedOnce()
        {
            var providers = typeof(AnalogInputChannelModel).Assembly.GetTypes()
                .Where(t => t.Name == "VoltageMeasurementProvider" || t.Name == "VoltageSensorModelProvider" || t.Name == "VoltageInputModelProvider");
            var host = CompositionHost.InitializeNew(new System.ComponentModel.Composition.Hosting.TypeCatalog(
                new[] { typeof(CompositionHost), typeof(Lumberjack.Core.Logging.TestSession) }.Concat(providers)));
            var channel = AnalogInputChannelModel.Create(new ElementCreateInfo(host), "Voltage_0", "Dev1/ai0");
            channel.InitializeModelCore(30002);
            channel.UpdatePhysicalMeasurement(PhysicalMeasurement.Voltage, true);

            AssertConvertedOnce((RangeSensorModel)channel.SensorModel);
            AssertConvertedOnce(ThermocoupleSensorModel.Create(ElementCreateInfo.ForNew));
        }
    }
}
