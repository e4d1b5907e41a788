using System.Windows;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Provides terminal visual for a provided element.
    /// </summary>
    public interface IProvideTerminalVisuals
    {
        /// <summary>
        /// Should terminal name be shown.
        /// </summary>
        bool ShouldShowTerminalNames { get; }

        /// <summary>
        /// Should the terminal pushout tool be loaded.
        /// </summary>
        bool ShouldShowTerminalOptions { get; }
        
        /// <summary>
        /// Create a terminal visual for the element.
        /// </summary>
        /// <param name="terminal">Provided terminal.</param>
        FrameworkElement CreateTerminalVisual(NationalInstruments.SourceModel.Modeling.Terminal terminal);
    }
}
