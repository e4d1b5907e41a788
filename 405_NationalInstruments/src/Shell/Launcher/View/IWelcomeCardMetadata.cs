using System.Windows;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// Represents metadata for a welcome card.
    /// </summary>
    public interface IWelcomeCardMetadata
    {
        /// <summary>
        /// Weight of the card, used to order welcome cards; no default is declared here, so every
        /// export must supply it.
        /// </summary>
        double Weight { get; }
    }
}
