using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Linq;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// Extension methods for <see cref="IDiscoveryManager"/>
    /// </summary>
    public static class DiscoveryManagerExtensions
    {
        /// <summary>
        /// Queries registered back ends for all services that implement the queried service and combines those results.  An example use of this extension method to get all EditorPaths would be discoveryManager.QueryBackEndService&lt;IDocumentPath&gt;()
        /// </summary>
        /// <typeparam name="T">Type of service to query for</typeparam>
        /// <param name="discoveryManager">the discovery manager</param>
        /// <param name="systemUniqueName">the system to query</param>
        public static QueryResult<T> QueryBackEndService<T>(this IDiscoveryManager discoveryManager, string systemUniqueName) where T : class
        {
            if (discoveryManager is IDiscoveryBackEndManager discoveryBackEndManager)
            {
#pragma warning disable S4136 // All method overloads should have consistent parameter names
                // Back ends are matched by persistent system id and must also be query services.
                // Results from all of them are flattened into one list.
                return new QueryResult<T>(discoveryBackEndManager.RegisteredBackEnds
                    .Where((b) => b.PersistentSystemId == systemUniqueName)
                    .OfType<IQueryService>()
                    .SelectMany((b) => b.QueryService<T>())
                    .ToList());
#pragma warning restore S4136 // All method overloads should have consistent parameter names
            }

            // A manager without back-end support yields the default QueryResult, not an empty
            // list.
            return default;
        }

        /// <summary>
        /// Resolves an <see cref="IDiscoveryResource.UniqueIdentifier"/> to the associated <see cref="ISystemModelContent"/>.
        /// </summary>
        /// <param name="discoveryManager">the discovery manager</param>
        /// <param name="systemUniqueName">the system unique name</param>
        /// <param name="identifier">the identifier</param>
        /// <returns>The <see cref="ISystemModelContent"/> associated with the resource</returns>
        public static ISystemModelContent ResolveUniqueIdentifierToContent(this IDiscoveryManager discoveryManager, string systemUniqueName, string identifier)
        {
            // The first back end to resolve the identifier wins, and a null result is possible
            // when none does. This lookup runs even when no association map exists.
            var resource = discoveryManager.QueryBackEndService<IResourceResolver>(systemUniqueName).Select(b => b.ResolveUniqueIdentifierToResource(identifier)).FirstOrDefault(r => r != null);
            if (discoveryManager is IReadOnlyResourceAssociationMap associationMap)
            {
                // Only the first associated content is returned, even if several are associated
                // with the resource.
                return associationMap.GetAssociatedContents(resource).FirstOrDefault();
            }

            return null; // no association manager found
        }
    }
}
