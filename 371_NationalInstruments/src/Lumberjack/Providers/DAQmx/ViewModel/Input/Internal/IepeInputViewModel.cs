using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// An IEPE input view model node.
    /// </summary>
    internal sealed class IepeInputViewModel : AnalogInputViewModel
    {
        /// <summary>
        /// Constructs an instance of the <see cref="IepeInputViewModel"/> class.
        /// </summary>
        public IepeInputViewModel(IepeInputModel model)
            : base(model)
        {
        }
    }
}
