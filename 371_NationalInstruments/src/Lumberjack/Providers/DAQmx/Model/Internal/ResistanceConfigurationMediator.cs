/*
 * Mediator that views the base sensor and input models as their resistance-specific types. It
 * exposes the sensor's current resistance configuration and the input's supported configurations.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class ResistanceConfigurationMediator : AnalogInputConfigurationMediator, IResistanceConfigurationMediator
    {
        public ResistanceConfigurationMediator(InputChannelModel channel)
            : base(channel)
        {
        }

        /// <summary>
        /// Uses as, so the result is null when the channel's sensor is not a ResistanceSensorModel;
        /// the public getters below need a non-null result.
        /// </summary>
        private ResistanceSensorModel SensorModel
        {
            get { return base.SensorModel as ResistanceSensorModel; }
        }

        /// <summary>
        /// Same narrowing for the input model; SupportedResistanceConfigurations needs it to be a
        /// ResistanceInputModel.
        /// </summary>
        private ResistanceInputModel InputModel
        {
            get { return base.InputModel as ResistanceInputModel; }
        }

        public ResistanceConfiguration ResistanceConfiguration
        {
            get { return SensorModel.ResistanceConfiguration; }
        }

        public IEnumerable<ResistanceConfiguration> SupportedResistanceConfigurations
        {
            get { return InputModel.SupportedResistanceConfigurations; }
        }
    }
}
