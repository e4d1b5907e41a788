namespace NationalInstruments.Restricted.VI.Design
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using NationalInstruments.Composition;
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.VI.SourceModel;
    using NationalInstruments.LabVIEW.VI.Resources;

    /// <summary>
    /// A <see cref="UnplacedItemsPaletteCategory"/> for <see cref="VirtualInstrument.DiagramUnplacedItems" /> storing <see cref="DataAccessor" /> objects.
    /// </summary>
    public class BlockDiagramUnplacedItemsPaletteCategory : UnplacedItemsPaletteCategory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BlockDiagramUnplacedItemsPaletteCategory"/> class.
        /// </summary>
        /// <param name="host">The composition host</param>
        /// <param name="envoyForPalette">The associated <see cref="Envoy"/>.</param>
        /// <param name="uniqueId">The unique id for this palette, should not be localized.</param>
        public BlockDiagramUnplacedItemsPaletteCategory(ICompositionHost host, Envoy envoyForPalette, string uniqueId)
            : base(host, envoyForPalette, uniqueId)
        {
        }

        /// <summary>
        /// Initializes this instance after object construction.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            VirtualInstrument virtualInstrument = AssociatedVirtualInstrument;
            // Without a VirtualInstrument there is no container to read, and no observer was
            // registered either.
            if (virtualInstrument == null)
            {
                return;
            }

            // Add palette elements for data accessors.
            foreach (var child in virtualInstrument.DiagramUnplacedItems.Components)
            {
                DataAccessor dataAccessor = child as DataAccessor;
                if (dataAccessor != null)
                {
                    AddDataAccessorPaletteElement(dataAccessor);
                }
                else if (!IsElementAssociatedWithDataAccessor(child))
                {
                    // Non Data accessor and orphaned diagram labels are the only objects allowed in this container.
                    ReportUnexpectedUnplacedItemInternalError(child);
                }
            }
        }

        /// <inheritdoc />
        protected override Element GetUnplacedItemsModelElement(VirtualInstrument vi)
        {
            return vi.DiagramUnplacedItems;
        }

        private void AddDataAccessorPaletteElement(DataAccessor dataAccessor)
        {
            var dataItem = dataAccessor.DataItemName;
            AddPaletteElement(dataAccessor.Identifier, dataItem);
        }

        private void RemoveDataAccessorPaletteElement(DataAccessor dataAccessor)
        {
            RemovePaletteElement(dataAccessor.Identifier);
        }

        /// <inheritdoc />
        protected override void HandleUnplacedItemAdded(Element owner, TransactionItem transactionItem)
        {
            Element child = transactionItem.TargetElement;
            DataAccessor da = child as DataAccessor;
            // Only data accessors get palette entries; they are keyed by the accessor identifier,
            // which TryGetPaletteElementId also returns.
            if (da != null)
            {
                AddDataAccessorPaletteElement(da);
                return;
            }

            // Adding unused diagram labels with no data accessor will not update the Palette.
            if (IsElementAssociatedWithDataAccessor(child))
            {
                return;
            }

            ReportUnexpectedUnplacedItemInternalError(child);           
        }

        /// <inheritdoc />
        protected override void HandleUnplacedItemRemoved(Element owner, TransactionItem transactionItem)
        {
            Element child = transactionItem.TargetElement;
            DataAccessor da = child as DataAccessor;
            if (da != null)
            {
                RemoveDataAccessorPaletteElement(da);
                return;
            }

            // Any diagram label is accepted on removal, attached or not, because removing it never
            // touched the palette.
            if (child is DiagramLabel)
            {
                // Removing unused labels with no data accessor will not update the Palette.
                return;
            }

            ReportUnexpectedUnplacedItemInternalError(child);
        }

        private static bool IsElementAssociatedWithDataAccessor(Element element)
        {
            if ((element as DiagramLabel)?.AttachedTo is DataAccessor)
            {
                return true;
            }

            return false;
        }

        /// <inheritdoc />
        protected override bool TryGetPaletteElementId(DataItem dataItem, out Linking.ContentId id)
        {
            // Only the first accessor is used because the palette entry was keyed by one accessor
            // identifier.
            DataAccessor da = dataItem.DataAccessors.FirstOrDefault();
            if (da == null)
            {
                id = Linking.ContentId.EmptyId;
                return false;
            }

            id = da.Identifier;
            return true;
        }

        private void ReportUnexpectedUnplacedItemInternalError(Element element)
        {
            // Reported, not thrown, so an unexpected element does not stop the palette from
            // loading.
            Core.Log.ReportErrorInternal(0, FormattableString.Invariant($"Unexpected unplaced items element detected in DiagramUnplacedItems: VI = {AssociatedEnvoy.MakeDebugAbsoluteQualifiedName()}, Unexpected element = {element.GetType().FullName}"));
        }
    }

    /// <summary>
    /// A <see cref="UnplacedItemsPaletteCategory"/> for <see cref="VirtualInstrument.FrontPanelUnplacedItems" /> storing <see cref="VisualModel" /> objects.
    /// </summary>
    public class FrontPanelUnplacedItemsPaletteCategory : UnplacedItemsPaletteCategory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FrontPanelUnplacedItemsPaletteCategory"/> class.
        /// </summary>
        /// <param name="host">The composition host</param>
        /// <param name="envoyForPalette">The associated <see cref="Envoy"/>.</param>
        /// <param name="uniqueId">The unique id for this palette, should not be localized.</param>
        public FrontPanelUnplacedItemsPaletteCategory(ICompositionHost host, Envoy envoyForPalette, string uniqueId)
            : base(host, envoyForPalette, uniqueId)
        {
        }

        /// <summary>
        /// Initializes this instance after object construction.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            VirtualInstrument virtualInstrument = AssociatedVirtualInstrument;
            if (virtualInstrument == null)
            {
                return;
            }

            // Add palette elements for visual models.
            foreach (var child in virtualInstrument.FrontPanelUnplacedItems.Components)
            {
                VisualModel v = child as VisualModel;
                if (v != null)
                {
                    AddVisualModelPaletteElement(v);
                }
                else
                {
                    ReportUnexpectedUnplacedItemInternalError(child);
                }
            }
        }

        /// <inheritdoc />
        protected override Element GetUnplacedItemsModelElement(VirtualInstrument vi)
        {
            return vi.FrontPanelUnplacedItems;
        }

        private void AddVisualModelPaletteElement(VisualModel visualModel)
        {
            // The result of TryGetDataItem is ignored; the following check throws if no data item
            // was found.
            visualModel.TryGetDataItem(out var dataItem);
            NationalInstruments.Verifier.VerifyValueIsNotNull(dataItem, nameof(dataItem));
            var name = dataItem.Name;
            AddPaletteElement(visualModel.Identifier, name);
        }

        private void RemoveVisualModelPaletteElement(VisualModel visualModel)
        {
            RemovePaletteElement(visualModel.Identifier);
        }

        /// <inheritdoc />
        protected override void HandleUnplacedItemAdded(Element owner, TransactionItem transactionItem)
        {
            Element child = transactionItem.TargetElement;
            VisualModel v = child as VisualModel;
            if (v != null)
            {
                AddVisualModelPaletteElement(v);
                return;
            }

            ReportUnexpectedUnplacedItemInternalError(child);
        }

        /// <inheritdoc />
        protected override void HandleUnplacedItemRemoved(Element owner, TransactionItem transactionItem)
        {
            Element child = transactionItem.TargetElement;
            VisualModel v = child as VisualModel;
            if (v != null)
            {
                RemoveVisualModelPaletteElement(v);
                return;
            }

            ReportUnexpectedUnplacedItemInternalError(child);
        }

        /// <inheritdoc />
        protected override bool TryGetPaletteElementId(DataItem dataItem, out Linking.ContentId id)
        {
            // The visual model is reached through the data item's single binding; without one
            // there is no palette entry to update.
            VisualModel vm = dataItem.SingleBinding?.Bindable?.Control as VisualModel;
            if (vm == null)
            {
                id = Linking.ContentId.EmptyId;
                return false;
            }

            id = vm.Identifier;
            return true;
        }

        private void ReportUnexpectedUnplacedItemInternalError(Element element)
        {
            Core.Log.ReportErrorInternal(0, FormattableString.Invariant($"Unexpected unplaced items element detected in FrontPanelUnplacedItems: VI = {AssociatedEnvoy.MakeDebugAbsoluteQualifiedName()}, Unexpected element = {element.GetType().FullName}"));
        }
    }

    /// <summary>
    /// A <see cref="PaletteElementCategory"/> for unplaced items VI storage.
    /// </summary>
    public abstract class UnplacedItemsPaletteCategory : PaletteElementCategory, IModelObserver
    {
        private readonly ICompositionHost _host;
        /// <summary>
        /// Held weakly so the palette does not keep the envoy and its VI alive; AssociatedEnvoy
        /// returns null once it is collected.
        /// </summary>
        private readonly WeakReference<NationalInstruments.SourceModel.Envoys.Envoy> _associatedEnvoyForPaletteWeakReference;
        /// <summary>
        /// Maps each content id to its leaf so removal and renames can find the leaf; ids are
        /// accessor or visual model identifiers.
        /// </summary>
        private readonly Dictionary<Linking.ContentId, UnplacedItemsPaletteLeaf> _mapContentIdToPalleteElement = new Dictionary<Linking.ContentId, UnplacedItemsPaletteLeaf>();
        
        private static readonly string _categoryImagePath = ResourceHelpers.MakeResourceString(typeof(UnplacedItemsPaletteCategory), @"Design/Resources/UnplacedItems_40x40.xml");
        private static readonly string _leafImagePath = ResourceHelpers.MakeResourceString(typeof(UnplacedItemsPaletteCategory), @"Designer/Resources/Placeholder_32x32.xml");

        /// <summary>
        /// Initializes a new instance of the <see cref="UnplacedItemsPaletteCategory"/> class.
        /// </summary>
        /// <param name="host">The composition host</param>
        /// <param name="envoyForPalette">The associated Envoy.</param>
        /// <param name="uniqueId">The unique id for this palette, should not be localized.</param>
        protected UnplacedItemsPaletteCategory(ICompositionHost host, NationalInstruments.SourceModel.Envoys.Envoy envoyForPalette, string uniqueId)
            : base(NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.UnplacedItemsPalette_PaletteName, _categoryImagePath, uniqueId, 0.1d)
        {
            _host = host;
            _associatedEnvoyForPaletteWeakReference = new WeakReference<NationalInstruments.SourceModel.Envoys.Envoy>(envoyForPalette);
            this.SortingDisplayMethod = SortingMethod.Alphabetical;
        }

        /// <summary>
        /// Gets the associated <see cref="Envoy"/>.
        /// </summary>
        protected NationalInstruments.SourceModel.Envoys.Envoy AssociatedEnvoy
        {
            get
            {
                NationalInstruments.SourceModel.Envoys.Envoy envoyForPalette;
                _associatedEnvoyForPaletteWeakReference.TryGetTarget(out envoyForPalette);
                return envoyForPalette;
            }
        }
        
        /// <summary>
        /// Gets the <see cref="VirtualInstrument"/> associated with the <see cref="Envoy"/>.
        /// Normally the ReferenceDefinition of the Envoy.
        /// </summary>
        protected VirtualInstrument AssociatedVirtualInstrument
        {
            get
            {
                return (VirtualInstrument)AssociatedEnvoy?.ReferenceDefinition;
            }
        }

        /// <summary>
        /// Initializes this instance after object construction.
        /// </summary>
        public virtual void Initialize()
        {
            VerifyUIThread();
            // ShowWhenEmpty keeps the category visible even when the VI has no unplaced items.
            ShowWhenEmpty = true;
            AddToFavorites = false;
            // Observers are registered last so notifications cannot arrive before the palette is
            // configured.
            RegisterObservers();
        }
        
        private void VerifyUIThread(
        )
        {
        }

        /// <summary>
        /// Gets the model element holding unplaced items.
        /// </summary>
        /// <param name="vi">The VI.</param>
        /// <returns>The model element holding unplaced items.</returns>
        protected abstract Element GetUnplacedItemsModelElement(VirtualInstrument vi);

        /// <summary>
        /// Sets the fields and adds the control palette element to the child dictionary.  
        /// Can be called to completely recreate the palette element.
        /// </summary>
        /// <param name="identifier">The palette element identifier.</param>
        /// <param name="name">The palette element name.</param>
        protected void AddPaletteElement(Linking.ContentId identifier, string name)
        {
            VerifyUIThread();
            var unplacedItemsPaletteLeaf = new UnplacedItemsPaletteLeaf(name, _leafImagePath);
            // The indexer overwrites an existing entry for the same id, so re-adding recreates the
            // leaf instead of throwing.
            _mapContentIdToPalleteElement[identifier] = unplacedItemsPaletteLeaf;

            AddElement(unplacedItemsPaletteLeaf);
        }

        /// <summary>
        /// Removes the palette element corresponding to the identifier, cleans all the fields, removes the element
        /// from the child dictionary without raising the element removed event.  Can be called to remove the palette
        /// element without raising the clearing event or canceling operations.
        /// </summary>
        /// <param name="identifier">The palette element identifier.</param>
        protected void RemovePaletteElement(Linking.ContentId identifier)
        {
            VerifyUIThread();
            // Throws KeyNotFoundException if the id was never added; removal expects a matching
            // earlier add.
            var unplacedItemsPaletteLeaf = _mapContentIdToPalleteElement[identifier];
            _mapContentIdToPalleteElement.Remove(identifier);

            // Passing false removes the leaf without raising the element removed event.
            this.RemoveElement(unplacedItemsPaletteLeaf, false);
        }

        private void RegisterObservers(
        )
        {
            VirtualInstrument virtualInstrument = AssociatedVirtualInstrument;
            if (virtualInstrument == null)
            {
                return;
            }

            // Passing null as the element subscribes this observer to notifications for the whole
            // VI, not one element.
            virtualInstrument.GetModelNotificationManager()?.AddObserver(null, this);
        }

        private void UnregisterObservers(
        )
        {
            VirtualInstrument virtualInstrument = AssociatedVirtualInstrument;
            if (virtualInstrument == null)
            {
                return;
            }

            virtualInstrument.GetModelNotificationManager()?.RemoveObserver(null, this);
        }

        /// <summary>
        /// A model property for the diagram item has changed.
        /// </summary>
        /// <param name="modelElement">The model element whose property has changed.</param>
        /// <param name="propertyName">The name of the changed property.</param>
        /// <param name="transactionItem">The associated transaction item.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            UnplacedItemsPaletteLeaf paletteElement;
            DataItem dataItem;
            // Only data items that already have a palette leaf are handled; every other element is
            // ignored.
            if (!TryGetPaletteInfoForModelPropertyChanged(modelElement, out dataItem, out paletteElement))
            {
                return;
            }
            
            {
                switch (propertyName)
                {
                    case "Name":
                        // Only a rename changes the palette; the other listed properties are
                        // deliberately ignored.
                        UpdatePaletteElementDisplayName(paletteElement, dataItem);
                        break;
                    case "CallDirection":
                        break;
                    case "DataType":
                        break;
                    case "DPBindingsPropertyName":
                        break;
                    case "ControlIndicatorChangeName":
                        break;
                }
            }
        }

        /// <summary>
        /// A component has been added to owner's component list.
        /// </summary>
        /// <param name="owner">Owner element.</param>
        /// <param name="newComponent">Newly added element under the owner.</param>
        /// <param name="insertedAtIndex">The inserted index.</param>
        /// <param name="transactionItem">The associated transaction item.</param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Only changes to this category's own container matter, since the observer sees every
            // component change in the VI.
            if (!IsOwnerUnplacedItemsModelElement(owner))
            {
                return;
            }

            HandleUnplacedItemAdded(owner, transactionItem);
        }

        /// <summary>
        /// A component has been removed from owner's component list.
        /// </summary>
        /// <param name="owner">Owner element.</param>
        /// <param name="oldComponent">Element that is not longer under the owner.</param>
        /// <param name="transactionItem">The associated transaction item.</param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (!IsOwnerUnplacedItemsModelElement(owner))
            {
                return;
            }

            HandleUnplacedItemRemoved(owner, transactionItem);
        }

        /// <summary>
        /// This model is detached, observers should remove observer for it.
        /// </summary>
        /// <param name="modelElement">Model element that has been detached.</param>
        /// <returns>True if ModelPropertyChanged should return immediately, otherwise false to not detach yet.</returns>
        public bool ModelDetached(Element modelElement)
        {
            // Always returns true, so detachment is never deferred.
            return true;
        }

        /// <summary>
        /// Handles when the unplaced item is added.
        /// </summary>
        /// <param name="owner">The model elementparent component.</param>
        /// <param name="transactionItem">The associated transaction item.</param>
        protected abstract void HandleUnplacedItemAdded(Element owner, TransactionItem transactionItem);

        /// <summary>
        /// Handles when the unplaced item is removed.
        /// </summary>
        /// <param name="owner">The model elementparent component.</param>
        /// <param name="transactionItem">The associated transaction item.</param>
        protected abstract void HandleUnplacedItemRemoved(Element owner, TransactionItem transactionItem);

        /// <summary>
        /// try to get the palette id for the data item.
        /// </summary>
        /// <param name="dataItem">The data item.</param>
        /// <param name="id">The out param id.</param>
        /// <returns>True if the id is found, otherwise returns false.</returns>
        protected abstract bool TryGetPaletteElementId(DataItem dataItem, out Linking.ContentId id);

        private bool IsOwnerUnplacedItemsModelElement(Element owner)
        {
            NationalInstruments.Verifier.VerifyValueIsNotNull(owner, nameof(owner));
            VirtualInstrument vi = AssociatedVirtualInstrument;
            if (vi == null)
            {
                return false;
            }

            var elementContainerModel = GetUnplacedItemsModelElement(vi);
            // Reference equality, since only the exact container instance of this VI counts.
            if (!ReferenceEquals(owner, elementContainerModel))
            {
                return false;
            }
            
            return true;
        }

        private bool TryGetPaletteInfoForModelPropertyChanged(Element modelElement, out DataItem dataItem, out UnplacedItemsPaletteLeaf paletteElement)
        {
            paletteElement = null;

            dataItem = modelElement as DataItem;
            if (dataItem == null)
            {
                return false;
            }
            Linking.ContentId id;
            if (!TryGetPaletteElementId(dataItem, out id))
            {
                return false;
            }

            // Returns false when the id was never added to this palette.
            return _mapContentIdToPalleteElement.TryGetValue(id, out paletteElement);
        }

        private static void UpdatePaletteElementDisplayName(UnplacedItemsPaletteLeaf paletteElement, DataItem dataItem)
        {
            // Updating Display renames the leaf in place, keeping its position in the map.
            paletteElement.Display = dataItem.Name;
        }
    }
}
