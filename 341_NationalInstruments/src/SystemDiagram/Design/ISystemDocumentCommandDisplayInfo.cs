using System;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides display information for a system document command.
    /// </summary>
    public interface ISystemDocumentCommandDisplayInfo
    {
        /// <summary>
        /// Gets the display name.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets the icon URI.
        /// </summary>
        Uri IconUri { get; }

        /// <summary>
        /// Gets a value indicating whether the icon is stretched to fit.
        /// </summary>
        bool StretchIconToFit { get; }
    }
}
