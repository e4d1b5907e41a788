using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// A current input view model node.
    /// </summary>
    internal sealed class CurrentInputViewModel : AnalogInputViewModel
    {
        /// <summary>
        /// Constructs an instance of the <see cref="CurrentInputViewModel"/> class.
        /// </summary>
        public CurrentInputViewModel(CurrentInputModel model)
            : base(model)
        {
        }

        /// <inheritdoc/>
        protected internal override bool ShowTerminalConfigurations
        {
            // Always true, so current channels always show terminal configuration choices.
            get { return true; }
        }
    }
}
