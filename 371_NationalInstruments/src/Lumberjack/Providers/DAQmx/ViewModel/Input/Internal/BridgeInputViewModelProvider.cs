/*
 * Exported through MEF as an IConfigurationViewModelProvider, which turns a BridgeInputModel into
 * a BridgeInputViewModel.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// A provider for <see cref="BridgeInputViewModel"/>.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class BridgeInputViewModelProvider : ConfigurationViewModelProvider<BridgeInputModel>
    {
        /// <inheritdoc/>
        protected override ConfigurationViewModel CreateViewModel(BridgeInputModel model)
        {
            // Builds a new view model on each call, so no view model is shared between models.
            return new BridgeInputViewModel(model);
        }
    }
}
