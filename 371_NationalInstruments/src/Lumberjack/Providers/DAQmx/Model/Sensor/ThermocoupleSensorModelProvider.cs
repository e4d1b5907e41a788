/*
 * Exported sensor model provider for the thermocouple sensor class. It accepts only the
 * temperature measurement and creates models through the thermocouple model's Create factory.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Provides thermocouple sensor models.
    /// </summary>
    [Export(typeof(ISensorModelProvider))]
    internal sealed class ThermocoupleSensorModelProvider : ISensorModelProvider
    {
        public SensorClass SensorClass
        {
            get { return SensorClass.Thermocouple; }
        }

        public bool IsSupported(PhysicalMeasurement physicalMeasurement)
        {
            // Temperature is also in the voltage provider's list, so both providers accept it.
            return physicalMeasurement.Equals(PhysicalMeasurement.Temperature);
        }

        public SensorModel CreateModel(IElementCreateInfo info)
        {
            return ThermocoupleSensorModel.Create(info);
        }
    }
}
