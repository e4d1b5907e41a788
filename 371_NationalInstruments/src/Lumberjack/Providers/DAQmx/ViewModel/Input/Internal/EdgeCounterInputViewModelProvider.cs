/*
 * Exported through MEF as an IConfigurationViewModelProvider. It creates an
 * EdgeCounterInputViewModel for each edge counter input model it receives.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// View model provider for edge counter
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class EdgeCounterInputViewModelProvider : ConfigurationViewModelProvider<EdgeCounterInputModel>
    {
        protected override ConfigurationViewModel CreateViewModel(EdgeCounterInputModel model) => new EdgeCounterInputViewModel(model);
    }
}
