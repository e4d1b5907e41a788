using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Core;
using System.ComponentModel;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents the UnplacedItems root palette. 
    /// </summary>
    public class DockedUnplacedItemsPaletteViewModel : PaletteItemViewModelBase, IPaletteViewModel, IModelObserver
    {
        private readonly VIDocument _viDocument;
        private readonly ObservableCollection<IPaletteItemViewModel> _diagramUnplacedItemsProxy;
        private readonly ObservableCollection<IPaletteItemViewModel> _panelUnplacedItemsProxy;
        private bool _unplacedItemsPossiblyChanged;
        private bool _paletteIsVisible;

        /// <summary>
        /// EditControlViewModel property.
        /// </summary>
        public DocumentEditControlViewModel EditControlViewModel { get; }

        /// <summary>
        /// The root element chooses the list. A front panel uses the panel proxy, and anything else
        /// uses the diagram proxy.
        /// </summary>
        protected ObservableCollection<IPaletteItemViewModel> Items =>
            EditControlViewModel.Info.RootElement is FrontPanel ? FrontPanelUnplacedItems : DiagramUnplacedItems;

        private readonly DockedUnplacedItemsPaletteControl _unplacedItemsControl;

        /// <inheritdoc />
        IDockedPaletteControl IDockedPaletteViewModel.DockedPaletteControl => _unplacedItemsControl;
        private readonly List<ILockVIDocument> _lockVIDocuments = new List<ILockVIDocument>();
        private readonly List<ILockDocument> _lockDocuments = new List<ILockDocument>();
        private ImageSource _imageHasItems;
        private ImageSource _imageNoItems;

        /// <summary>
        /// This property is a local synchronization override.
        /// </summary>
        public const string ForceShowUnplacedItemPalettePropertyName = "ForceShowDockedUnplacedItemPalette";
        /// <summary>
        /// This property depends on an interface model.
        /// </summary>
        public const string IsDocumentLockedPropertyName = "IsLocked";
        /// <summary>
        /// This property is a local synchronization bridge.
        /// </summary>
        public const string IsDockedPaletteHiddenPropertyName = "IsPaletteHidden";
        /// <summary>
        /// This property is a local synchronization override.
        /// </summary>
        public const string ItemsChangedPropertyName = "ItemsChanged";

        /// <summary>
        /// Initialize a new instance of DockedUnplacedItemsPaletteViewModel.
        /// </summary>
        public DockedUnplacedItemsPaletteViewModel(DocumentEditControlViewModel editControl, DockedUnplacedItemsPaletteControl unplacedItemsControl, ICompositionHost host)
        {
            Host = host;
            EditControlViewModel = editControl;
            _viDocument = EditControlViewModel.Document as VIDocument;
            _unplacedItemsPossiblyChanged = false;
            _unplacedItemsControl = unplacedItemsControl;
            // Model notifications only set _unplacedItemsPossiblyChanged. The actual rebuild waits
            // for the transaction events registered next. Cleanup removes all three registrations.
            _viDocument.VirtualInstrument.GetModelNotificationManager().AddObserver(null, this);
            WeakEventManagerBase<ITransactionManager, AtomicActionCompleteEventManager>.AddListener(_viDocument.VirtualInstrument.TransactionManager, this);
            WeakEventManagerBase<ITransactionManager, TransactionEndedEventManager>.AddListener(_viDocument.VirtualInstrument.TransactionManager, this);
            // The proxies are seeded once here, and from then on they are only edited in place by
            // HandleNewUnplacedItemList. Replacing them would break the ObservableCollection
            // instances already bound as palette sources.
            _diagramUnplacedItemsProxy = new ObservableCollection<IPaletteItemViewModel>(BDUnplacedItemViewModels);
            _panelUnplacedItemsProxy = new ObservableCollection<IPaletteItemViewModel>(FPUnplacedItemViewModels);
            // Lock services are gathered only when a host exists and the active document's envoy
            // is attached. Otherwise both lock lists stay empty, so IsDocumentLocked and
            // ForceShowDockedUnplacedItemPalette are false.
            if (Host != null)
            {
                var activeEditor = editControl.EditControl.EditSite.ActiveDocumentEditor;
                var editorInfo = activeEditor?.EditorInfo;
                if (editorInfo != null && !editorInfo.Document.Envoy.IsDetachedOrDetaching())
                {
                    foreach (var lockCanvas in editorInfo.Document.Envoy.QueryService<ILockDocument>())
                    {
                        // A lock service that also implements ILockVIDocument is watched for the
                        // force-show flag as well as for IsLocked.
                        if (lockCanvas is ILockVIDocument lockVIDocumentInvoker)
                        {
                            PropertyChangedEventManager.AddListener((INotifyPropertyChanged)lockVIDocumentInvoker, this, ForceShowUnplacedItemPalettePropertyName);
                            _lockVIDocuments.Add(lockVIDocumentInvoker);
                        }

                        // Every lock service is cast to INotifyPropertyChanged, so each one must
                        // implement it.
                        PropertyChangedEventManager.AddListener((INotifyPropertyChanged)lockCanvas, this, IsDocumentLockedPropertyName);
                        _lockDocuments.Add(lockCanvas);
                    }
                }
            }
        }

        /// <summary>
        /// Returns an image to be used in the Palette View. 
        /// </summary>
        public override ImageSource Image
        {
            get
            {
                // Both images are built together on first use, so _imageNoItems is never null once
                // _imageHasItems is set.
                if (_imageHasItems == null)
                {
                    var imageData = new NineGridData()
                    {
                        VectorSource = NineGridParsing.LoadVectorImage(typeof(DockedUnplacedItemsPaletteControl), "Design/Resources/UnplacedItems_40x40.xml")
                    };
                    var imageEffectSize = new SMSize(imageData.ImageSize.Width, imageData.ImageSize.Height);
                    _imageHasItems = RenderData.NineGridToImage(imageData, imageEffectSize);
                    imageData = new NineGridData()
                    {
                        VectorSource = NineGridParsing.LoadVectorImage(typeof(DockedUnplacedItemsPaletteControl), "Design/Resources/UnplacedItemsEmpty_40x40.xml")
                    };
                    imageEffectSize = new SMSize(imageData.ImageSize.Width, imageData.ImageSize.Height);
                    _imageNoItems = RenderData.NineGridToImage(imageData, imageEffectSize);
                }

                if (!HasItems)
                {
                    return _imageNoItems;
                }

                return _imageHasItems;
            }
        }

        /// <summary>
        /// Returns whether or not Unplaced Items is empty.
        /// </summary>
        /// <returns>Is Unplaced Items empty</returns>
        public bool HasItems
        {
            get
            {
                var collection = Items;
                return collection != null && collection.Any();
            }
        }

        /// <inheritdoc />
        public override int NumberOfItemsToDisplay
        {
            get
            {
                var collection = Items;
                return collection?.Count ?? 0;
            }
        }

        /// <inheritdoc />
        public override bool ShowOverlay => true;

        /// <summary>
        /// Returns a viewmodel for a given model element.
        /// </summary>
        /// <param name="model">Input model.</param>
        /// <returns>Viewmodel for model.</returns>
        protected IPaletteItemViewModel GetViewModelFromModel(Element model)
        {
            // Only unplaced elements are searched, and only in the proxy that matches the current
            // editor. Any other editor type yields null.
            if (model.IsUnplaced())
            {
                if (EditControlViewModel.EditControl is VIDiagramControl)
                {
                    return DiagramUnplacedItems.OfType<UnplacedItemViewModel>().FirstOrDefault(viewModel => viewModel.Element == model);
                }
                else if (EditControlViewModel.EditControl is VIPanelControl)
                {
                    return FrontPanelUnplacedItems.OfType<UnplacedItemViewModel>().FirstOrDefault(viewModel => viewModel.Element == model);
                }
            }
            return null;
        }

        /// <summary>
        /// Find a viewmodel for a given model element.
        /// </summary>
        public IPaletteItemViewModel FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            IPaletteItemViewModel viewModel = GetViewModelFromModel(modelElement);
            if (viewModel != null)
            {
                if (options.Show)
                {
                    IsSubPaletteVisible = true;
                    if (options.Highlight)
                    {
                        var editSite = DocumentEditSite.GetEditSite(EditControlViewModel.EditControl);
                        if (editSite != null && editSite.Host != null)
                        {
                            // When an edit site with a host exists, highlighting and findComplete
                            // are deferred to a background dispatcher pass, so the palette shown
                            // above can finish opening first. The early return prevents
                            // findComplete from running twice.
                            editSite.Host.Dispatcher.BeginInvoke(PlatformDispatcherPriority.Background, () => editSite.Host.Dispatcher.CheckAccess(), () =>
                            {
                                HighlightElement(viewModel);
                                findComplete?.InvokeIfNotNull(viewModel as IViewModel);
                            }, nameof(FindViewModelForModelElement));
                            return viewModel;
                        }
                        else
                        {
                            HighlightElement(viewModel);
                        }
                    }
                }
                // findComplete runs immediately when the item is found but not shown, or when it
                // is highlighted synchronously.
                findComplete?.InvokeIfNotNull(viewModel as IViewModel);
            }
            return viewModel;
        }

        /// <inheritdoc />
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Transactions and atomic actions both end in HandlePossibleItemChanges. The rebuild
            // is therefore batched once per edit rather than once per model notification.
            if (managerType == typeof(TransactionEndedEventManager))
            {
                TransactionEventArgs eventArgs = (TransactionEventArgs)e;
                if (eventArgs.Reason == TransactionChangeReason.Completed)
                {
                    HandlePossibleItemChanges();
                }
                else if (eventArgs.Reason == TransactionChangeReason.Undo)
                {
                    HandlePossibleItemChanges();
                    _unplacedItemsControl.ShowTip();
                    if (EditControlViewModel.Info.RootElement is FrontPanel)
                    {
                        if (eventArgs.Transactions.ComponentInsertChanges<UIModel, FrontPanelUnplacedItems>().Any() ||
                            eventArgs.Transactions.InsertOwnerChanges<UIModel, FrontPanelUnplacedItems>().Any())
                        {
                            _unplacedItemsControl.HighlightUnplacedItemsPalette();
                        }
                    }
                    else
                    {
                        // On the diagram, the palette is highlighted only when accessors entered
                        // the unplaced items and none were also inserted into the block diagram by
                        // the same undo.
                        if ((eventArgs.Transactions.ComponentInsertChanges<DataAccessor, DiagramUnplacedItems>().Any() ||
                            eventArgs.Transactions.InsertOwnerChanges<DataAccessor, DiagramUnplacedItems>().Any())
                            && !eventArgs.Transactions.InsertOwnerChanges<DataAccessor, BlockDiagram>().Any())
                        {
                            _unplacedItemsControl.HighlightUnplacedItemsPalette();
                        }
                    }
                }
            }
            else if (managerType == typeof(AtomicActionCompleteEventManager))
            {
                HandlePossibleItemChanges();
            }
            else if (managerType == typeof(PropertyChangedEventManager) &&
                (((PropertyChangedEventArgs)e).PropertyName.Equals(IsDocumentLockedPropertyName) ||
                ((PropertyChangedEventArgs)e).PropertyName.Equals(ForceShowUnplacedItemPalettePropertyName)))
            {
                NotifyPropertyChanged(IsDockedPaletteHiddenPropertyName);
            }
            // The base class always sees the event as well, including the ones handled above.
            return base.ReceiveWeakEvent(managerType, sender, e);
        }

        /// <inheritdoc />
        public override string ElementId => "NI.LabVIEW.VI:PaletteCategory.UnplacedItems";

        private void HandlePossibleItemChanges()
        {
            // The flag is set only by the model-notification callbacks, so a transaction or atomic
            // action that touched none of the watched types does no rebuilding. Both lists are
            // rebuilt whichever editor is active, because a single document owns both proxies.
            if (_unplacedItemsPossiblyChanged)
            {
                HandleNewUnplacedItemList(BDUnplacedItems, _diagramUnplacedItemsProxy, GetViewModelForElement);
                HandleNewUnplacedItemList(FPUnplacedItems, _panelUnplacedItemsProxy, GetViewModelForElement);
                // The flag is cleared only after both lists are in sync. Change notifications go
                // out afterward, so bindings read the updated collections.
                _unplacedItemsPossiblyChanged = false;
                NotifyPropertyChanged(nameof(HasItems));
                NotifyPropertyChanged(nameof(Image));
                NotifyPropertyChanged(ItemsChangedPropertyName);
                NotifyPropertyChanged(nameof(NumberOfItemsToDisplay));
            }
        }

        /// <summary>
        /// Only accessors and nodes count as unplaced diagram items. A missing DiagramUnplacedItems
        /// container gives an empty list instead of null.
        /// </summary>
        private IList<IViewElement> BDUnplacedItems =>
            _viDocument.VirtualInstrument.DiagramUnplacedItems
                ?.Children
                .Where(model => model is DataAccessor || model is Node).Cast<IViewElement>().ToList()
            ?? new List<IViewElement>();

        internal IEnumerable<UnplacedItemViewModel> BDUnplacedItemViewModels =>
            BDUnplacedItems.Select(model => new UnplacedBlockDiagramItemViewModel(this, model));

        /// <summary>
        /// Non-UI children always pass. UI models pass only when CanControlAppearInUnplacedItems
        /// allows it.
        /// </summary>
        private IList<IViewElement> FPUnplacedItems =>
            _viDocument.VirtualInstrument.PanelUnplacedItems
             ?.Children
             .Where(model => !(model is UIModel) || ((UIModel)model).CanControlAppearInUnplacedItems())
             .ToList()
            ?? new List<IViewElement>();

        internal IEnumerable<UnplacedItemViewModel> FPUnplacedItemViewModels =>
            FPUnplacedItems.Select(model => new UnplacedFrontPanelItemViewModel(_viDocument.VirtualInstrument, this, model as VisualModel));

        /// <summary>
        /// Returns null for elements that are neither visual models nor accessors or nodes. These
        /// filters must stay consistent with BDUnplacedItems and FPUnplacedItems.
        /// </summary>
        private IPaletteItemViewModel GetViewModelForElement(IViewElement element)
        {
            if (element is VisualModel)
            {
                return new UnplacedFrontPanelItemViewModel(_viDocument.VirtualInstrument, this, element as VisualModel);
            }
            if (element is DataAccessor || element is Node)
            {
                return new UnplacedBlockDiagramItemViewModel(this, element);
            }
            return null;
        }

        /// <summary>
        /// Brings proxyCollection into the same order as unplacedItems while keeping existing view
        /// models wherever possible, so selection and bindings on untouched entries survive a
        /// refresh. Every entry in proxyCollection must be an UnplacedItemViewModel, because each
        /// one is cast to read its Element. Example: with a proxy of [A, B, C] and models [A, C,
        /// D], A matches. At index 1, B is dropped because C is further on in the proxy. D is new,
        /// so it is inserted at index 2. The trailing loop then has nothing left to trim, and the
        /// result is [A, C, D].
        /// </summary>
        internal static void HandleNewUnplacedItemList(IList<IViewElement> unplacedItems, IList<IPaletteItemViewModel> proxyCollection, Func<IViewElement, IPaletteItemViewModel> getViewModel)
        {
            var index = 0;
            var modelIndex = 0;

            var count = unplacedItems.Count();
            for (var d = 0; d < count; d++)
            {
                var currentElement = unplacedItems[d];
                modelIndex++;

                // The proxy is exhausted, so every remaining model gets a new view model appended
                // at the end.
                if (proxyCollection.Count() == index)
                {
                    var newViewModel = getViewModel(currentElement);
                    proxyCollection.Insert(index, newViewModel);
                }
                else if (((UnplacedItemViewModel)proxyCollection[index]).Element != currentElement)
                {
                    // The element already has a view model later in the list, so the entries in
                    // between belong to models that are no longer unplaced. They are removed one
                    // at a time until that view model slides into this index.
                    if (proxyCollection.Any(viewModel => ((UnplacedItemViewModel)viewModel).Element == currentElement))
                    {
                        do
                        {
                            proxyCollection.RemoveAt(index);
                        }
                        while (((UnplacedItemViewModel)proxyCollection[index]).Element != currentElement);
                    }
                    else
                    {
                        // The element is not in the proxy anywhere, so its view model is inserted
                        // here. Existing entries keep their order and shift right by one.
                        var newViewModel = getViewModel(currentElement);
                        proxyCollection.Insert(index, newViewModel);
                    }
                }
                index++;
            }

            // After the loop, modelIndex equals the model count. Anything beyond it belongs to
            // models that are gone. When unplacedItems is empty, this clears the whole proxy.
            while (proxyCollection.Count > modelIndex)
            {
                proxyCollection.RemoveAt(modelIndex);
            }
        }

        /// <summary>
        /// DiagramUnplacedItems backs the DiagramUnplacedItems palette in the UnplacedItems palette. It represents the observable proxy collection used as the ObjectSource of the initial palette.
        /// </summary>
        public ObservableCollection<IPaletteItemViewModel> DiagramUnplacedItems => _diagramUnplacedItemsProxy;

        /// <summary>
        /// FrontPanelUnplacedItems backs the FrontPanelUnplacedItems palette in the UnplacedItems palette. It represents the observable proxy collection used as the ObjectSource of the initial palette.
        /// </summary>
        public ObservableCollection<IPaletteItemViewModel> FrontPanelUnplacedItems => _panelUnplacedItemsProxy;

        /// <summary>
        /// TipTitle accessor.
        /// </summary>
        public override string InfoTipTitle => LocalizedStrings.UnplacedItemsPalette_PaletteName;

        /// <summary>
        /// Fires after an element, (e.g. a block node or icon on the VI) in a Palette View has been highlighted.
        /// </summary>
        public event EventHandler HighlightElementEvent;

        /// <summary>
        /// Fires the HighlightElementEvent.
        /// </summary>
        /// <param name="elementToHighlight">Element to be highlighted.</param>
        protected virtual void OnHighlightElementEvent(IPaletteItemViewModel elementToHighlight)
        {
            HighlightElementEvent?.Invoke(elementToHighlight, EventArgs.Empty);
        }

        /// <summary>
        /// Highlight the element represented by the PaletteItem passed in.
        /// </summary>
        /// <param name="elementViewModel">The IPaletteItemViewModel of the element to highlight.</param>
        public bool HighlightElement(IPaletteItemViewModel elementViewModel)
        {
            // Highlighting is refused while the document is locked, and the false return reports
            // that to the caller.
            if (elementViewModel != null && !IsDocumentLocked)
            {
                OnHighlightElementEvent(elementViewModel);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Highlight an element in the palette, given the PaletteElement.
        /// </summary>
        /// <param name="paletteElement">PaletteElement to be highlighted.</param>
        public void HighlightElement(PaletteElement paletteElement)
        {
            // This would be used if this palette allowed DND from a tips box back to the palette. Since we do not actually allow that, this method is not needed.
        }

        /// <summary>
        /// Determines if Palette view should be hidden as part of Block Diagram Cleanup.
        /// </summary>
        /// <returns> Do not show palette. </returns>
        public bool IsPaletteHidden => IsDocumentLocked && !ForceShowDockedUnplacedItemPalette;

        /// <summary>
        /// Determines if Palette View should be disabled as part of Block Diagram Cleanup.
        /// </summary>
        /// <returns> Disable palette. </returns>
        public bool IsPaletteDisabled => false;

        /// <summary>
        /// Provides a handle to host. This helps us get access to interface controlled models, like Pane or ILockDocument.
        /// </summary>
        /// <returns> Current Host of current document edit control. </returns>
        public ICompositionHost Host { get; set; }

        /// <inheritdoc />
        public IViewModel DefaultOwningMocViewModel => EditControlViewModel.Designer;

        /// <summary>
        /// ForceShowUnplacedItemsPalette
        /// This is true if any of the ILockVIDocument in the list are true.
        /// All must be bound to the same interface as they are direct access to the same immutable set of panes/models.
        /// This is used in Panel Model Cleanup to force unplaced items palette to show when in BD or FP Cleanup.
        /// </summary>
        public bool ForceShowDockedUnplacedItemPalette
        {
            get
            {
                // With no ILockVIDocument registered, this is false. The fallback to true is
                // reached only if the list were null, and the field is initialized and readonly.
                return _lockVIDocuments?.Any(x => x.ForceShowDockedUnplacedItemPalette) ?? true;
            }
        }

        /// <summary>
        /// IsDocumentLocked 
        /// This is true if any of the ILockDocuments in the list are true.
        /// All must be bound to the same interface as they are direct access to the same immutable set of panes/models.
        /// This is used to Lock Designers out during Cleanup and Run states.
        /// </summary>
        public bool IsDocumentLocked
        {
            get
            {
                // An empty list means unlocked. The document counts as locked when any single
                // service reports locked.
                return _lockDocuments?.Any(x => x.IsLocked) ?? true;
            }
        }

        /// <summary>
        /// IsMouseOverSubPalette determines if the mouse is hovering over the Inputs or Outputs palette, which are subpalettes off of the the DockedUnplacedItemsPalette.
        /// This method is used by the pinning and expanding logic.
        /// </summary>
        public bool IsMouseOverSubPalette => _unplacedItemsControl.UnplacedItemsPalette.IsMouseOver;

        /// <summary>
        /// Is Subpalette(s) visible.
        /// </summary>
        public bool IsSubPaletteVisible
        {
            get { return _paletteIsVisible; }
            set
            {
                // The control's show and hide calls are not awaited, so the state and
                // notifications change before any animation completes. Hiding also clears the
                // selection in the current list.
                if (_paletteIsVisible != value)
                {
                    _paletteIsVisible = value;
                    if (_paletteIsVisible)
                    {
                        AsyncHelpers.IgnoreAwait(_unplacedItemsControl.ShowPaletteAsync(true));
                    }
                    else
                    {
                        AsyncHelpers.IgnoreAwait(_unplacedItemsControl.HidePaletteAsync());
                        Items.ForEach(x => x.IsSelected = false);
                    }
                    IsSelected = value;
                    NotifyPropertyChanged(nameof(IsSubPaletteVisible));
                }
            }
        }

        /// <inheritdoc />
        public PaletteListView ListView => null;

        /// <summary>
        /// NavigatePaletteCommand is not supported in this palette because the document view does not allow it to navigate the list and it has no scroller.
        /// </summary>
        public RelayCommand NavigatePaletteCommand { get; set; }

        /// <summary>
        /// The currently selected palette output. This has no backing data and just returns itself. All of the backing data is in DiagramUnplacedItems and FrontPanelUnplacedItems.
        /// </summary>
        public IPaletteItemViewModel SelectedPalette => this;

        /// <summary>
        /// Deregisters from all events in the Logical Host.
        /// This is needed to properly cleanup the ViewModel.
        /// </summary>
        public void Cleanup()
        {
            // The lock-service property listeners are not removed here.
            _viDocument.VirtualInstrument.GetModelNotificationManager().RemoveObserver(null, this);
            WeakEventManagerBase<ITransactionManager, AtomicActionCompleteEventManager>.RemoveListener(_viDocument.VirtualInstrument.TransactionManager, this);
            WeakEventManagerBase<ITransactionManager, TransactionEndedEventManager>.RemoveListener(_viDocument.VirtualInstrument.TransactionManager, this);
        }

        /// <summary>
        /// Determines whether a given palette item should be visible in the palette UI.
        /// </summary>
        /// <param name="paletteItem">IPaletteItemViewModel containing item in question.</param>
        public bool IsPaletteItemVisible(IPaletteItemViewModel paletteItem) => true;

        /// <summary>
        /// Finds the nearest parent viewmodel on the palette for a given element. The owning viewmodel is checked first and can return the item's viewmodel if the element is a child directly on the palette.
        /// </summary>
        /// <param name="element">Element to be searched against.</param>
        public IPaletteItemViewModel FindNearestParentViewModel(PaletteElement element) => null;

        /// <summary>
        /// Will find the associated viewmodel for a given model.
        /// </summary>
        /// <param name="model">A model to use when search the palette.</param>
        /// <param name="mocHostingViewModel">The moc that the palette coordinates should be found for.</param>
        /// <returns> ViewModel for given model.</returns>
        public IPaletteItemViewModel GetViewModelFromModel(object model, IViewModel mocHostingViewModel) => null;

        /// <summary>
        /// Will return any visual elements that should be displayed within the footer of an item's UI.
        /// </summary>
        /// <param name="paletteViewModel">The IPaletteItemViewModel of the item that is displayed in the UI.</param>
        public IEnumerable<PlatformVisual> GetItemFooterContent(IPaletteItemViewModel paletteViewModel)
        {
            return Enumerable.Empty<PlatformVisual>();
        }

        /// <summary>
        /// Children accessor.
        /// </summary>
        public override ObservableCollection<IPaletteItemViewModel> Children => Items;

        /// <summary>
        /// Name accessor.
        /// </summary>
        public override string Name => LocalizedStrings.UnplacedItemsPalette_PaletteName;

        /// <summary>
        /// UniqueId accessor.
        /// </summary>
        public override string UniqueId => EditControlViewModel.PaletteIdentifier + Name;

        /// <summary>
        /// Model Property Changed
        /// </summary>
        /// <param name="modelElement">The element that changed.</param>
        /// <param name="propertyName">The property that changed. This is the Name of the C# property and not the serializationname. For C#, this will possess the content after any underscore.</param>
        /// <param name="transactionItem">The TransactionItem that caused this notification.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (modelElement is DataItem || modelElement is DataAccessor)
            {
                // These properties can change whether an item qualifies or how it appears, so they
                // mark the lists for a rebuild.
                if (propertyName == DataItemHelpers.DPBindingsPropertyName ||
                    propertyName == nameof(DataItem.CallDirection) ||
                    propertyName == nameof(DataItem.DataType) ||
                    propertyName == nameof(DataItem.Name) ||
                    propertyName == "ControlIndicatorChange")
                {
                    _unplacedItemsPossiblyChanged = true;
                }
                // A rename refreshes the display name on every view model in both lists right
                // away, without waiting for the rebuild.
                if (propertyName == nameof(DataItem.Name))
                {
                    foreach (var viewModel in DiagramUnplacedItems.OfType<UnplacedItemViewModel>())
                    {
                        viewModel.UpdateName();
                    }
                    foreach (var viewModel in FrontPanelUnplacedItems.OfType<UnplacedItemViewModel>())
                    {
                        viewModel.UpdateName();
                    }
                }
            }
        }

        /// <summary>
        /// Component Added
        /// </summary>
        /// <param name="owner">The model that the child was added to.</param>
        /// <param name="newComponent">The model that was added.</param>
        /// <param name="insertedAtIndex">The index that the model was added at in its container.</param>
        /// <param name="transactionItem">The TransactionItem that caused this notification.</param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Added or removed data items, accessors, UI models and nodes can change the unplaced
            // set. The rebuild is deferred to the next transaction end or atomic action.
            if ((newComponent is DataItem) ||
                (newComponent is DataAccessor) ||
                (newComponent is UIModel) ||
                (newComponent is Node))
            {
                _unplacedItemsPossiblyChanged = true;
            }
        }

        /// <summary>
        /// Component Removed
        /// </summary>
        /// <param name="owner">The model that the child was removed from.</param>
        /// <param name="oldComponent">The model that was removed.</param>
        /// <param name="transactionItem">The TransactionItem that caused this notification.</param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if ((oldComponent is DataItem) ||
                (oldComponent is DataAccessor) ||
                (oldComponent is UIModel) ||
                (oldComponent is Node))
            {
                _unplacedItemsPossiblyChanged = true;
            }
        }

        /// <inheritdoc />
        public virtual bool ModelDetached(Element modelElement) => true;
    }
}
