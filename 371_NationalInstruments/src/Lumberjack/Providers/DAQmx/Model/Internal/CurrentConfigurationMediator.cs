/*
 * Derives current-channel settings from whether the channel's sensor is a shunt sensor. Such a
 * sensor supplies an external resistor and its value; otherwise the input's internal shunt is
 * assumed.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal sealed class CurrentConfigurationMediator : AnalogInputConfigurationMediator, ICurrentConfigurationMediator
    {
        public CurrentConfigurationMediator(InputChannelModel channel) : base(channel)
        {
        }

        public CurrentShuntResistorLocation DefaultShuntResistorLocation
        {
            get
            {
                // Any sensor that is not a CurrentShuntSensorModel, including no sensor, gives
                // Internal.
                var sensorModel = SensorModel as CurrentShuntSensorModel;
                return sensorModel == null ? CurrentShuntResistorLocation.Internal : CurrentShuntResistorLocation.External;
            }
        }

        /// <summary>
        /// Fallback order: the sensor's shunt value, then the current input's default internal
        /// value, then 0 when neither model matches.
        /// </summary>
        public double ShuntResistorValue
        {
            get
            {
                var sensorModel = SensorModel as CurrentShuntSensorModel;
                if (sensorModel != null)
                {
                    return sensorModel.ShuntResistorValue;
                }

                var inputModel = InputModel as CurrentInputModel;
                if (inputModel != null)
                {
                    return inputModel.DefaultInternalShuntValue;
                }

                return 0;
            }
        }
    }
}
