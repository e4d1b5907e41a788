/*
 * A MEF-exported factory for counter-input subsystems, so callers can pick it from all
 * IChannelSubsystemViewModelProvider exports through Supports. Callers must check Supports before
 * CreateViewModel, because the cast there throws for any other subsystem type.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    [Export(typeof(IChannelSubsystemViewModelProvider))]
    internal sealed class CounterInputChannelSubsystemViewModelProvider : IChannelSubsystemViewModelProvider
    {
        public bool Supports(ChannelSubsystemModel channelSubsystem)
        {
            return channelSubsystem is CounterInputChannelSubsystemModel;
        }

        public ChannelSubsystemViewModel CreateViewModel(ChannelSubsystemModel model,
            IChannelProviderStrategy strategy)
        {
            return new CounterInputChannelSubsystemViewModel((CounterInputChannelSubsystemModel)model, strategy);
        }
    }
}
