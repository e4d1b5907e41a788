/*
 * Gives strain channels the bridge mediator settings plus the strain gage bridge type, gage factor
 * and Poisson ratio, read from the channel's strain sensor and its scale model.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal sealed class StrainConfigurationMediator : BridgeConfigurationMediator, IStrainConfigurationMediator
    {
        public StrainConfigurationMediator(InputChannelModel channel) : base(channel)
        {
            // Built once here from the channel and kept for the mediator's lifetime.
            StrainScaleParameters = new StrainScaleParameters(channel);
        }

        /// <summary>
        /// Null if the sensor is not a StrainSensorModel; the getters below then throw.
        /// </summary>
        private new StrainSensorModel SensorModel
        {
            get { return base.SensorModel as StrainSensorModel; }
        }

        public StrainGageBridgeType StrainGageBridgeType
        {
            get { return SensorModel.StrainGageBridgeType; }
        }

        public double GageFactor
        {
            get { return SensorModel.ScaleModel.GageFactor; }
        }

        public double PoissonRatio
        {
            get { return SensorModel.ScaleModel.PoissonRatio; }
        }

        public IStrainScaleParameters StrainScaleParameters { get; }
    }
}
