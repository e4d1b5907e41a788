/*
 * Two providers each handle one channel model type, digital input or digital output, and build the
 * matching DAQmx channel view model from the given model and strategy. The generic
 * ChannelViewModelProvider base is given that model type.
 */
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal
{
    /// <summary>
    /// Exported as IChannelViewModelProvider so a composition container can find it alongside other
    /// providers.
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(IChannelViewModelProvider))]
    internal sealed class DigitalInputChannelViewModelProvider : ChannelViewModelProvider<DigitalInputChannelModel>
    {
        protected override PopupChannelViewModel CreateViewModel(DigitalInputChannelModel model, IChannelProviderStrategy strategy)
        {
            return new DigitalInputChannelViewModel(model, strategy);
        }
    }

    /// <summary>
    /// Follows the same pattern as the input provider, for digital output channel models.
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(IChannelViewModelProvider))]
    internal sealed class DigitalOutputChannelViewModelProvider : ChannelViewModelProvider<DigitalOutputChannelModel>
    {
        protected override PopupChannelViewModel CreateViewModel(DigitalOutputChannelModel model, IChannelProviderStrategy strategy)
        {
            return new DigitalOutputChannelViewModel(model, strategy);
        }
    }
}
