/*
 * Wraps a channel adapter so that it presents the view model of its primary channel. The
 * constructor has the primary channel model build that view model from the strategy. Refresh
 * properties and nested view models are then taken from that inner view model.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal
{
    internal class ChannelAdapterViewModel : ConfigurationViewModel
    {
        public ChannelAdapterViewModel(ChannelAdapter model, IChannelProviderStrategy strategy) : base(model)
        {
            // The cast throws InvalidCastException if the primary channel model yields a view
            // model that is not a DAQmxChannelViewModel.
            ChannelViewModel = (DAQmxChannelViewModel) model.PrimaryChannelModel.CreateViewModel(strategy);
        }

        /// <summary>
        /// Yields null when the base model is not a ChannelAdapter.
        /// </summary>
        public new ChannelAdapter Model => base.Model as ChannelAdapter;
        public DAQmxChannelViewModel ChannelViewModel { get; }

        /// <summary>
        /// Passed straight through, so refresh behaviour matches the wrapped channel's.
        /// </summary>
        public override IEnumerable<string> PropertiesCausingRefresh => ChannelViewModel.PropertiesCausingRefresh;

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
        }

        public override IEnumerable<IViewModel> NestedViewModels
        {
            get
            {
                // The channel view model comes first, followed by its own nested view models,
                // flattening one level into a single list.
                var viewModels = new List<IViewModel> { ChannelViewModel };
                viewModels.AddRange(ChannelViewModel.NestedViewModels);
                return viewModels;
            }
        }
    }
}
