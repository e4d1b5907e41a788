/*
 * Factory for subsystem view models: Supports checks a ChannelSubsystemModel, and CreateViewModel
 * builds one that is handed the channel provider strategy.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal interface IChannelSubsystemViewModelProvider
    {
        bool Supports(ChannelSubsystemModel channelSubsystem);
        ChannelSubsystemViewModel CreateViewModel(ChannelSubsystemModel model, IChannelProviderStrategy strategy);
    }
}
