/*
 * Registers an excitation view model for IEPE models through a MEF export, and it uses every
 * behavior of ExcitationApiViewModel unchanged.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Excitation.Internal
{
    internal sealed class IepeExcitationViewModel : ExcitationApiViewModel
    {
        public IepeExcitationViewModel(IepeExcitationModel model) : base(model)
        {
        }
    }

    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class IepeExcitationViewModelProvider : ConfigurationViewModelProvider<IepeExcitationModel>
    {
        /// <summary>
        /// Returns a new view model for each model instead of a shared one.
        /// </summary>
        protected override ConfigurationViewModel CreateViewModel(IepeExcitationModel model) => new IepeExcitationViewModel(model);
    }
}
