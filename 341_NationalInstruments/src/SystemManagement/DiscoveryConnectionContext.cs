/*
 * Gives a discovery back-end a view of the catalog and a way to change it during one connection.
 * Queries read from the association map, the catalog or the updater, and every edit is passed on
 * to the shared DiscoveryCatalogUpdater. The changed-or-added collections are kept as given, while
 * discovered and added content are read afresh on each access.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    internal sealed class DiscoveryConnectionContext : DiscoveryServiceContext, IDiscoveryConnectionContext
    {
        private readonly IDiscoveryCatalog _discoveryCatalog;
        private readonly DiscoveryCatalogUpdater _updater;
        private readonly IDiscoveryBackEnd _backEnd;

        public DiscoveryConnectionContext(ResourceAssociationMap associations, IDiscoveryCatalog discoveryCatalog, DiscoveryCatalogUpdater updater, IDiscoveryBackEnd backEnd,
            IEnumerable<IDiscoveryResource> changedOrAddedResources, IEnumerable<ISystemModelContent> changedOrAddedContent)
            : base(associations)
        {
            _discoveryCatalog = discoveryCatalog;
            _updater = updater;
            _backEnd = backEnd;
            ChangedOrAddedResources = changedOrAddedResources;
            ChangedOrAddedContent = changedOrAddedContent;
        }

        /// <summary>
        /// This is recomputed on every access and filtered by the back end's PersistentSystemId, so
        /// it reflects catalog changes made after construction.
        /// </summary>
        public IEnumerable<ISystemModelContent> AllDiscoveredContent => DiscoveredHardwareCollection.GetContentsOfAssociatedSystem(_discoveryCatalog, _backEnd.PersistentSystemId);

        public IEnumerable<IDiscoveryResource> ChangedOrAddedResources { get; }

        public IEnumerable<ISystemModelContent> ChangedOrAddedContent { get; }

        /// <summary>
        /// This is read from the updater on each access rather than captured when the context is
        /// built.
        /// </summary>
        public IEnumerable<ISystemModelContent> AddedContent => _updater.NewlyMappedContent;

        public IEnumerable<ISystemModelContent> GetAllAssociatedContentsForResource(IDiscoveryResource resource)
        {
            return Associations.GetAssociatedContents(resource);
        }

        public void ReparentContent(IProcess parentProcess, ISystemModelContent childContent)
        {
            _updater.ReparentContent(parentProcess, childContent);
        }

        public void ConnectPorts(string itemUniqueName, XName channelCatalogName, IPort port1, IPort port2)
        {
            // Unlike the other edits, connecting ports also hands the updater this context's back
            // end.
            _updater.ConnectPorts(_backEnd, itemUniqueName, channelCatalogName, port1, port2);
        }

        public void DisconnectPort(IPort port)
        {
            _updater.DisconnectPort(port);
        }
    }
}
