using NationalInstruments.Design;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Implement this interface to modify the display of a diagram element in the UI.
    /// Custom shapes may be specified in this implementation as well.
    /// </summary>
    public interface IProvideCustomGlyph
    {
        /// <summary>
        /// Implement to customize how the view model is presented in the UI.
        /// </summary>
        /// <param name="viewModel"><see cref="ViewElementViewModel"/> used to customize the appearance of a diagram element.</param>
        void CustomizeGlyph(ViewElementViewModel viewModel);
    }
}
