/*
 * Counter input mediator for linear encoders. It exposes the distance per encoder pulse, read from
 * the channel's scale model taken as a linear quadrature encoder scale.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal sealed class LinearEncoderConfigurationMediator : CounterInputConfigurationMediator, ILinearEncoderConfigurationMediator
    {
        public LinearEncoderConfigurationMediator(InputChannelModel channel)
            : base(channel)
        {
        }

        private LinearQuadratureEncoderScaleModel ScaleModel {
            get
            {
                // This is a direct cast, so a scale model of any other type throws
                // InvalidCastException.
                return (LinearQuadratureEncoderScaleModel)base.ScaleModel;
            }
        }

        public double DistancePerPulse
        {
            get
            {
                return ScaleModel.DistancePerPulse.Value;
            }
        }
    }
}
