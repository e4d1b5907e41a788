using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Dfir;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;

namespace NationalInstruments.Restricted.VI.Design
{
    /// <summary>
    /// The palette category containing all of our unplaced items
    /// </summary>
    public abstract class UnplacedItemsPaletteCategory : PaletteElementCategory, IModelObserver
    {
        /// <summary>
        /// The host is stored here but never read in this class; derived classes receive it through
        /// the constructor.
        /// </summary>
        private readonly ICompositionHost _host;
        /// <summary>
        /// Held weakly so the palette does not keep the document's envoy alive; every reader must
        /// handle a collected target.
        /// </summary>
        private readonly WeakReference<Envoy> _associatedEnvoyForPaletteWeakReference;

        /// <summary>
        /// The keyword for an UnplacedItemsPaletteCategory
        /// </summary>
        public const string UnplacedItemsPaletteCategoryKeyword = "UnplacedItemsPaletteCategoryKeyword";

        /// <summary>
        /// The unique ID of the unplaced items palette category
        /// </summary>
        public const string UnplacedItemsUniqueId = "NI.UnplacedItems";

        /// <summary>
        /// One leaf per ContentId; AddPaletteElement replaces any leaf already under the same id,
        /// so duplicates never pile up in the category.
        /// </summary>
        private readonly Dictionary<ContentId, UnplacedItemsPaletteLeaf> _mapContentIdToPaletteElement = new Dictionary<ContentId, UnplacedItemsPaletteLeaf>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="host">The host for this category</param>
        /// <param name="envoyForPalette">The envoy for the document this category lives in, or tries to live in or might live in</param>
        protected UnplacedItemsPaletteCategory(ICompositionHost host, Envoy envoyForPalette)
            : base(LocalizedStrings.UnplacedItemsPalette_PaletteName, string.Empty, UnplacedItemsUniqueId, 0.05)
        {
            _host = host;
            _associatedEnvoyForPaletteWeakReference = new WeakReference<Envoy>(envoyForPalette);
            this.ElementId = "NI.LabVIEW.VI:PaletteCategory.UnplacedItems";
            this.ShortName = LocalizedStrings.UnplacedItemsPalette_PaletteShortName;
            // Items stay in manual order, so leaves appear in the order they were added.
            SortingDisplayMethod = SortingMethod.AscendingManual;
        }

        /// <inheritdoc/>
        public override string PaletteElementTypeIdentifier
        {
            get { return UnplacedItemsPaletteCategoryKeyword; }
        }

        /// <summary>
        /// The envoy for the document that this category lives in
        /// </summary>
        protected Envoy AssociatedEnvoy
        {
            get
            {
                // Returns null once the envoy has been collected; callers check for null before
                // use.
                Envoy envoy;
                _associatedEnvoyForPaletteWeakReference.TryGetTarget(out envoy);
                return envoy;
            }
        }

        /// <summary>
        /// The VirtualInstrument that owns the UnplacedItems
        /// </summary>
        protected VirtualInstrument AssociatedVirtualInstrument
        {
            // Null when the envoy is gone; throws InvalidCastException if the envoy's definition
            // is not a VirtualInstrument.
            get { return (VirtualInstrument)AssociatedEnvoy?.ReferenceDefinition; }
        }

        /// <summary>
        /// Initializes the palette, registers observers, and populates the palette if necessary.
        /// </summary>
        public void Initialize()
        {
            // Observers must be registered before the initial populate so that no component added
            // in between is missed.
            VerifyUIThread();
            ShowWhenEmpty = true;
            AddToFavorites = false;

            // Does nothing if the envoy is already gone; the document-manager subscription below,
            // however, dereferences the envoy directly and needs it alive.
            RegisterObservers();

            ((INotifyPropertyChanged)AssociatedEnvoy.Host.GetSharedExportedValue<IDocumentManager>()).PropertyChanged +=
                HandleDocumentManagerPropertyChanged;

            // Fills the category from items already unplaced, since observers only report later
            // changes.
            PopulatePalette();
        }

        /// <summary>
        /// Empty body: the thread check currently enforces nothing.
        /// </summary>
        private void VerifyUIThread()
        {
        }

        /// <summary>
        /// Populates the category w/ existing items in the unplaced items MOC.
        /// </summary>
        protected abstract void PopulatePalette();

        /// <summary>
        /// Returns the model element underlying this unplaced items category
        /// </summary>
        /// <param name="vi"></param>
        protected abstract NationalInstruments.SourceModel.Element GetUnplacedItemsModelElement(VirtualInstrument vi);

        /// <summary>
        /// Whether the content can be added to the unplaced items tray
        /// Override this to add checks.
        /// </summary>
        protected virtual bool SupportsUnplacedItem(NationalInstruments.SourceModel.Content content)
        {
            // Items that follow a leader are left out; only items with no leader, or not following
            // at all, get a leaf.
            var followerModel = content as IFollowerModel;
            return followerModel == null || followerModel.Leader == null;
        }

