/*
 * Exported through MEF as an IConfigurationViewModelProvider that maps a StrainScaleModel to a
 * StrainScaleViewModel, the type its Model cast needs.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    /// <summary>
    /// The IConfigurationViewModelProvider for <see cref="StrainScaleViewModel"/>.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class StrainScaleViewModelProvider : ConfigurationViewModelProvider<StrainScaleModel>
    {
        /// <inheritdoc/>
        protected override ConfigurationViewModel CreateViewModel(StrainScaleModel model)
        {
            // A new view model is created on every call.
            return new StrainScaleViewModel(model);
        }
    }
}
