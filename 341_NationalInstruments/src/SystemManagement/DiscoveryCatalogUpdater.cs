using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// One batch of edits to the discovery catalog (written new from its callers: the resource update processor, the
    /// discovery manager and the creation, modification and connection contexts). Every structural edit and value
    /// change of an update goes through it; the catalog's events are raised once when it is disposed.
    /// </summary>
    internal sealed class DiscoveryCatalogUpdater : IDisposable
    {
        private readonly DiscoveryCatalog _discoveryCatalog;
        private readonly ICatalog _catalog;
        private readonly ResourceAssociationMap _associations;
        private readonly Func<XName, bool> _isCatalogItemSupported;
        private readonly IDisposable _batch;
        private readonly HashSet<ISystemModelContent> _newlyMappedContent = new HashSet<ISystemModelContent>();

        public DiscoveryCatalogUpdater(IDiscoveryCatalog discoveryCatalog, ICatalog catalog, ResourceAssociationMap associations,
            Func<XName, bool> isCatalogItemSupported = null)
        {
            _discoveryCatalog = (DiscoveryCatalog)discoveryCatalog;
            _catalog = catalog;
            _associations = associations;
            _isCatalogItemSupported = isCatalogItemSupported ?? (x => true);
            _batch = _discoveryCatalog.BeginBatchChanges();
        }

        /// <summary>The content given a resource during this update.</summary>
        public IEnumerable<ISystemModelContent> NewlyMappedContent => _newlyMappedContent;

        public IDiscoveryCatalog DiscoveryCatalog => _discoveryCatalog;

        /// <summary>
        /// Creates the content of a resource at its discovery address, or, when content stands at that address
        /// already, moves the association onto this resource. Returns null for a catalog item the catalog lacks or
        /// the back end's platform doesn't support.
        /// </summary>
        public ISystemModelContent CreateContent(IDiscoveryBackEnd backEnd, IDiscoveryResource resource, XName catalogItemName,
            string itemUniqueName, IProcess parentProcess)
        {
            var discoveryAddress = new DiscoveryAddress(backEnd.PersistentSystemId, itemUniqueName);
            var existingContent = _discoveryCatalog.FindDiscoveredContent(discoveryAddress);
            if (existingContent != null)
            {
                if (catalogItemName != CatalogItemUtilities.GetCatalogItemName(existingContent))
                {
                    throw new ArgumentException("Cannot create content for an existing itemUniqueName and a different catalog XName.");
                }
                if (_associations.GetAssociatedResource(existingContent) == resource)
                {
                    throw new ArgumentException("Cannot specify the same item unique name for two contents associated with the same resource.");
                }
                _associations.UpdateExistingAssociation(existingContent, backEnd, resource);
                _newlyMappedContent.Add(existingContent);
                return existingContent;
            }

            var catalogTree = _isCatalogItemSupported(catalogItemName) ? _catalog.GetItem(catalogItemName) : null;
            if (catalogTree == null)
            {
                return null;
            }
            var process = _discoveryCatalog.CreateDiscoveredProcess(catalogTree, discoveryAddress, parentProcess, null, null);
            Associate(process, backEnd, resource);
            return process;
        }

        public void AssociateResourceWithExistingContent(IDiscoveryBackEnd backEnd, IDiscoveryResource resource,
            ISystemModelContent existingContent, string itemUniqueName)
        {
            _discoveryCatalog.SetSymbolValue(existingContent, DiscoverySymbols.DiscoveryAddress,
                new DiscoveryAddress(backEnd.PersistentSystemId, itemUniqueName));
            Associate(existingContent, backEnd, resource);
        }

        private void Associate(ISystemModelContent content, IDiscoveryBackEnd backEnd, IDiscoveryResource resource)
        {
            _associations.AddNewAssociation(content, backEnd, resource);
            _newlyMappedContent.Add(content);
        }

        public IProcess Instantiate(XName catalogItemName, IProcess parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException(nameof(parent));
            }
            return _discoveryCatalog.CreateDiscoveredSubprocess(_catalog.GetItem(catalogItemName), parent);
        }

        /// <summary>Removes content that is not the primary content of its resource.</summary>
        public void RemoveSecondaryContent(ISystemModelContent content)
        {
            var resource = _associations.GetAssociatedResource(content);
            if (resource != null && content == _associations.GetAssociatedContents(resource).FirstOrDefault())
            {
                throw new ArgumentException("A creation service cannot remove the primary content associated with a discovery resource.", nameof(content));
            }
            RemoveContent(content);
        }

        /// <summary>Removes the resources of a back end and the content that stood for them.</summary>
        public void RemoveResources(IDiscoveryBackEnd backEnd, IEnumerable<IDiscoveryResource> resources)
        {
            foreach (var resource in resources.ToList())
            {
                RemoveContentsForResource(resource);
                _associations.RemoveUnassociatedResource(resource);
            }
        }

        /// <summary>Removes the content associated with a resource; the resource is left unassociated.</summary>
        public void RemoveContentsForResource(IDiscoveryResource resource)
        {
            foreach (var content in _associations.GetAssociatedContents(resource).ToList())
            {
                RemoveContent(content);
            }
        }

        private void RemoveContent(ISystemModelContent content)
        {
            // Removing one item also removes its children; each removed item loses its association.
            var removed = _discoveryCatalog.DisconnectAndRemoveContent(content);
            foreach (var item in removed.Any() ? removed : content.ToEnumerable())
            {
                _associations.RemoveAssociation(item);
                _newlyMappedContent.Remove(item);
            }
        }

        public void ReparentContent(IProcess parentProcess, ISystemModelContent childContent)
        {
            _discoveryCatalog.ReparentProcess(parentProcess, childContent);
        }

        /// <summary>
        /// Joins two ports by one channel at the back end's address; channels already on either port are deleted and
        /// their other endpoints joined to the new channel.
        /// </summary>
        public void ConnectPorts(IDiscoveryBackEnd backEnd, string itemUniqueName, XName channelCatalogName, IPort port1, IPort port2)
        {
            var discoveryAddress = new DiscoveryAddress(backEnd.PersistentSystemId, itemUniqueName);
            if (port1.Channel != null && port1.Channel == port2.Channel &&
                discoveryAddress.Equals(DiscoveryUtilities.GetDiscoveryAddress(port1.Channel)))
            {
                return;
            }

            var newEndpoints = new List<IPort>();
            foreach (var channel in new[] { port1.Channel, port2.Channel }.Where(c => c != null).Distinct().ToList())
            {
                newEndpoints.AddRange(channel.Endpoints);
                _discoveryCatalog.RemoveContent(channel, out _);
            }
            var endpoints = newEndpoints.Prepend(port1).Append(port2).Distinct();
            _discoveryCatalog.CreateChannel(null, discoveryAddress, channelCatalogName, endpoints);
        }

        public void DisconnectPort(IPort port)
        {
            _discoveryCatalog.DisconnectPort(port);
        }

        public void SetValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value)
        {
            _discoveryCatalog.SetSymbolValue(content, symbol, value);
        }

        /// <summary>Resets a value to the one its catalog item gives.</summary>
        public void ClearValue(ISystemModelContent content, DynamicPropertySymbol symbol)
        {
            ((ISystemModelFacadeProvider<ISystemFacade>)_discoveryCatalog).SystemModelFacade.ResetToCatalogValue(content, symbol);
        }

        public void Dispose()
        {
            _batch.Dispose();
        }
    }
}
