using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// A provider for <see cref="StrainInputViewModel"/>.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class StrainInputViewModelProvider : ConfigurationViewModelProvider<StrainInputModel>
    {
        /// <inheritdoc/>
        protected override ConfigurationViewModel CreateViewModel(StrainInputModel model)
        {
            // Each call builds a new view model for the given strain input model.
            return new StrainInputViewModel(model);
        }
    }
}
