using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Presents source models as a toolbox of individual or categorized elements that can be selected and placed in order to compose a model.
    /// </summary>
    public abstract class DesignerPalette : UserControl
    {
        /// <summary>
        /// Many members below dereference this without a null check, so it must be set before they
        /// are called.
        /// </summary>
        private DesignerPaletteBase _paletteBase;
        private string _paletteName;
        private DesignerPaletteOptions _options;
        /// <summary>
        /// Kept as one instance so the same delegate that was added to the root visual can later be
        /// removed from it.
        /// </summary>
        private Delegate _anyButtonDownHandler;
        private ObservableCollection<PaletteElementLeaf> _selectedElements = new ObservableCollection<PaletteElementLeaf>();
        /// <summary>
        /// Static because the static selection setter registers and removes it without any palette
        /// instance.
        /// </summary>
        private static Delegate _staticAnyButtonDownHandler = new MouseButtonEventHandler(StaticHandleAnyMouseLeftButtonDown);
        /// <summary>
        /// Ensures the placement-release handler is added to the root visual only once, even if
        /// Loaded fires again.
        /// </summary>
        private bool _loaded;
        private Action _removePlacementToolReleaseHandler;

        /// <summary>
        /// Identifies the SelectedPaletteItems attached property.
        /// </summary>
        public static readonly DependencyProperty SelectedPaletteItemsProperty =
            DependencyProperty.RegisterAttached("SelectedPaletteItems", typeof(IList<string>), typeof(DependencyObject), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Initializes a new instance of the <see cref="DesignerPalette"/> class.
        /// </summary>
        protected DesignerPalette()
            : base()
        {

            this.Loaded += new RoutedEventHandler(HandleLoaded);
            this.Unloaded += new RoutedEventHandler(HandleUnloaded);

            // Every change to the selection republishes the shared selected-item list and
            // re-registers the click handler.
            _selectedElements.CollectionChanged += new NotifyCollectionChangedEventHandler(SelectedElements_CollectionChanged);
            _options = new DesignerPaletteOptions();
            _options.PropertyChanged += new PropertyChangedEventHandler(Options_PropertyChanged);
            _anyButtonDownHandler = new MouseButtonEventHandler(OnAnyMouseLeftButtonDown);
        }

        /// <summary>
        /// Gets or sets the current composition host. Typically provided by MEF.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        ///  Occurs when any one PaletteElement of this Palette has been selected, before the PaletteElementSelected event is raised.
        /// </summary>
        /// <remarks>
        /// <para>This event can be canceled.  If it is, the selection is cancelled.</para>
        /// </remarks>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<CancelPaletteElementEventArgs> PaletteElementSelecting;

        /// <summary>
        /// Occurs when any one PaletteElement of this Palette has been selected.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<PaletteElementEventArgs> PaletteElementSelected;

        private IUserInterface UI
        {
            get
            {
                return this.GetUserInterface();
            }
        }

        /// <summary>
        /// Gets or sets a value showing whether icons in the palette should be all large or all small.
        /// </summary>
        public static bool ShowLargePaletteIcons
        {
            get
            {
                // Read from stored preferences on each access, so it is not cached; the default is
                // small icons.
                return PreferencesHelper.GetPreference(typeof(DesignerPalette), "ShowLargePaletteIcons", false);
            }

            set
            {
                PreferencesHelper.SetPreference(typeof(DesignerPalette), "ShowLargePaletteIcons", value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="DesignerPaletteOptions"/> which define how the <see cref="DesignerPalette"/> is displayed.
        /// </summary>
        public DesignerPaletteOptions Options
        {
            get
            {
                return _options;
            }

            set
            {
                // The constructor always sets an options object, so this check only guards against
                // a null assigned earlier.
                if (_options != null)
                {
                    _options.PropertyChanged -= new PropertyChangedEventHandler(Options_PropertyChanged);
                }

                _options = value;
                // A null value throws here after the old options have already been replaced.
                _options.PropertyChanged += new PropertyChangedEventHandler(Options_PropertyChanged);

                OnOptionsChanged();
            }
        }

        /// <summary>
        /// Gets the "Selected Palette Items" property, an attached DependencyProperty.
        /// </summary>
        /// <returns>A list of the currently selected palette item IDs.</returns>
        [SuppressMessageAttribute("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public static IList<string> GetSelectedPaletteElements()
        {
            // Without a root visual there is nowhere to store the shared list, so an empty,
            // unshared list is returned.
            if (UIHelpers.RootVisual == null)
            {
                return new List<string>();
            }
            // The list is stored on the root visual, so every palette in the application sees the
            // same selection.
            var retList = UIHelpers.RootVisual.GetValue(SelectedPaletteItemsProperty) as IList<string>;
            if (retList == null)
            {
                retList = new List<string>();
            }
            return retList;
        }

        /// <summary>
        /// Sets the "Selected Palette Items" property, an attached DependencyProperty.
        /// </summary>
        /// <param name="selectedPaletteItems">The enumerable collection of IDs of the palette items to make "Selected."</param>
        public static void SetSelectedPaletteElements(IEnumerable<string> selectedPaletteItems)
        {
            // Deregister the handler on the old selected elements, if it was registered
            UnregisterOnAnyMouseLeftButtonDown(_staticAnyButtonDownHandler);
            // The input is copied, so later changes to the caller's sequence do not alter the
            // stored selection.
            var selectedList = new List<string>();
            if (selectedPaletteItems != null)
            {
                selectedList.AddRange(selectedPaletteItems);
            }
            if (UIHelpers.RootVisual != null)
            {
                UIHelpers.RootVisual.SetValue(SelectedPaletteItemsProperty, selectedList);
            }

            // The click handler is added only for a non-empty selection; clearing the selection
            // leaves it removed. The input is enumerated a second time here.
            if (selectedPaletteItems != null && selectedPaletteItems.Any())
            {

                // Removing first and then adding keeps the handler from being registered more than
                // once.
                RegisterOnAnyMouseLeftButtonDown(_staticAnyButtonDownHandler);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="PaletteBase"/>, an object which models a palette before its contents have actually been loaded in.
        /// </summary>
        public DesignerPaletteBase PaletteBase
        {
            get
            {
                return _paletteBase;
            }

            internal set
            {
                _paletteBase = value;
                // View components are built only once a named base is assigned; a null or unnamed
                // base is stored without building them.
                if (PaletteBase != null && !string.IsNullOrEmpty(PaletteBase.PaletteBaseName))
                {
                    SetupViewComponents();
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of this Palette Component.
        /// </summary>
        public string PaletteName
        {
            get
            {
                return _paletteName;
            }

            set
            {
                _paletteName = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of this Palette Component.
        /// </summary>
        public string PaletteBaseName
        {
            get
            {
                return PaletteBase.PaletteBaseName;
            }

            internal set
            {
                PaletteBase.PaletteBaseName = value;
            }
        }

        /// <summary>
        /// Selects the <see cref="PaletteElement"/> via its Unique ID.
        /// </summary>
        /// <param name="uniqueId">The unique id of the item to select.</param>
        /// <param name="multiSelect">A value indicating whether to add the specified item to the already selected items.</param>
        [SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "multi", Justification = "TODO")]
        public void SelectPaletteElement(string uniqueId, bool multiSelect)
        {
            // Unknown IDs are ignored, and the current selection is left intact in that case.
            if (UniqueIDMap.ContainsKey(uniqueId))
            {
                if (!multiSelect)
                {
                    // Clearing happens before the element type is checked, so a single-select of a
                    // valid ID always drops the previous selection.
                    ClearSelection();
                }

                // A leaf is selected on its own; a category selects every leaf beneath it.
                PaletteElementLeaf leaf = UniqueIDMap[uniqueId] as PaletteElementLeaf;
                if (leaf != null)
                {
                    AddSelectedItem(leaf);
                    return;
                }

                PaletteElementCategory cat = UniqueIDMap[uniqueId] as PaletteElementCategory;
                if (cat != null)
                {
                    SelectAllChildrenFromCategory(cat);
                }
            }
        }

        /// <summary>
        /// Gets the corresponding <see cref="PaletteElement"/> for a given unique ID.
        /// </summary>
        /// <param name="uniqueId">Identifies the PaletteElement to find.</param>
        /// <returns>The corresponding <see cref="PaletteElement"/> object.</returns>
        public PaletteElement GetPaletteElement(string uniqueId)
        {
            return PaletteBase.GetPaletteElement(uniqueId);
        }

        /// <summary>
        /// Adds a new <see cref="PaletteElement"/> to the children of a specified node.
        /// </summary>
        /// <param name="uniqueIdOfParent">Identifies the parent to which to add the new element.</param>
        /// <param name="element">Specifies the new element.</param>
        /// <param name="saveChange">A value indicating whether to commit the Palette XML file with the new element.</param>
        /// <param name="immediateDisplay">A value indicating whether to present the new element immediately.</param>
        /// <returns>A value indicating whether a new element was actually added.</returns>
        public bool AddPaletteElement(string uniqueIdOfParent, PaletteElement element, bool saveChange, bool immediateDisplay)
        {
            return PaletteBase.AddPaletteElement(uniqueIdOfParent, element, saveChange, immediateDisplay);
        }

        /// <summary>
        ///  Removes the <see cref="PaletteElement"/> from the <see cref="DesignerPalette"/>, by the element's unique ID.
        /// </summary>
        /// <remarks>
        ///  If the <see cref="PaletteElement"/> has any child <see cref="PaletteElement"/>s, then these will also be removed.
        /// </remarks>
        /// <param name="uniqueId">The unique ID of the element.</param>
        public void RemovePaletteElement(string uniqueId)
        {
            PaletteBase.RemovePaletteElement(uniqueId);
        }

        /// <summary>
        /// Merges the Palette Element defined by a given Xml stream with the Palette Element defined by this Palette Component XML.
        /// </summary>
        /// <param name="xmlStream">The stream containing the updated XML content.</param>
        /// <returns>True if palette elements were added or updated.</returns>
        public bool AddPaletteXml(Stream xmlStream)
        {
            return PaletteBase.AddPaletteXml(xmlStream);
        }

        /// <summary>
        /// Unselects all selected items in this palette.
        /// </summary>
        public void ClearSelection()
        {
            // The selection is copied to an array first because removing items from the collection
            // being enumerated would throw.
            ReleaseSelectedItems(SelectedElements.ToArray());
        }

        /// <summary>
        /// Gets objects which model palette elements which are currently selected.
        /// </summary>
        public IEnumerable<PaletteElementLeaf> SelectedElements
        {
            get
            {
                return _selectedElements;
            }
        }

        /// <summary>
        /// Creates the view components of the palette.
        /// </summary>
        protected abstract void SetupViewComponents();

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            if (!_loaded && UI != null)
            {
                _loaded = true;
                // Placing an object on the design surface raises this handler, which decides
                // whether the palette selection survives the placement.
                var rootVisual = UI.ActiveRootVisual;
                var placementHandler = new RoutedEventHandler(HandlePlacementToolRelease);
                DocumentEditControl.AddNewObjectAddedHandler(rootVisual, placementHandler);
                _removePlacementToolReleaseHandler = () => DocumentEditControl.RemoveNewObjectAddedHandler(rootVisual, placementHandler);
            }
            // This runs on every load, so a changed icon-size preference is applied the next time
            // the palette is shown.
            SetIconSize();
        }

        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            UnregisterOnAnyMouseLeftButtonDown(_anyButtonDownHandler);
            if (_removePlacementToolReleaseHandler != null)
            {
                _removePlacementToolReleaseHandler();
                _removePlacementToolReleaseHandler = null;
            }
            _loaded = false;
        }

        private void HandlePlacementToolRelease(object sender, RoutedEventArgs e)
        {
            PlacementReleaseEventArgs prea = (PlacementReleaseEventArgs)e;
            // Only a placement that asks to continue keeps the selection; every other status
            // clears it.
            if (prea.Status != PlacementStatus.PlacedContinue)
            {
                ClearSelection();
            }
        }

        private void SelectedElements_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnSelectedElementsChanged(e);
        }

        private static void StaticHandleAnyMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ProcessStaticHandleAnyMouseLeftButtonDown(sender, e);
        }

        internal static void ProcessStaticHandleAnyMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A non-DependencyObject source becomes null, and GetHost then returns null instead of
            // throwing.
            ICompositionHost host = (e.OriginalSource as DependencyObject).GetHost();
            bool maintainPlacing = false;
            var designerEdit = DesignerEditControl.GetActiveDesigner(host);
            if (designerEdit != null && PlacementTool.GetPlacementTool(designerEdit) != null)
            {
                maintainPlacing = PlacementTool.GetPlacementTool(designerEdit).MaintainPlacing;
            }
            // We don't need to listen for handled, since clicking anywhere will deselect this.
            if (!maintainPlacing)
            {
                // Clearing the shared selection also removes this handler, because the list passed
                // in is empty.
                SetSelectedPaletteElements(new List<string>());
            }
        }

        private void OnAnyMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ProcessAnyMouseLeftButtonDown(sender, e);
        }

        internal void ProcessAnyMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bool maintainPlacing = false;
            var designerEdit = DesignerEditControl.GetActiveDesigner(Host);
            if (designerEdit != null && PlacementTool.GetPlacementTool(designerEdit) != null)
            {
                maintainPlacing = PlacementTool.GetPlacementTool(designerEdit).MaintainPlacing;
            }
            // We don't need to listen for handled, since clicking anywhere will deselect this.
            UIElement visualAbove = PlatformSupport.GetVisualAboveTarget(e.OriginalSource as DependencyObject);
            // Clicks inside this palette, and clicks while placement continues, keep the
            // selection. A click with no visual above it also keeps it.
            if (visualAbove != null && !PlatformSupport.IsAncestorOf(this, visualAbove) && !maintainPlacing)
            {
                ClearSelection();
                // Clearing has already removed the handler through the collection-change path;
                // this makes sure it stays removed.
                UnregisterOnAnyMouseLeftButtonDown(_anyButtonDownHandler);
            }
        }

        private static void RegisterOnAnyMouseLeftButtonDown(Delegate handler)
        {
            if (UIHelpers.RootVisual != null)
            {
                // Passing true for handledEventsToo makes clicks that other controls have already
                // handled still reach this handler.
                UIHelpers.RootVisual.AddHandler(UIElement.MouseLeftButtonDownEvent, handler, true);
            }
        }

        private static void UnregisterOnAnyMouseLeftButtonDown(Delegate handler)
        {
            if (UIHelpers.RootVisual != null)
            {
                UIHelpers.RootVisual.RemoveHandler(UIElement.MouseLeftButtonDownEvent, handler);
            }
        }

        private void Options_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Layout changes are forwarded; other option properties are ignored here.
            if (e.PropertyName == "Layout")
            {
                OnPaletteLayoutChanged();
            }
        }

        
        [SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        protected Dictionary<string, PaletteElement> UniqueIDMap
        {
            get
            {
                return PaletteBase.UniqueIDMap;
            }
        }

        /// <summary>
        /// Called when the Options property has changed.
        /// </summary>
        protected virtual void OnOptionsChanged()
        {
        }

        /// <summary>
        /// Called when the <see cref="DesignerPalette"/>'s layout has changed.
        /// </summary>
        protected virtual void OnPaletteLayoutChanged()
        {
        }

        /// <summary>
        /// Called when the SelectedElements collection has changed.  
        /// </summary>
        /// <param name="e">Information about the change that occurred.</param>
        protected virtual void OnSelectedElementsChanged(NotifyCollectionChangedEventArgs e)
        {
            // The handler is removed and then added again only when the selection is non-empty.
            // This keeps one registration and stops listening once the selection is empty.
            UnregisterOnAnyMouseLeftButtonDown(_anyButtonDownHandler);
            // Elements with an empty or null Target are kept in the local selection but left out
            // of the shared list.
            List<string> selectedPaletteItems = SelectedElements.Where(element => !string.IsNullOrEmpty(element.Target)).Select(element => element.Target).ToList();
            if (UIHelpers.RootVisual != null)
            {
                UIHelpers.RootVisual.SetValue(SelectedPaletteItemsProperty, selectedPaletteItems);
            }

            // Count() enumerates the whole selection; Any() would give the same result.
            if (SelectedElements.Count() > 0)
            {
                RegisterOnAnyMouseLeftButtonDown(_anyButtonDownHandler);
            }
        }

        /// <summary>
        /// Deselects items in the <see cref="DesignerPalette"/>.
        /// </summary>
        /// <param name="paletteElements">The palette elements to deselect.</param>
        protected void ReleaseSelectedItems(params PaletteElementLeaf[] paletteElements)
        {
            foreach (PaletteElementLeaf leaf in paletteElements)
            {
                RemoveSelectedItem(leaf);
            }
        }

        /// <summary>
        /// Selects all children from a given <see cref="PaletteElementCategory"/>.
        /// </summary>
        /// <param name="category">The category for which to select all children.</param>
        protected void SelectAllChildrenFromCategory(PaletteElementCategory category)
        {
            // Non-leaf children are assumed to be categories; any other element type gives null
            // and then throws when it is recursed into.
            foreach (PaletteElement element in category.Elements)
            {
                PaletteElementLeaf leaf = element as PaletteElementLeaf;
                if (leaf != null)
                {
                    AddSelectedItem(leaf);
                }
                else
                {
                    SelectAllChildrenFromCategory(element as PaletteElementCategory);
                }
            }
        }

        /// <summary>
        /// Adds a selected item to the palette.
        /// </summary>
        /// <param name="leaf">The palette element to select.</param>
        protected void AddSelectedItem(PaletteElementLeaf leaf)
        {
            // Any subscriber can veto the selection; a cancelled leaf is not added, and no
            // Selected event is raised for it.
            if (PaletteElementSelecting != null)
            {
                CancelPaletteElementEventArgs args = new CancelPaletteElementEventArgs(PaletteBase, leaf);
                PaletteElementSelecting(this, args);
                if (args.Cancel)
                {
                    return;
                }
            }
            // A leaf that is already selected is added again, because duplicates are not checked
            // for.
            _selectedElements.Add(leaf);
            if (PaletteElementSelected != null)
            {
                PaletteElementSelected(this, new PaletteElementEventArgs(PaletteBase, leaf));
            }
        }

        /// <summary>
        /// Deselects a palette item.
        /// </summary>
        /// <param name="leaf">The palette item to deselect.</param>
        protected void RemoveSelectedItem(PaletteElementLeaf leaf)
        {
            // Removes only the first occurrence, so a leaf added twice stays selected after one
            // removal.
            _selectedElements.Remove(leaf);
        }

        private void SetIconSize()
        {
            // Large icons use the horizontal layout and small icons the vertical one. The property
            // change then triggers OnPaletteLayoutChanged.
            if (ShowLargePaletteIcons)
            {
                _options.Layout = PaletteLayout.Horizontal;
            }
            else
            {
                _options.Layout = PaletteLayout.Vertical;
            }
        }
    }
}
