using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The common base of the view models of the digital waveform and digital table literals (their behaviors share
    /// <see cref="IDigitalWaveformBaseBehavior"/>): each shows the literal's <see cref="LiteralViewModel.Data"/> in its
    /// own view. Written new: declared in no part; its subclasses use only what <see cref="LiteralViewModel"/> gives.
    /// </summary>
    public class DigitalWaveformLiteralBaseViewModel : LiteralViewModel
    {
        /// <summary>
        /// Creates the view model of a digital waveform or digital table literal.
        /// </summary>
        /// <param name="literal">The literal.</param>
        public DigitalWaveformLiteralBaseViewModel(ILiteralModel literal)
            : base(literal)
        {
        }
    }
}
