/*
 * MEF-exported provider that claims DigitalInputChannelSubsystemModel instances and builds a
 * DigitalInputChannelSubsystemViewModel for each one.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    [Export(typeof(IChannelSubsystemViewModelProvider))]
    internal sealed class DigitalInputChannelSubsystemViewModelProvider : IChannelSubsystemViewModelProvider
    {
        public bool Supports(ChannelSubsystemModel channelSubsystem)
        {
            return channelSubsystem is DigitalInputChannelSubsystemModel;
        }

        public ChannelSubsystemViewModel CreateViewModel(ChannelSubsystemModel model, IChannelProviderStrategy strategy)
        {
            // The cast throws for any other model type, so callers must check Supports first.
            return new DigitalInputChannelSubsystemViewModel((DigitalInputChannelSubsystemModel)model, strategy);
        }
    }
}
