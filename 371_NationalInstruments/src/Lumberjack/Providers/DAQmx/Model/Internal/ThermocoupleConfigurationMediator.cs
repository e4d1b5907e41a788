/*
 * Adds the thermocouple type, read from the channel's thermocouple sensor, to the analog-input
 * mediator settings.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal sealed class ThermocoupleConfigurationMediator : AnalogInputConfigurationMediator, IThermocoupleConfigurationMediator
    {
        public ThermocoupleConfigurationMediator(InputChannelModel channel) : base(channel)
        {
        }

        /// <summary>
        /// Null when the sensor is not a ThermocoupleSensorModel, in which case ThermocoupleType
        /// throws.
        /// </summary>
        private new ThermocoupleSensorModel SensorModel
        {
            get { return base.SensorModel as ThermocoupleSensorModel; }
        }

        public ThermocoupleType ThermocoupleType
        {
            get { return SensorModel.ThermocoupleType; }
        }
    }
}
