/*
 * Exports, through MEF under the configuration view model provider contract, a provider bound to
 * current excitation models whose single override constructs the matching view model.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Excitation.Internal
{
#pragma warning disable CA2243 // MEF handles this
    [Export(typeof(IConfigurationViewModelProvider))]
#pragma warning restore CA2243
    internal sealed class CurrentExcitationViewModelProvider : ConfigurationViewModelProvider<CurrentExcitationModel>
    {
        /// <summary>
        /// Builds a new view model on every call, so no instance is shared between models.
        /// </summary>
        protected override ConfigurationViewModel CreateViewModel(CurrentExcitationModel model)
        {
            return new CurrentExcitationViewModel(model);
        }
    }
}
