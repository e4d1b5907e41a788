/*
 * Registers an RTD excitation view model that never shows the source selector. The value command
 * is still picked from the model's current ExcitationSource.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Excitation.Internal
{
    internal sealed class RtdExcitationViewModel : ExcitationApiViewModel
    {
        public RtdExcitationViewModel(RtdExcitationModel model) : base(model)
        {
        }

        /// <summary>
        /// Disabling this removes only the SetExcitationSourceCommand entry, and the value command
        /// logic in the base class still runs.
        /// </summary>
        protected override bool ShowExcitationSource => false;
    }

    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class RtdExcitationViewModelProvider : ConfigurationViewModelProvider<RtdExcitationModel>
    {
        protected override ConfigurationViewModel CreateViewModel(RtdExcitationModel model) => new RtdExcitationViewModel(model);
    }
}
