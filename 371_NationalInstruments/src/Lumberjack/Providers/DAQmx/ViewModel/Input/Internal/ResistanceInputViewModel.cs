/*
 * Resistance channel view model that takes all its UI from AnalogInputViewModel and adds only a
 * typed Model accessor. Unlike the LVDT and RVDT view models, it is not sealed.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// Configuration view model base for resistance channels.
    /// </summary>
    internal class ResistanceInputViewModel : AnalogInputViewModel
    {
        public ResistanceInputViewModel(ResistanceInputModel model)
            : base(model)
        {
        }

        private ResistanceInputModel Model => base.Model as ResistanceInputModel;
    }
}
