using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides an Icon image for a given system model content.
    /// </summary>
    public abstract class SystemDiagramIconService
    {
        /// <summary>
        /// Gets the icon for the given system model content.
        /// </summary>
        /// <param name="systemModelContent">The system model content in which to lookup the asset data</param>
        /// <returns>The icon for <paramref name="systemModelContent"/>.</returns>
        public abstract PlatformImage GetIcon(ISystemModelContent systemModelContent);

        /// <summary>
        /// Determines whether the <paramref name="systemModelContent"/> has a custom icon.
        /// </summary>
        /// <param name="systemModelContent">The content to determine if it has a custom icon.</param>
        /// <returns>True if the <paramref name="systemModelContent"/> has a custom icon, false otherwise.</returns>
        public virtual bool HasCustomIcon(ISystemModelContent systemModelContent)
        {
            // The default claims every content has a custom icon; derived classes override this to
            // narrow it.
            return true;
        }
    }
}
