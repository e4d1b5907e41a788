/*
 * Counter input mediator for angular encoders. It exposes pulses per revolution, read from the
 * channel's scale model taken as an angular quadrature encoder scale.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal sealed class AngularEncoderConfigurationMediator : CounterInputConfigurationMediator, IAngularEncoderConfigurationMediator
    {
        public AngularEncoderConfigurationMediator(InputChannelModel channel)
            : base(channel)
        {
        }

        private AngularQuadratureEncoderScaleModel ScaleModel {
            get
            {
                // This is a direct cast, so any other scale model type throws InvalidCastException
                // instead of yielding null.
                return (AngularQuadratureEncoderScaleModel)base.ScaleModel;
            }
        }

        public uint PulsesPerRevolution
        {
            get
            {
                return ScaleModel.PulsesPerRevolution.Value;
            }
        }
    }
}
