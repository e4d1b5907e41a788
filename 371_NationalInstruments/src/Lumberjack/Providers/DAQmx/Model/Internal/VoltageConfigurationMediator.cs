/*
 * Adds the coupling setting, read from the channel's voltage sensor, to the analog-input mediator
 * settings.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal sealed class VoltageConfigurationMediator : AnalogInputConfigurationMediator, IVoltageConfigurationMediator
    {
        public VoltageConfigurationMediator(InputChannelModel channel) : base(channel)
        {
        }

        /// <summary>
        /// Null when the sensor is not a VoltageSensorModel; Coupling then throws.
        /// </summary>
        private new VoltageSensorModel SensorModel
        {
            get { return base.SensorModel as VoltageSensorModel; }
        }

        public Coupling Coupling
        {
            get { return SensorModel.Coupling; }
        }
    }
}
