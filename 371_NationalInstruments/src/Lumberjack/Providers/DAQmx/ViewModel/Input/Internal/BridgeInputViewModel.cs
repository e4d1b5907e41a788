using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// A bridge input view model node.
    /// </summary>
    internal class BridgeInputViewModel : AnalogInputViewModel
    {
        /// <summary>
        /// Constructs an instance of the <see cref="BridgeInputViewModel"/> class.
        /// </summary>
        public BridgeInputViewModel(BridgeInputModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Hides the base Model property with the bridge model type; the cast holds because the
        /// constructor only accepts a BridgeInputModel.
        /// </summary>
        private BridgeInputModel Model
        {
            get { return ((BridgeInputModel)base.Model); }
        }
    }
}
