using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// A node's view model that decides how the wiring adorners show its terminals (their names, an optional input's
    /// default value, the terminal's own visual); the adorners ask the node's view model for it as a service.
    /// </summary>
    public interface ICustomizeTerminalVisuals
    {
        /// <summary>Gets whether the terminals' names are shown.</summary>
        bool ShouldShowTerminalNames { get; }

        /// <summary>Gets whether an optional input's default value is shown beside its name.</summary>
        bool ShouldShowDefaultValue(Terminal terminal);

        /// <summary>Creates the visual shown for the terminal.</summary>
        PlatformVisual CreateTerminalVisual(Terminal terminal);
    }
}
