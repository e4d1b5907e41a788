/*
 * Configuration mediator for digital line channels. It narrows the base input and sensor models to
 * their digital types and exposes whether the line is inverted, read from the digital sensor
 * model.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class DigitalLineConfigurationMediator : ConfigurationMediator, IDigitalLineConfigurationMediator
    {
        public DigitalLineConfigurationMediator(InputChannelModel channel)
            : base(channel)
        {
        }

        /// <summary>
        /// The as cast yields null when the channel's input model is not a DigitalInputModel, so
        /// derived code must check before use.
        /// </summary>
        protected DigitalInputModel InputModel
        {
            get
            {
                return base.InputModel as DigitalInputModel;
            }
        }

        protected DigitalSensorModel SensorModel
        {
            get
            {
                return base.SensorModel as DigitalSensorModel;
            }
        }

        public bool InvertLine
        {
            get
            {
                // This throws NullReferenceException when the sensor model is not a
                // DigitalSensorModel, because the as cast above returns null.
                return SensorModel.InvertLine;
            }
        }
    }
}