        /// <summary>
        /// Adds a palette element to this category
        /// </summary>
        /// <param name="identifier">The unique identifier for the palette element we want to add</param>
        /// <param name="name">The user visible name associated with the element we want to add</param>
        /// <param name="paletteLeaf">The element that we want to add.</param>
        protected void AddPaletteElement(ContentId identifier, string name, UnplacedItemsPaletteLeaf paletteLeaf)
        {
            VerifyUIThread();

            // Remove first so the old leaf leaves the category before its replacement is added,
            // keeping map and category in step.
            if (_mapContentIdToPaletteElement.ContainsKey(identifier))
            {
                RemovePaletteElement(identifier);
            }

            _mapContentIdToPaletteElement[identifier] = paletteLeaf;
            AddElement(paletteLeaf);
        }

        /// <summary>
        /// Removes a palette element from this category
        /// </summary>
        /// <param name="identifier">The unique identifier for the palette element we want to remove</param>
        protected void RemovePaletteElement(ContentId identifier)
        {
            VerifyUIThread();

            // Unknown ids are ignored, so removing twice is harmless.
            if (_mapContentIdToPaletteElement.ContainsKey(identifier))
            {
                var paletteElement = _mapContentIdToPaletteElement[identifier];
                _mapContentIdToPaletteElement.Remove(identifier);
                RemoveElement(paletteElement);
            }
        }

        /// <summary>
        /// Adds the Content to the palette
        /// </summary>
        protected abstract void AddUnplacedItemToPalette(NationalInstruments.SourceModel.Content content);

        private void RegisterObservers()
        {
            VirtualInstrument virtualInstrument = AssociatedVirtualInstrument;
            if (virtualInstrument == null) return;

            // Null owner observes the whole model; this must match the RemoveObserver call exactly
            // so the same registration is undone.
            virtualInstrument.GetModelNotificationManager()?.AddObserver(null, this);
        }

        private void UnregisterObservers()
        {
            VirtualInstrument virtualInstrument = AssociatedVirtualInstrument;
            if (virtualInstrument == null) return;

            virtualInstrument.GetModelNotificationManager()?.RemoveObserver(null, this);
        }

        private void HandleDocumentManagerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs eventArgs)
        {
            Envoy envoy = AssociatedEnvoy;

            var args = eventArgs as OpenCloseDocumentPropertyChangedEventArgs;
            // The document manager raises events for every document; only open and close of this
            // palette's own envoy matter.
            if (args == null || envoy == null || envoy != args.AssociatedEnvoy)
            {
                // We only need to listen to document fragment notifications for open/close events
                // of our container doc.
                return;
            }

            if (args.PropertyName == "DocumentClosed")
            {
                // Unregister from future notifications
                // Otherwise we will try to Populate or TearDown the Unplaced Items palette when the document is closed.
                UnregisterObservers();
                // Make sure any existing palette elements (i.e. in this category) are removed.
                ClearElements();
            }
            else if (args.PropertyName == "DocumentOpened")
            {
                // In this case, since the container was just loaded we need to algorithmically determine
                // if there are any unplaced items for us.
                RegisterObservers();
                // Clearing before repopulating prevents leaves from a previous open from
                // lingering, since ClearElements does not reset the id map while AddPaletteElement
                // overwrites per id.
                ClearElements();
                PopulatePalette();
            }
        }

        /// <summary>
        /// Updates the Palette Name and Icon.
        /// </summary>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            DataItem dataItem;
            UnplacedItemsPaletteLeaf paletteElement;
            // Changes to items without a leaf in this category, including placed items, end here.
            if (!TryGetPaletteInfoForModelPropertyChanged(modelElement, out dataItem, out paletteElement))
            {
                return;
            }

