using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// Configuration view model base for lvdt channels.
    /// </summary>
    internal sealed class LvdtInputViewModel : AnalogInputViewModel
    {
        public LvdtInputViewModel(LvdtInputModel model)
            : base(model)
        {
        }

        /// <summary>
        /// The cast yields null if the base model is not an LvdtInputModel.
        /// </summary>
        private LvdtInputModel Model => base.Model as LvdtInputModel;
    }
}
