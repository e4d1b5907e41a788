/*
 * Exported through MEF as an IChannelViewModelProvider, this provider builds counter input popup
 * view models. Unlike the base class, it also accepts models derived from
 * CounterInputChannelModel.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal
{
    [Export(typeof(IChannelViewModelProvider))]
    internal sealed class CounterInputChannelViewModelProvider : ChannelViewModelProvider<CounterInputChannelModel>
    {
        /// <summary>
        /// The is test replaces the base's exact-type comparison, so derived models match and still
        /// pass the base's cast.
        /// </summary>
        public override bool IsSupported(IChannelModel model)
        {
            return model is CounterInputChannelModel;
        }

        protected override PopupChannelViewModel CreateViewModel(CounterInputChannelModel model, IChannelProviderStrategy strategy)
        {
            return new CounterInputChannelViewModel(model, strategy);
        }
    }
}
