/*
 * Extension helpers that look up discovery state for system model content: one asks the host's
 * shared discovery catalog, the other walks up the element tree.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Provides a few simple extension methods for working with discovery artifacts.
    /// </summary>
    public static class DiscoveryExtensions
    {
        internal static bool IsDiscoveredContent(this ISystemModelContent content)
        {
            var discoveryCatalog = content.Curator.Host.GetSharedExportedValue<IDiscoveryCatalog>();
            return discoveryCatalog.IsDiscoveredContent(content);
        }

        internal static ISystemModelContentUpdateDeployer FindUpdateDeployer(this ISystemModelContent content)
        {
            // The cast throws InvalidCastException when the content is not an Element.
            return ((Element)content).GetFirstAncestorOfType<ISystemModelContentUpdateDeployer>();
        }
    }
}
