using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// A strain input view model node.
    /// </summary>
    internal sealed class StrainInputViewModel : BridgeInputViewModel
    {
        /// <summary>
        /// Constructs an instance of the <see cref="StrainInputViewModel"/> class.
        /// </summary>
        public StrainInputViewModel(StrainInputModel model)
            : base(model)
        {
        }
    }
}
