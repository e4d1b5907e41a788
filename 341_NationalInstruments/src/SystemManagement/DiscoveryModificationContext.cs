using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The context in which a discovery modifier executes.
    /// </summary>
    /// <remarks>
    /// This class is publicly consumable except for the setters.
    /// </remarks>
    internal sealed class DiscoveryModificationContext : DiscoveryServiceContext, IDiscoveryModificationContext
    {
        /// <summary>
        /// Writes go through the updater rather than straight to the model items, so changes made
        /// by plug-in steps are applied by the catalog update.
        /// </summary>
        private readonly DiscoveryCatalogUpdater _updater;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscoveryModificationContext"/> class.
        /// </summary>
        /// <param name="changedOrAddedResources">A collection of all resources that were added or changed in the DiscoveryCatalog.</param>
        /// <param name="associations">A map of the associations between DiscoveryContent and DiscoveryResource objects.</param>
        /// <param name="updater">The updater to use when changing/clearing values.</param>
        public DiscoveryModificationContext(IEnumerable<IDiscoveryResource> changedOrAddedResources, ResourceAssociationMap associations, DiscoveryCatalogUpdater updater)
            : base(associations)
        {
            // The sequence is stored as given and not copied, so enumerating it reflects the
            // caller's collection at that time.
            ChangedOrAddedResources = changedOrAddedResources;
            _updater = updater;
        }

        /// <inheritdoc cref="IDiscoveryModificationContext.ChangedOrAddedResources"/>
        public IEnumerable<IDiscoveryResource> ChangedOrAddedResources { get; }

        /// <inheritdoc cref="SystemModelObject.SetValue{T}(DynamicPropertySymbol{T},T)"/>
        public void SetValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value)
        {
            // Plug-in steps can only change model items through this method, which keeps every
            // write inside the current catalog update.
            _updater.SetValue(content, symbol, value);
        }

        /// <inheritdoc cref="SystemModelObject.ClearValue(DynamicPropertySymbol)"/>
        public void ClearValue(ISystemModelContent content, DynamicPropertySymbol symbol)
        {
            // Clearing goes through the same updater as setting, so both kinds of change are
            // applied in the same way.
            _updater.ClearValue(content, symbol);
        }
    }
}
