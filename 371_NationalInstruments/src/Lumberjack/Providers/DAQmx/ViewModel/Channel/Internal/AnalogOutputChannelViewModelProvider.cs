/*
 * Exported through MEF as an IChannelViewModelProvider, this provider turns an analog output
 * channel model into its popup view model, applying only where the base class's exact-type check
 * matches.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal
{
    [Export(typeof(IChannelViewModelProvider))]
    internal sealed class AnalogOutputChannelViewModelProvider : ChannelViewModelProvider<AnalogOutputChannelModel>
    {
        /// <summary>
        /// Reached through the base class's public CreateViewModel after the model is cast to
        /// AnalogOutputChannelModel.
        /// </summary>
        protected override PopupChannelViewModel CreateViewModel(AnalogOutputChannelModel model, IChannelProviderStrategy strategy)
        {
            return new AnalogOutputChannelViewModel(model, strategy);
        }
    }
}
