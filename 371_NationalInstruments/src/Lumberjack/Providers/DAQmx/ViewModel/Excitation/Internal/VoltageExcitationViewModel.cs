/*
 * Registers, through a MEF export, an excitation view model for voltage models that uses all of
 * ExcitationApiViewModel's behavior unchanged.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Excitation.Internal
{
    internal sealed class VoltageExcitationViewModel : ExcitationApiViewModel
    {
        public VoltageExcitationViewModel(VoltageExcitationModel model) : base(model)
        {
        }
    }

    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class VoltageExcitationViewModelProvider : ConfigurationViewModelProvider<VoltageExcitationModel>
    {
        protected override ConfigurationViewModel CreateViewModel(VoltageExcitationModel model) => new VoltageExcitationViewModel(model);
    }
}
