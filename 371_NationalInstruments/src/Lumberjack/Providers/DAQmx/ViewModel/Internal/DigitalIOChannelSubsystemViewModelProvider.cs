/*
 * MEF-exported provider that claims DigitalIOChannelSubsystemModel instances and builds a
 * DigitalIOChannelSubsystemViewModel for each one.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    [Export(typeof(IChannelSubsystemViewModelProvider))]
    internal sealed class DigitalIOChannelSubsystemViewModelProvider : IChannelSubsystemViewModelProvider
    {
        public bool Supports(ChannelSubsystemModel channelSubsystem)
        {
            return channelSubsystem is DigitalIOChannelSubsystemModel;
        }

        public ChannelSubsystemViewModel CreateViewModel(ChannelSubsystemModel model, IChannelProviderStrategy strategy)
        {
            // The cast throws for any other model type, so callers must check Supports first.
            return new DigitalIOChannelSubsystemViewModel((DigitalIOChannelSubsystemModel)model, strategy);
        }
    }
}
