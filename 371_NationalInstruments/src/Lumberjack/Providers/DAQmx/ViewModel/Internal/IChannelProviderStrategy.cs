/*
 * Receives channel view models in batches: add, modify and remove each take a sequence of
 * configurable channel view models, so one call can cover many channels.
 */
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal interface IChannelProviderStrategy
    {
        void AddChannels(IEnumerable<ConfigurableChannelViewModel>  channelViewModels);

        void ModifyChannels(IEnumerable<ConfigurableChannelViewModel> channelViewModels);

        void RemoveChannels(IEnumerable<ConfigurableChannelViewModel> channelViewModels);
    }
}
