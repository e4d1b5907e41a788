/*
 * Exported through MEF as an IConfigurationViewModelProvider, which turns an IepeInputModel into
 * an IepeInputViewModel.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// A provider for <see cref="IepeInputViewModel"/>.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class IepeInputViewModelProvider : ConfigurationViewModelProvider<IepeInputModel>
    {
        /// <inheritdoc/>
        protected override ConfigurationViewModel CreateViewModel(IepeInputModel model)
        {
            // Builds a new view model on each call, so no view model is shared between models.
            return new IepeInputViewModel(model);
        }
    }
}
