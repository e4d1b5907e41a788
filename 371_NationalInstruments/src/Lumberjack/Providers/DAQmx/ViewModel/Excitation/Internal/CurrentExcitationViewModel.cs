/*
 * Wraps a current excitation model in a view model that only passes the model on to its base class
 * and adds nothing of its own.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Excitation.Internal
{
    internal sealed class CurrentExcitationViewModel : ExcitationApiViewModel
    {
        public CurrentExcitationViewModel(CurrentExcitationModel model) : base(model)
        {
        }
    }
}
