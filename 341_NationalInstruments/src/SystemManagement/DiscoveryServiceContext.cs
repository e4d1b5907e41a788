using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The base for DiscoveryReferenceResolverContext and DiscoveryModificationContext.
    /// </summary>
    internal class DiscoveryServiceContext : IDiscoveryServiceContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiscoveryServiceContext"/> class.
        /// </summary>
        /// <param name="associations">A map of the associations between DiscoveryContent and DiscoveryResource objects.</param>
        public DiscoveryServiceContext(ResourceAssociationMap associations)
        {
            // The derived contexts share this map, which lets lookups and modifications see the
            // same associations.
            Associations = associations;
        }

        /// <summary>
        /// Gets a collection of resource/content associations.
        /// </summary>
        protected ResourceAssociationMap Associations { get; }

        /// <inheritdoc cref="IDiscoveryServiceContext.GetAssociatedContentForResource"/>
        public ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource)
        {
            // A resource may map to several contents, and only the first is returned. When there
            // is no association, the result is null.
            return Associations.GetAssociatedContents(resource).FirstOrDefault();
        }

        /// <inheritdoc cref="IDiscoveryServiceContext.GetAssociatedResourceForContent"/>
        public IDiscoveryResource GetAssociatedResourceForContent(ISystemModelContent discoveryContent)
        {
            // A content maps to at most one resource, so the result is passed back directly with
            // no selection.
            return Associations.GetAssociatedResource(discoveryContent);
        }
    }
}
