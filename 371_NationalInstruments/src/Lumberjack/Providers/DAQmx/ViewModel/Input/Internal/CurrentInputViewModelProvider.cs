/*
 * Exported through MEF as an IConfigurationViewModelProvider, which turns a CurrentInputModel into
 * a CurrentInputViewModel.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// A provider for <see cref="CurrentInputViewModel"/>.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class CurrentInputViewModelProvider : ConfigurationViewModelProvider<CurrentInputModel>
    {
        /// <inheritdoc/>
        protected override ConfigurationViewModel CreateViewModel(CurrentInputModel model)
        {
            // Builds a new view model on each call, so no view model is shared between models.
            return new CurrentInputViewModel(model);
        }
    }
}
