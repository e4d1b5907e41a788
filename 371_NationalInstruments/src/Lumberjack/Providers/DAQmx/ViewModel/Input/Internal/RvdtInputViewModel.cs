using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// Configuration view model base for Rvdt channels.
    /// </summary>
    internal sealed class RvdtInputViewModel : AnalogInputViewModel
    {
        public RvdtInputViewModel(RvdtInputModel model)
            : base(model)
        {
        }

        /// <summary>
        /// The cast yields null if the base model is not an RvdtInputModel.
        /// </summary>
        private RvdtInputModel Model => base.Model as RvdtInputModel;
    }
}
