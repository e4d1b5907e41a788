/*
 * Gives resource-change code one context that combines a shared ResourceAssociationMap, the
 * catalog, an optional matchmaker, and its own map from change descriptors to the resources chosen
 * for them. A resource stored with SetAssociatedResourceForDifference is what
 * GetAssociatedResourceForDifference later returns, and the getter returns null for a descriptor
 * never set.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    internal sealed class ResourceChangeContext : IResourceChangeContext
    {
        private readonly ResourceAssociationMap _associations;

        private readonly IHardwareMatchmaker _matchmaker;

        private readonly IDictionary<ResourceChangeDescriptor, IDiscoveryResource>
            _changeDescriptorToResourceMap = new Dictionary<ResourceChangeDescriptor, IDiscoveryResource>();

        public ICatalog Catalog { get; }

        public ResourceChangeContext(ResourceAssociationMap associations, ICatalog catalog, IHardwareMatchmaker matchmaker)
        {
            Catalog = catalog;
            _associations = associations;
            _matchmaker = matchmaker;
        }

        public ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource)
        {
            // When several contents target the resource, this returns the earliest added. It
            // returns null when there are none.
            return _associations.GetAssociatedContents(resource).FirstOrDefault();
        }

        public IDiscoveryResource GetAssociatedResourceForContent(ISystemModelContent discoveryContent)
        {
            return _associations.GetAssociatedResource(discoveryContent);
        }

        public IDiscoveryResource GetAssociatedResourceForDifference(ResourceChangeDescriptor changeDescriptor)
        {
            _changeDescriptorToResourceMap.TryGetValue(changeDescriptor, out var value);
            return value;
        }

        public void SetAssociatedResourceForDifference(ResourceChangeDescriptor changeDescriptor, IDiscoveryResource resource)
        {
            // A second call for the same descriptor overwrites the earlier resource.
            _changeDescriptorToResourceMap[changeDescriptor] = resource;
        }

        public ISystemModelContent GetOriginalContentForChange(ResourceChangeDescriptor changeDescriptor)
        {
            // If the matchmaker is null or finds no partially or exactly matched content, obj is
            // null and the descriptor's own content is returned.
            var obj = _matchmaker?.GetMatchingSystemDiagramContents<ISystemModelContent>(changeDescriptor.Content, HardwareMatchStates.PartiallyOrExactlyMatched).FirstOrDefault();
            return obj ?? changeDescriptor.Content;
        }
    }
}
