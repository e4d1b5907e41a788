/*
 * Creates the popup view model for a channel model. It asks the composition host for its
 * IChannelViewModelProvider exports and hands the model and the strategy to the first provider
 * whose IsSupported accepts the model.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.SourceModel;
using System;
using System.Linq;
using NationalInstruments.Lumberjack.Core;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal static class IChannelModelExtensions
    {
        internal static PopupChannelViewModel CreateViewModel(this IChannelModel model, IChannelProviderStrategy strategy)
        {
            // The cast throws InvalidCastException if the channel model is not an Element.
            ICompositionHost host = ((Element)model).Host;
            Log.Assert(4226862225u, null != host, "The Host must not be null when creating a PopupChannelViewModel");
            var viewModelProvider = host.GetSharedExportedValues<IChannelViewModelProvider>().FirstOrDefault(p => p.IsSupported(model));
            // When no provider accepts the model, a NotImplementedException that names the model's
            // type is thrown instead of returning null.
            if (viewModelProvider == null)
                throw new NotImplementedException($"No ViewModelProvider exists for {model.GetType().Name}");
            var viewModel = viewModelProvider.CreateViewModel(model, strategy);

            return viewModel;
        }
    }

}
