/*
 * Exports, through MEF as a configuration view model provider, a provider bound to differential
 * transformer voltage excitation models that constructs their view model.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Excitation.Internal
{
#pragma warning disable CA2243 // MEF handles this
    [Export(typeof(IConfigurationViewModelProvider))]
#pragma warning restore CA2243
    internal sealed class DifferentialTransformerVoltageExcitationViewModelProvider : ConfigurationViewModelProvider<DifferentialTransformerVoltageExcitationModel>
    {
        /// <summary>
        /// A new view model is created for each model passed in; nothing is cached.
        /// </summary>
        protected override ConfigurationViewModel CreateViewModel(DifferentialTransformerVoltageExcitationModel model)
        {
            return new DifferentialTransformerVoltageExcitationViewModel(model);
        }
    }
}
