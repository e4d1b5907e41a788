/*
 * Position encoder mediator for angular encoders. It reports units per pulse as the effective
 * slope of the channel's angular position encoder scale.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.UI.ConfigurationPage
{
    internal sealed class AngularPositionEncoderConfigurationMediator : PositionEncoderConfigurationMediator
    {
        public AngularPositionEncoderConfigurationMediator(InputChannelModel channel) : base(channel)
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException when the base scale model is another type, so this
        /// mediator fits only channels with an angular encoder scale.
        /// </summary>
        private Model.Scale.AngularPositionEncoderScaleModel ScaleModel => (Model.Scale.AngularPositionEncoderScaleModel)base.ScaleModel;

        public override double UnitPerPulse => ScaleModel.EffectiveSlope;
    }
}
