using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design.ContextPalette.Resources;
using NationalInstruments.Restricted.Design.ContextPalette;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Design
{
    /// <summary>
    /// ViewModel for containing both the Context Palettes and the Right Click (Escape Mode)
    /// </summary>
    public class DesignerContextPaletteViewModel : ViewModelBase
    {
        #region Members

        private bool _isEscapeMode;
        private double _paletteWindowHeight;
        private string _windowTitle;

        private const string RightClickPaletteControlRootUniqueId = "RightClickPaletteControl.Root";
        private const string ContextPaletteControlRootUniqueId = "ContextPaletteControl.Root";

        #endregion

        #region Properties

        /// <summary>
        /// Collection of available Palette Types that were used to create the Context Palette
        /// these are serialized in order to save known Favorites items without having to recreate
        /// the entire palette
        /// </summary>
        public IEnumerable<ContextPaletteType> PaletteTypes { get; private set; }

        /// <summary>
        /// IsEscapeMode refers to whether the user sees the Context Palette or the Right Click (escape mode) menu
        /// </summary>
        public bool IsEscapeMode
        {
            get { return _isEscapeMode; }
            set
            {
                if (_isEscapeMode != value)
                {
                    _isEscapeMode = value;
                    UpdatePaletteWindowHeight();
                    NotifyPropertyChanged("IsEscapeMode");
                }
            }
        }

        /// <summary>
        /// Notifies derived views over and underlay views of the window height
        /// </summary>
        public double PaletteWindowHeight
        {
            get { return _paletteWindowHeight; }
            private set
            {
                if (_paletteWindowHeight != value)
                {
                    _paletteWindowHeight = value; NotifyPropertyChanged("PaletteWindowHeight");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of WindowTitle as a string
        /// </summary>
        public string WindowTitle
        {
            get { return _windowTitle; }
            set
            {
                if (_windowTitle != value)
                {
                    _windowTitle = value;
                    NotifyPropertyChanged("WindowTitle");
                }
            }
        }

        /// <summary>
        /// Reference to the root container for the favorites palette items in favorites.xml
        /// </summary>
        public ObservableCollection<IPaletteItemViewModel> Favorites
        {
            get; private set;
        }

        /// <summary>
        /// Calculate the number of visible favorite palette items.
        /// </summary>
        /// <returns>number of visible favorite palette items.</returns>
        public int CurrentVisibleFavoritesCount
        {
            get
            {
                // Counts only the children of the current favourites node, filtered so that
                // favourites the current designer cannot place are left out.
                return FavoritesViewModel.Current.Children.Count(IsPaletteItemVisible); 
            }
        }

        internal string FavoritesKey { get; private set; }

        internal IContextPaletteContentProvider ContentProvider { get; private set; }

        /// <summary>
        /// Sets the view heights for normal palette views
        /// </summary>
        public static double MaximizedHeight
        {
            get { return 400; }
        }

        /// <summary>
        /// Sets the view heights (maximum overall) for palette as the user type in search mode
        /// </summary>
        public static double FavoritesMaximizedHeight
        {
            get { return 170; }
        }

        /// <summary>
        /// ViewModel for containing favorite items
        /// </summary>
        public ContextPaletteControlViewModel FavoritesViewModel { get; private set; }

        /// <summary>
        /// ViewModel for right click (escape mode)
        /// </summary>
        public ContextPaletteControlViewModel RightClickViewModel { get; private set; }

        /// <summary>
        /// ViewModel for the Context Palette
        /// </summary>
        public ContextPaletteControlViewModel ContextViewModel { get; private set; }

        #endregion

        #region Construction / Initialization

        /// <summary>
        /// Gets the visuals of the commands the edited document adds to the context palette's top shelf
        /// (<see cref="PaletteFooterContentBuilderHelpers.AddContextPaletteTopShelfPaletteCommandContent"/>).
        /// </summary>
        public System.Collections.IList TopShelfCommandVisuals { get; } = new List<object>();

        /// <summary>
        /// Context Palette / Right Click (escape mode) view model constructor
        /// </summary>
        /// <param name="target">UI element that we will be working with in this design</param>
        /// <param name="contentProvider">Any additional palette content we will want to add from the target</param>
        /// <param name="documentContentProvider">Returns the content from a document</param>
        /// <param name="dec">Document edit control used as a search root</param>
        public DesignerContextPaletteViewModel(ElementViewModel target, IContextPaletteContentProvider contentProvider, IDocumentContextPaletteProvider documentContentProvider, DocumentEditControl dec)
        {
            // Null when there is no target or the resource is missing; later lookups then match no
            // editing root.
            var mocName = target?.TryFindResource(MocResourceNames.MocIdentifier) as string;

            ContentProvider = contentProvider;

            // Must run before any visibility check, since IsPaletteItemVisible reads RootPalette.
            // Note target is dereferenced inside, so a null target fails here despite the
            // null-conditional above.
            SetupRootPalette(target, dec,mocName);

            // With no content provider the palette is treated as an element palette, which is why
            // escape mode starts off and replacement palettes are built.
            var type = ContentProvider?.PaletteType ?? ContextPaletteType.Element;
            PaletteTypes = new[] { type };
            // Setting this before the other view models exist is harmless because
            // UpdatePaletteWindowHeight returns early while any of them is null.
            IsEscapeMode = type == ContextPaletteType.RightClick || type == ContextPaletteType.None;

            // Favorites must be built before the height is computed, since the height depends on
            // the visible favourites count.
            InitializeFavorites(target, dec);

            // Build Right Click Palette Hierarchy
            RightClickViewModel = new ContextPaletteControlViewModel
            {
                Root = new CustomPaletteItemViewModel
                {
                    IsBranch = true,
                    IsLeaf = false,
                    Name = ContextPaletteResources.RightClick,
                    Image = ResourceHelpers.LoadBitmapImage(this, "/SourceModel/Designer/ContextPalette/Resources/Home.png"),
                    UniqueId = RightClickPaletteControlRootUniqueId

                }
            };

            PaletteController paletteBuilder = dec.Host.GetSharedExportedValue<PaletteController>();
            var designer = target?.EditControl;

            // An element palette offers replacement palettes for the target; every other type
            // offers the designer's root palettes.
            IEnumerable<IPaletteItemViewModel> paletteItemViewModels = type == ContextPaletteType.Element
                                                                       ? ContextPaletteHelper.GetReplacementRootPalettes(target, designer, paletteBuilder, mocName, RightClickViewModel.Root)
                                                                       : ContextPaletteHelper.GetRootPalettes(designer, paletteBuilder, mocName, RightClickViewModel.Root);
            RightClickViewModel.Root.Children.AddRange(paletteItemViewModels);
            RightClickViewModel.Current = RightClickViewModel.Root;

            // Build Context Palette Hierarchy
            ContextViewModel = new ContextPaletteControlViewModel
            {
                Root = new CustomPaletteItemViewModel
                {
                    IsBranch = true,
                    IsLeaf = false,
                    Name = ContextPaletteResources.RightClick,
                    Image = ResourceHelpers.LoadBitmapImage(this, "/SourceModel/Designer/ContextPalette/Resources/Home.png"),
                    UniqueId = ContextPaletteControlRootUniqueId
                }
            };

            // The context palette stays empty with no Current set in escape mode or without a
            // content provider; without a document provider only the content provider's items show.
            if (ContentProvider != null && !IsEscapeMode)
            {
                List<IPaletteItemViewModel> childEditorPalettes = documentContentProvider?.GetDocumentSpecificPaletteItemsForElement(PaletteTypes, target).ToList() ?? new List<IPaletteItemViewModel>();
                List<IPaletteItemViewModel> paletteChildren = ContentProvider.ContextPaletteElements.ToList();
                // Document-specific items come first, then the provider's own elements.
                ContextViewModel.Root.Children.AddRange(childEditorPalettes.Concat(paletteChildren));

                ContextViewModel.Current = ContextViewModel.Root;
            }

            // The commands the edited document adds to the top shelf (none without an edit site).
            var editContext = dec.EditSite?.RootEditSite.CommandContentManager.ActiveEditControlContext;
            if (editContext != null)
            {
                new VisualRecycler { InitialCreateLabel = false }.PopulateVisuals(
                    new CollectionOrderVisualCollectionProvider(TopShelfCommandVisuals),
                    PaletteFooterContentBuilderHelpers.GetContextPaletteTopShelfPaletteCommandContent(editContext).ToList(),
                    editContext);
            }

            // First height computation, once all four collections and view models are assigned.
            UpdatePaletteWindowHeight();

            // Register for state change notifications for the view to the ListView property
            RightClickViewModel.PropertyChanged += ControlPropertyChanged;
            ContextViewModel.PropertyChanged += ControlPropertyChanged;

            FavoritesViewModel.PropertyChanged += FavoritesPaletteControlPropertyChanged;

            // A weak event manager is used so the Favorites collection does not keep this view
            // model alive on its own; Cleanup still removes it.
            CollectionChangedEventManager.AddHandler(Favorites, FavoritesPropertyChanged);
        }

        /// <summary>
        /// Cleans up registered event handlers in the view model. This method must be called when this view model is no longer used.
        /// </summary>
        public void Cleanup()
        {
            // Unsubscribes from the same handlers added in the constructor; calling Cleanup twice
            // is harmless since removing an absent handler does nothing.
            RightClickViewModel.PropertyChanged -= ControlPropertyChanged;
            ContextViewModel.PropertyChanged -= ControlPropertyChanged;

            FavoritesViewModel.PropertyChanged -= FavoritesPaletteControlPropertyChanged;

            CollectionChangedEventManager.RemoveHandler(Favorites, FavoritesPropertyChanged);
        }

        private Palette RootPalette { get; set; }

        private void SetupRootPalette(ElementViewModel target, DocumentEditControl dec, string mocName)
        {
            PaletteController paletteBuilder = target.Host.GetSharedExportedValue<PaletteController>();
            var editorPaletteIdentifier = dec.ViewModel.PaletteIdentifier;
            // Picks the first editing root whose MOC name equals the target's; an empty name never
            // matches, leaving the envoy null.
            var editingRoot = dec.ViewModel.Designer.EditingRoots.FirstOrDefault(root =>
                                                                                 {
                                                                                     var rootMocName = root.RenderingViewModel.TryFindResource(MocResourceNames.MocIdentifier) as string;
                                                                                     return !string.IsNullOrEmpty(rootMocName) && rootMocName == mocName;
                                                                                 });
            var envoy = editingRoot?.AssociatedEnvoy;
            // A null envoy still yields a palette lookup by identifier alone.
            RootPalette = paletteBuilder.GetPalette(envoy, editorPaletteIdentifier, envoy?.InheritedBindingKeywords);
        }

        private void InitializeFavorites(IViewModel mocHostViewModel, DocumentEditControl dec)
        {
            var mocName = mocHostViewModel?.TryFindResource(MocResourceNames.MocIdentifier) as string;

            FavoritesKey = PaletteFavoritesCache.CreateFavoritesKey(mocName, dec.EditorInfo.PaletteIdentifier);
            var rootFavorites = PaletteFavoritesCache.CreateFavoritesPalette(dec, mocHostViewModel, rootSource: ResourceHelpers.MakeResourceString(this, "/SourceModel/Designer/ContextPalette/Resources/Favorites.xml"));

            Favorites = rootFavorites.Children;

            FavoritesViewModel = new ContextPaletteControlViewModel
            {
                Root = rootFavorites,
                AlternateRoot = rootFavorites,
            };
            FavoritesViewModel.Current = FavoritesViewModel.Root;
        }

        private bool IsFavorite(IPaletteItemViewModel paletteItem)
        {
            // Walks up to the topmost ancestor so an item nested under a favourite counts as a
            // favourite.
            for (var parent = paletteItem.Parent; parent != null; parent = paletteItem.Parent)
            {
                paletteItem = paletteItem.Parent;
            }
            return Favorites.Contains(paletteItem);
        }

        internal bool IsPaletteItemVisible(IPaletteItemViewModel paletteItem)
        {
            // Display the favorite palette item if it is available for the current designer.
            // When the palette item is not a favorite item, consider it as visible entry.
            return IsFavorite(paletteItem) ? RootPalette?.GetPaletteElement(paletteItem.UniqueId) != null : true;
        }

        #endregion

        #region Event Subscribers

        private void ControlPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Only navigation and list or tree view switches change the item count shown, so other
            // properties skip the recalculation.
            if (args.PropertyName == "Current" || args.PropertyName == "ListView")
            {
                UpdatePaletteWindowHeight();
            }
        }

        private void FavoritesPaletteControlPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            ControlPropertyChanged(sender, args);
            if (args.PropertyName == "Current")
            {
                // Setting the current favorite may change the number of visible items.
                NotifyPropertyChanged("CurrentVisibleFavoritesCount");
            }
        }

        private void FavoritesPropertyChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Favourites add to the height only in escape mode, so outside it changes there need
            // no recalculation.
            if (IsEscapeMode)
            {
                UpdatePaletteWindowHeight();
                NotifyPropertyChanged("CurrentVisibleFavoritesCount");
            }
        }

        private void UpdatePaletteWindowHeight()
        {
            // Guards calls made while the constructor is still assigning these members.
            if (Favorites == null || FavoritesViewModel == null || RightClickViewModel == null || ContextViewModel == null)
                return;

            // Squash the palette window height if favorites exist and when in Right Click (escape mode)
            PaletteControlHeightConverter converter = new PaletteControlHeightConverter();

            // Calculate new height for favorites context palette depending on number of favorites and current state of favorite palette (branch or tree view).
            double favoritesHeight = converter.Converter(CurrentVisibleFavoritesCount, FavoritesViewModel.ListView.IsListView, true);

            // Get the max number of items in any given palette tab.
            int maxNumberOfPaletteItems = 0;
            // Only the palette currently shown decides the tab height.
            bool isListView = IsEscapeMode ? RightClickViewModel.ListView.IsListView : ContextViewModel.ListView.IsListView;
            IPaletteItemViewModel current = IsEscapeMode ? RightClickViewModel.Current : ContextViewModel.Current;
            if (current != null && current.Children != null)
            {
                // Uses the item count of the current node only, not of its whole subtree.
                maxNumberOfPaletteItems = current.Children.Count;
            }

            // Calculate new height for selected tab depending on the number of items and the current state of the
            // palette (branch or tree view).
            double selectedTabHeight = converter.Converter(maxNumberOfPaletteItems, isListView, false);            

            // Sum newly calculate heights to get new overall palette window height.
            PaletteWindowHeight = IsEscapeMode ? selectedTabHeight + favoritesHeight : selectedTabHeight;
        }
        #endregion

        #region Commands

        /// <summary>
        /// Command to enter escape mode and show the Right Click Menu
        /// </summary>
        public static readonly RelayCommand EnterEscapeMode = new RelayCommand(x =>
        {
            // Any parameter that is not this view model is ignored.
            var viewModel = x as DesignerContextPaletteViewModel;
            if (viewModel != null)
            {
                viewModel.IsEscapeMode = true;
            }
        });
        #endregion
    }
}
