/*
 * Gives a discovery service a view of one back end's resources and a way to edit them. Queries go
 * to the association map held by the base class. Creation, association, instantiation, property
 * setting and removal go to the shared updater, which is passed this back end where it asks for
 * one. IsHandled stays true from the first successful creation or association until
 * ResetIsHandled, which is the only thing that clears it, so a caller checking services one by one
 * must reset it before each.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The creation context of one back end's update (written new from the resource update processor and the service
    /// wrapper): reads go to the association map, edits through the update's <see cref="DiscoveryCatalogUpdater"/>.
    /// Any association made marks the resource as handled, which stops the wrapper trying further services.
    /// </summary>
    internal sealed class DiscoveryCreationContext : DiscoveryServiceContext, IDiscoverySecondaryCreationContext
    {
        /// <summary>
        /// The back end whose resources and system id scope every query and edit made through this
        /// context.
        /// </summary>
        private readonly IDiscoveryBackEnd _backEnd;
        private readonly IDiscoveryCatalog _discoveryCatalog;
        private readonly DiscoveryCatalogUpdater _updater;

        public DiscoveryCreationContext(IDiscoveryBackEnd backEnd, IDiscoveryCatalog discoveryCatalog, ResourceAssociationMap associations,
            DiscoveryCatalogUpdater updater)
            : base(associations)
        {
            _backEnd = backEnd;
            _discoveryCatalog = discoveryCatalog;
            _updater = updater;
        }

        public bool IsHandled { get; private set; }

        public void ResetIsHandled()
        {
            IsHandled = false;
        }

        public string PersistentSystemId => _backEnd.PersistentSystemId;

        public ISystemModelContent GetControllerOfSystem()
        {
            // The controller is looked up in the catalog by this back end's persistent system id,
            // not by any resource.
            return _discoveryCatalog.GetControllerOfSystem(_backEnd.PersistentSystemId);
        }

        /// <summary>
        /// The filter compares back ends by reference, so resources of other back ends in the
        /// shared map are hidden. The query is lazy and reflects the map each time it is
        /// enumerated.
        /// </summary>
        public IEnumerable<IDiscoveryResource> UnassociatedResources =>
            Associations.UnassociatedResources.Where(x => x.backEnd == _backEnd).Select(x => x.resource);

        public IEnumerable<ISystemModelContent> GetAllAssociatedContentsForResource(IDiscoveryResource resource)
        {
            return Associations.GetAssociatedContents(resource);
        }

        public bool IsContentAssociated(ISystemModelContent discoveryContent)
        {
            return Associations.IsContentAssociated(discoveryContent);
        }

        public ISystemModelContent CreateContentForResource(IDiscoveryResource resource, XName catalogItemName, string itemUniqueName)
        {
            // Passes a null parent process.
            return CreateContentForResource(resource, catalogItemName, itemUniqueName, null);
        }

        public ISystemModelContent CreateContentForResource(IDiscoveryResource resource, XName catalogItemName, string itemUniqueName,
            IProcess parentProcess)
        {
            var content = _updater.CreateContent(_backEnd, resource, catalogItemName, itemUniqueName, parentProcess);
            // Uses |= so that a null result (nothing created) never clears a flag set by an
            // earlier call. For example, one success followed by a null still leaves it true.
            IsHandled |= content != null;
            return content;
        }

        public void AssociateResourceWithExistingContent(IDiscoveryResource resource, ISystemModelContent existingContent, string itemUniqueName)
        {
            _updater.AssociateResourceWithExistingContent(_backEnd, resource, existingContent, itemUniqueName);
            // Set unconditionally, since the updater call returns nothing to test.
            IsHandled = true;
        }

        public IProcess Instantiate(XName catalogItemName)
        {
            // Always throws, because discovery content needs a parent; use the overload that takes
            // one.
            throw new System.NotSupportedException("Cannot instantiate parentless catalog item as discovery content.");
        }

        public IProcess Instantiate(XName catalogItemName, IProcess parent)
        {
            return _updater.Instantiate(catalogItemName, parent);
        }

        public void SetValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value)
        {
            _updater.SetValue(content, symbol, value);
        }

        public void RemoveSecondaryContent(ISystemModelContent content)
        {
            _updater.RemoveSecondaryContent(content);
        }
    }
}
