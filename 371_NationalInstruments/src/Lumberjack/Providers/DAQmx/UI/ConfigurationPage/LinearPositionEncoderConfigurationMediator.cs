/*
 * Position encoder mediator for linear encoders. It reports units per pulse as the
 * distance-per-pulse value of the channel's linear position encoder scale.
 */
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.UI.ConfigurationPage
{
    internal sealed class LinearPositionEncoderConfigurationMediator : PositionEncoderConfigurationMediator
    {
        public LinearPositionEncoderConfigurationMediator(InputChannelModel channel) : base(channel)
        {
        }

        public override double UnitPerPulse
        {
            get
            {
                // The cast throws InvalidCastException when the channel's scale model is not a
                // LinearPositionEncoderScaleModel.
                return ((LinearPositionEncoderScaleModel)ScaleModel).DistancePerPulse.Value;
            }
        }
    }
}