            switch (propertyName)
            {
                case nameof(DataItem.Name):
                    UpdatePaletteElementDisplayName(paletteElement, dataItem);
                    break;

                case nameof(DataItem.DataType):
                case nameof(DataItem.CallDirection):
                case "TypeAppearanceProperty":
                // Any change that alters how the item is drawn only needs the image refreshed, not
                // a rebuilt leaf.
                case "ControlIndicatorChange":
                    UpdatePaletteElementImage(paletteElement);
                    break;
            }
        }

        /// <summary>
        /// Returns true if this owner element is the one corresponding to the Unplaced Items - i.e. the model element
        /// containing a list of constants, labels, or annotations floating (but unplaced) in this UnplacedItems area.
        /// <param name="owner">ModelElement we want to verify as the Unplaced Items model element.</param>
        /// </summary>
        private bool IsOwnerUnplacedItemsModelElement(Element owner)
        {
            // Throws on a null owner rather than returning false.
            Verifier.VerifyValueIsNotNull(owner, nameof(owner));

            VirtualInstrument virtualInstrument = AssociatedVirtualInstrument;
            if (virtualInstrument == null) return false;

            Element unplacedItems = GetUnplacedItemsModelElement(virtualInstrument);
            // Reference equality: only the exact unplaced-items container counts, not a copy or an
            // equal element.
            if (! ReferenceEquals(owner, unplacedItems))
                return false;

            return true;
        }

        /// <summary>
        /// Indicates when the change/replacement being done is an intentional replacement for a particular Content - meaning
        /// it should remain in the palette
        /// </summary>
        /// <param name="transactionItem">The tx data for the change being made</param>
        private bool IsItemInReplacementTransactionWithSameId(NationalInstruments.SourceModel.TransactionItem transactionItem)
        {
            // A replacement that keeps the same Identifier must not drop the leaf, because the new
            // content would otherwise vanish from the tray.
            ITransactionInfo transaction = transactionItem.ParentTransaction;
            // If the overall transaction is not part of a replacement, we know we are not doing a replacement
            if (!transaction.Tags.Any(tag => tag is ReplaceTag))
                return false;

            NationalInstruments.SourceModel.Content transactedContent = transactionItem.TargetElement as NationalInstruments.SourceModel.Content;
            if (transactedContent == null)
                return false;

            // Now we may have a replacement - but now need to see if this is a different Content
            var otherContent = transaction.Transactions.OfType<OwnerComponentTransactionItem>().Where(x => x.TargetElement != transactionItem.TargetElement).Select(x => x.TargetElement).OfType<NationalInstruments.SourceModel.Content>();

            // The new replacement item must have the same ID because if the ID is different we are deleting the original item that
            // we will need to reflect in the unplaced items tray.
            bool sameId = otherContent.Any(x => x.Identifier == transactedContent.Identifier);
            // True only when another content in the same transaction carries this one's
            // Identifier; a replacement with a new id still removes the leaf.
            return sameId;
        }

        private bool TryGetPaletteInfoForModelPropertyChanged(Element modelElement, out DataItem dataItem, out UnplacedItemsPaletteLeaf paletteElement)
        {
            paletteElement = null;

            dataItem = TryGetDataItemForModelPropertyChanged(modelElement);
            if (dataItem == null)
            {
                return false;
            }

            ContentId id;
            if (!TryGetPaletteElementId(dataItem, out id))
            {
                return false;
            }

            // False when the id is known but no leaf was ever added for it.
            return _mapContentIdToPaletteElement.TryGetValue(id, out paletteElement);
        }

        private static DataItem TryGetDataItemForModelPropertyChanged(Element modelElement)
        {
            DataItem dataItem = modelElement as DataItem;
            if (dataItem != null)
            {
                return dataItem;
            }

            // Property changes may come from a child of a DataAccessor rather than the DataItem
            // itself, so the owner is checked too.
            DataAccessor dataAccessor = modelElement.Owner as DataAccessor;
            if (dataAccessor != null)
            {
                return dataAccessor.DataItem;
            }

            return null;
        }

        /// <summary>
        /// When unplaced item is created (i.e. it is added to the UnplacedItems of VirtualInstrument) we should create a palette element for it.
        /// </summary>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Are we tracking this type of object? Note that this is true for constants and displays now, but could be true for anything
            if (!IsOwnerUnplacedItemsModelElement(owner))
            {
                return;
            }

            // The content is taken from the transaction target, not from newComponent.
            NationalInstruments.SourceModel.Content content = transactionItem.TargetElement as NationalInstruments.SourceModel.Content;
            if (content != null && SupportsUnplacedItem(content))
            {
                AddUnplacedItemToPalette(content);
            }
        }

        /// <summary>
        /// When unplaced item is removed, the palette item needs to be removed as well.
        /// </summary>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Are we tracking this type of object? Note that this is true for constants and displays now, but could be true for anything
            if (!IsOwnerUnplacedItemsModelElement(owner))
            {
                return;
            }

            NationalInstruments.SourceModel.Content content = transactionItem.TargetElement as NationalInstruments.SourceModel.Content;
            // Support is checked again so removal mirrors exactly the rule used when adding.
            if (content != null && SupportsUnplacedItem(content) && !IsItemInReplacementTransactionWithSameId(transactionItem))
            {
                RemovePaletteElement(content.Identifier);
            }
        }

        private static void UpdatePaletteElementDisplayName(UnplacedItemsPaletteLeaf paletteElement, DataItem dataItem)
        {
            paletteElement.Display = dataItem.Name;
        }

        private static void UpdatePaletteElementImage(UnplacedItemsPaletteLeaf paletteElement)
        {
            paletteElement.RefreshImage();
        }

        /// <summary>
        /// Unused
        /// </summary>
        public bool ModelDetached(Element modelElement)
        {
            // Returning true reports the detach as handled; nothing is cleaned up here.
            return true;
        }

        /// <summary>
        /// Attempts to get the <see cref="ContentId"/> from a given <see cref="DataItem"/>
        /// Returns false if the <see cref="DataItem"/> does not have ContentId on its <see cref="SourceModel.Envoys.ModelService"/>'s.
        /// </summary>
        /// <param name="dataItem">The dataItem to try to retrieve a <see cref="ContentId"/> from</param>
        /// <param name="id">The <see cref="ContentId"/> in the <see cref="SourceModel.Envoys.ModelEnvoy"/> for the <see cref="DataItem"/></param>
        protected abstract bool TryGetPaletteElementId(DataItem dataItem, out ContentId id);
    }
}
