/*
 * Wraps a digital output channel subsystem model in the shared channel-subsystem view model and
 * adds no behaviour of its own.
 */
using Model = NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class DigitalOutputChannelSubsystemViewModel : ChannelSubsystemViewModel
    {
        public DigitalOutputChannelSubsystemViewModel(Model.DigitalOutputChannelSubsystemModel model, IChannelProviderStrategy strategy)
            :base(model, strategy)
        {
        }
    }
}
