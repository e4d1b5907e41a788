/*
 * MEF-exported provider that claims DigitalOutputChannelSubsystemModel instances and builds a
 * DigitalOutputChannelSubsystemViewModel for each one.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    [Export(typeof(IChannelSubsystemViewModelProvider))]
    internal sealed class DigitalOutputChannelSubsystemViewModelProvider : IChannelSubsystemViewModelProvider
	{
        public bool Supports(ChannelSubsystemModel channelSubsystem)
        {
            return channelSubsystem is DigitalOutputChannelSubsystemModel;
        }

        public ChannelSubsystemViewModel CreateViewModel(ChannelSubsystemModel model, IChannelProviderStrategy strategy)
        {
            // The cast throws for any other model type, so callers must check Supports first.
            return new DigitalOutputChannelSubsystemViewModel((DigitalOutputChannelSubsystemModel)model, strategy);
        }
    }
}
