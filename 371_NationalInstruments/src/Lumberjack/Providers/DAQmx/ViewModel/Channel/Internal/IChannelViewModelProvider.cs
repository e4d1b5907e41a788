/*
 * Factory for channel popup view models: IsSupported checks an IChannelModel, and CreateViewModel
 * builds one that is handed the channel provider strategy.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal
{
    internal interface IChannelViewModelProvider
    {
        bool IsSupported(IChannelModel model);
        PopupChannelViewModel CreateViewModel(IChannelModel model, IChannelProviderStrategy strategy);
    }
}
