using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.DAQmx;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Tests
{
    /// <summary>
    /// A DAQmx voltage channel as the provider's model builds it (the host hands it the voltage measurement, sensor and input
    /// providers; the module's datasheet is the test data's product 30002: ranges +-10 V and +-1 V, differential or RSE) and
    /// adds it to a task: its physical channel, range (the hardware range chosen), units and terminal configuration in the
    /// task's configuration; a terminal configuration the module lacks isn't offered, and a copied configuration with a coupling
    /// the module lacks is refused; a change of the physical unit converts the minimum and maximum once each.
    /// </summary>
    public class VoltageChannelTests
    {
        private static AnalogInputChannelModel CreateVoltageChannel()
        {
            var providers = typeof(AnalogInputChannelModel).Assembly.GetTypes()
                .Where(t => t.Name == "VoltageMeasurementProvider" || t.Name == "VoltageSensorModelProvider" || t.Name == "VoltageInputModelProvider");
            var host = CompositionHost.InitializeNew(new System.ComponentModel.Composition.Hosting.TypeCatalog(
                new[] { typeof(CompositionHost), typeof(Lumberjack.Core.Logging.TestSession) }.Concat(providers)));
            var channel = AnalogInputChannelModel.Create(new ElementCreateInfo(host), "Voltage_0", "Dev1/ai0");
            channel.InitializeModelCore(30002);
            channel.UpdatePhysicalMeasurement(PhysicalMeasurement.Voltage, true);
            return channel;
        }

        private static JToken[] AddToTask(InputChannelModel channel)
        {
            var task = new LumberjackTaskProxy("T");
            channel.InputModel.ConfigureChannel(task, channel.Source, channel.UserAlias);
            task.InternalSaveTaskToString(string.Empty, TaskStringFormat.JSON, out var json);
            return JObject.Parse(json)["channel"][channel.UserAlias].ToArray();
        }

        private static JToken Attribute(JToken[] channel, long attribute) => channel.Single(a => (long)a["attribute"] == attribute)["value"];

        [Fact]
        public void VoltageChannelIsAddedToATaskWithItsRangeUnitsAndTerminalConfiguration()
        {
            var channel = CreateVoltageChannel();
            var input = Assert.IsType<VoltageInputModel>(channel.InputModel);

            var configured = AddToTask(channel);
            Assert.Equal("Dev1/ai0", (string)Attribute(configured, 6389));
            Assert.Equal(-10.0, (double)Attribute(configured, 6110));
            Assert.Equal(10.0, (double)Attribute(configured, 6109));
            Assert.Equal((int)VoltageUnits2.Volts, (int)Attribute(configured, 4244));
            Assert.Equal((int)InputTermCfg.Differential, (int)Attribute(configured, 4247));

            input.ElectricalRange = input.SupportedElectricalRanges.Single(range => range.Value.Maximum == 1);
            input.TerminalConfiguration = TerminalConfiguration.Rse;
            configured = AddToTask(channel);
            Assert.Equal(-1.0, (double)Attribute(configured, 6110));
            Assert.Equal(1.0, (double)Attribute(configured, 6109));
            Assert.Equal((int)InputTermCfg.Rse, (int)Attribute(configured, 4247));
        }

        [Fact]
        public void WhatTheModuleLacksIsRefused()
        {
            var channel = CreateVoltageChannel();
            var input = (VoltageInputModel)channel.InputModel;
            var terminalConfigurations = input.SupportedTerminalConfigurations.ToList();
            Assert.Equal(2, terminalConfigurations.Count);
            Assert.Contains(TerminalConfiguration.Rse, terminalConfigurations);
            Assert.DoesNotContain(TerminalConfiguration.Nrse, terminalConfigurations);

            // A configuration copied from another channel: its DC coupling is taken, an AC coupling (the module has none) refused.
            var source = CreateVoltageChannel();
            var sourceSensor = (VoltageSensorModel)source.SensorModel;
            Assert.True(input.CanReceiveConfiguration(source.InputModel, "Voltage_1", sourceSensor).Success);
            sourceSensor.Coupling = Coupling.AC;
            var refused = input.CanReceiveConfiguration(source.InputModel, "Voltage_1", sourceSensor);
            Assert.False(refused.Success);
            Assert.Contains("Voltage_1", refused.Message);
        }

        [Fact]
        public void AChangeOfThePhysicalUnitConvertsTheMinimumAndMaximumOnceEach()
        {
            // Celsius to Kelvin on a 0..100 range: the converted minimum exceeds the old maximum.
            foreach (var sensor in new[] { (RangeSensorModel)CreateVoltageChannel().SensorModel, ThermocoupleSensorModel.Create(ElementCreateInfo.ForNew) })
            {
                sensor.PhysicalMinimum = 0;
                sensor.PhysicalMaximum = 100;

                sensor.UpdateValuesOnPhysicalUnitChanged(value => value + 273.15);

                Assert.Equal(273.15, sensor.PhysicalMinimum, 9);
                Assert.Equal(373.15, sensor.PhysicalMaximum, 9);
            }
        }
    }
}
