using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;

using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Windows.Input;
namespace NationalInstruments.Restricted.Design
{
    /// <summary>
    /// ViewModel for the docked palette. Contains a list of Root Palette View Models, and also the Breadcrumb list of palettes
    /// the user has navigated through.
    /// </summary>
    
    public class DockedPaletteViewModel : ViewModelBase, IDockedPaletteViewModel, IPaletteObserver
    {
        /// <summary>
        /// The number of visible breadcrumbs before they are moved to the overflow menu.
        /// </summary>
        internal const short MaxNumVisibleBreadcrumbs = 3;

        public const string DockedPaletteItemKeyword = "DockedPaletteItem";

        /// <summary>
        /// The maximum number of columns when docked.
        /// </summary>
        public const int MaxNumberOfDockColumns = 1;

        /// <summary>
        /// The maximum number of columns.
        /// </summary>
        public const int MaxNumberOfColumns = 6;

        private IPaletteItemViewModel _selectedPalette;
        private bool _hideDockedPalette;
        private bool _areRootPalettesVisible;
        private bool _isSmashed;
        private IPaletteItemViewModel _smashedSelectedPalette;
        private bool _isCollapsed;
        private bool _subPaletteVisible;
        private IEnumerable<IDockedPaletteOverlayElement> _overlays;
        private readonly ViewModelFactoryManager _viewModelFactoryManager;
        private readonly List<ILockDocument> _lockDocuments = new List<ILockDocument>();
        private readonly CommandBindingCollection _commandBindings = new CommandBindingCollection();
        private readonly List<IPaletteItemViewModel> _favoritesPalettes = new List<IPaletteItemViewModel>();
        private readonly Dictionary<IPaletteItemViewModel, EditingRootContext> _rootPalettesToEditingContextsMap = new Dictionary<IPaletteItemViewModel, EditingRootContext>();
        private readonly Dictionary<PaletteElement, IPaletteItemViewModel> _modelToViewModelMap = new Dictionary<PaletteElement, IPaletteItemViewModel>();
        private readonly Dictionary<string, IEnumerable<PlatformVisual>> _itemFooterContent = new Dictionary<string, IEnumerable<PlatformVisual>>();

        /// <summary>
        /// Creates a <see cref="DockedPaletteViewModel"/> for the given <paramref name="host"/> composition host.
        /// </summary>
        /// <param name="host"></param>
        public DockedPaletteViewModel(ICompositionHost host)
        {
            _hideDockedPalette = false;
            Host = host;
            BreadcrumbList = new ObservableCollection<IPaletteItemViewModel>();
            this.SmashPalette           = new RelayCommand(SmashPaletteHandler);
            this.UnSmashPalette         = new RelayCommand(UnSmashPaletteHandler);
            this.NavigatePaletteCommand = new RelayCommand(NavigatePaletteHandler);
            _selectedPalette = null;
            _subPaletteVisible = false;
            _isSmashed = false;
            _isCollapsed = false;
            _initialCreation = true;
            _areRootPalettesVisible = DockedPaletteVisibilityHelper.ShowDockedPalette;
            ListView = new PaletteListView();

            _viewModelFactoryManager = Host.GetSharedExportedValue<ViewModelFactoryManager>();
        }

        private void SelectedPaletteChildren_CollectionChange(object sender, NotifyCollectionChangedEventArgs e)
        {
            // When the selected branch loses its last child, the selection and the sub-palette are
            // dropped, so an empty sub-palette is never left open.
            if (SelectedPalette == null || SelectedPalette.Children == null ||  SelectedPalette.Children.Count == 0)
            {
                SelectedPalette = null;
                IsSubPaletteVisible = false;
            }
        }

        internal DockedPaletteViewModel()
        {
            BreadcrumbList = new ObservableCollection<IPaletteItemViewModel>();
            this.SmashPalette = new RelayCommand(SmashPaletteHandler);
            this.UnSmashPalette = new RelayCommand(UnSmashPaletteHandler);
            this.NavigatePaletteCommand = new RelayCommand(NavigatePaletteHandler);
            _selectedPalette = null;
            _subPaletteVisible = false;
            _isSmashed = false;
            _isCollapsed = false;
            _initialCreation = true;
            _areRootPalettesVisible = DockedPaletteVisibilityHelper.ShowDockedPalette;
            ListView = new PaletteListView();
        }

        private bool IsDockedPaletteLoaded { get; set; }

        private DesignerEditControlViewModel DesignerEditControlViewModel { get; set; }

        /// <inheritdoc />
        public IDockedPaletteControl DockedPaletteControl => DesignerEditControlViewModel?.EditControl?.DockedPaletteControl;
        

        /// <summary>
        /// Composition host
        /// </summary>
        public ICompositionHost Host
        {
            get;
            set;
        }

        

        /// <summary>
        /// Gets and Sets the Current Root Palette
        /// </summary>
        internal IPaletteItemViewModel CurrentRootPalette { get; set; }

        /// <summary>
        /// Gets the Root Palettes based on the selected moc
        /// </summary>
        public ObservableCollection<IPaletteItemViewModel> RootPalettes { get; } = new ObservableCollection<IPaletteItemViewModel>();

        /// <summary>
        /// Gets the collection of current top level palettes
        /// </summary>
        public ObservableCollection<IPaletteItemViewModel> CurrentTopLevelPalettes { get; } = new ObservableCollection<IPaletteItemViewModel>();

        /// <summary>
        /// This is the current list of palettes, one for each root palette.
        /// </summary>
        private readonly List<Palette> _palettes = new List<Palette>();

        /// <summary>
        /// Gets and Sets the value for IsDockedPaletteHidden. If the lock is locked that means that we do not want the palette to show.
        /// </summary>
        public bool IsDockedPaletteHidden
        {
            get { return _hideDockedPalette; }
            private set
            {
                if (value != _hideDockedPalette)
                {
                    _hideDockedPalette = value;
                    NotifyPropertyChanged(nameof(IsDockedPaletteHidden));
                }
            }
        }

        /// <summary>
        /// Gets IsDocumentLocked property.
        /// </summary>
        public bool IsDocumentLocked
        {
            get
            {
                if (_lockDocuments != null)
                {
                    // The document counts as locked if any of the subscribed lock services reports
                    // locked. With no subscriptions, Any returns false and the palette is treated
                    // as unlocked.
                    return _lockDocuments.Any(x => x.IsLocked);
                }
                return true;
            }
        }

        /// <summary>
        /// Gets and Sets the Smashed Selected Palette. That is palette item that was selected at the moment Smash was pressed
        /// </summary>
        public IPaletteItemViewModel SmashedSelectedPalette
        {
            get => _smashedSelectedPalette;
            set
            {
                if (value != _smashedSelectedPalette)
                {
                    _smashedSelectedPalette = value;
                    NotifyPropertyChanged(nameof(SmashedSelectedPalette));
                }
            }
        }

        /// <summary>
        /// Gets and Sets the Selected Palette. That is the palette that has currently been selected and or created
        /// </summary>
        public IPaletteItemViewModel SelectedPalette
        {
            get => _selectedPalette;
            set
            {
                if (value != _selectedPalette)
                {
                    // Only branch palettes are watched for child changes. The handler moves from
                    // the old selection to the new one, so at most one children collection is
                    // subscribed at a time.
                    if (_selectedPalette != null && _selectedPalette.IsBranch)
                    {
                        _selectedPalette.Children.CollectionChanged -= SelectedPaletteChildren_CollectionChange;
                    }
                    _selectedPalette = value;
                    if (_selectedPalette != null && _selectedPalette.IsBranch)
                    {
                        _selectedPalette.Children.CollectionChanged += SelectedPaletteChildren_CollectionChange;
                    }
                    // The list view always follows the selection, including null. It is only
                    // re-announced for a non-null selection.
                    ListView.SelectedCategory = _selectedPalette;
                    ListView.IsForDockedPalette = true;
                    if (_selectedPalette != null)
                    {
                        NotifyPropertyChanged(nameof(ListView));
                    }
                    NotifyPropertyChanged(nameof(SelectedPalette));
                }
            }
        }

        /// <summary>
        /// Gets and Sets whether the root palettes are visible. If the root palettes are visible then they should be shown.
        /// If the root palettes are hidden then they should be hidden.
        /// </summary>
        public bool AreRootPalettesVisible
        {
            get { return _areRootPalettesVisible; }
            set
            {
                if (_areRootPalettesVisible != value)
                {
                    _areRootPalettesVisible = value;
                    NotifyPropertyChanged(nameof(AreRootPalettesVisible));
                    RecomputeVisibility();
                }
            }
        }

        /// <summary>
        /// Gets and Sets whether the palette is smashed. A true value for IsSmashed denotes that the palette is 
        /// currently in a smashed state. A false value for Smashed denotes that hte palette is in an unsmashed state.
        /// </summary>
        public bool IsSmashed
        {
            get => _isSmashed;
            set
            {
                _isSmashed = value;
                if (_isSmashed)
                {
                    // Turning smash on delays the IsSmashed change notification by 200 ms with a
                    // one-shot timer, and the handler removes itself and disposes the timer.
                    // SmashedSelectedPalette is still captured right away. Turning smash off
                    // notifies immediately. The setter has no equality check, so every assignment
                    // notifies.
                    var timer = new PlatformDispatcherTimer();
                    timer.Interval = new TimeSpan(0, 0, 0, 0, 200);
                    EventHandler callback = null;
                    callback = (sender, args) =>
                    {
                        // This handler runs once. It stops, detaches and disposes the timer, so a
                        // later smash creates a fresh timer.
                        NotifyPropertyChanged("IsSmashed");
                        timer.Stop();
                        timer.Tick -= callback;
                        timer.Dispose();
                    };
                    timer.Tick += callback;
                    timer.Start();

                    SmashedSelectedPalette = SelectedPalette;
                }
                else
                {
                    NotifyPropertyChanged(nameof(IsSmashed));
                }
            }
        }

        /// <summary>
        /// Gets and Sets whether the palette is collapsed.
        /// </summary>
        public bool IsCollapsed
        {
            get => _isCollapsed;
            set
            {
                if (value != _isCollapsed)
                {
                    _isCollapsed = value;
                    NotifyPropertyChanged(nameof(IsCollapsed));
                }
            }
        }

        /// <summary>
        /// Gets an indication of whether or not the mouse is currently hovering over the
        /// subpalette.
        /// </summary>
        public bool IsMouseOverSubPalette
        {
            get { return DesignerEditControlViewModel?.EditControl?.DockedPaletteControl?.SubPalette != null && DesignerEditControlViewModel.EditControl.DockedPaletteControl.SubPalette.IsMouseOver; }
        }

        /// <summary>
        /// Gets and Sets whether the SubPalette is visible. A value of true denotes that the SubPalette is visible while
        /// a value of false denotes that the SubPalette is not visible.
        /// </summary>
        public bool IsSubPaletteVisible
        {
            get => _subPaletteVisible;
            set
            {
                if (_subPaletteVisible != value)
                {
                    _subPaletteVisible = value;
                    NotifyPropertyChanged(nameof(IsSubPaletteVisible));
                    if (SelectedPalette != null)
                    {
                        // Hiding or showing the sub-palette clears the selection of all children
                        // of the selected palette.
                        SelectedPalette.Children.SafeForEach(x => x.IsSelected = false); ;
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether to allow initial creation of the palette.
        /// </summary>
        private bool _initialCreation;

        private IViewModel _defaultOwningMocViewModel;

        /// <summary>
        /// Gets the Default Moc used when initializing the Palette
        /// </summary>
        public IViewModel DefaultOwningMocViewModel => _defaultOwningMocViewModel;

        /// <summary>
        /// This is the collection of view models that are located in our BreadcrumbList.
        /// </summary>
        public ObservableCollection<IPaletteItemViewModel> BreadcrumbList
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the list of breadcrumb view models that are not visible.
        /// </summary>
        public IEnumerable<IPaletteItemViewModel> HiddenCrumbs
        {
            get 
            {
                // Only the last MaxNumVisibleBreadcrumbs crumbs stay visible, and the older ones
                // go to overflow. With 5 crumbs, 2 are hidden and 3 are shown. With 3 or fewer,
                // none are hidden.
                int numHiddenCrumbs = Math.Max(BreadcrumbList.Count - (MaxNumVisibleBreadcrumbs), 0);

                return BreadcrumbList.Take(numHiddenCrumbs);
            }
        }

        /// <summary>
        /// Returns the list of breadcrumb view models that are currently visible.
        /// </summary>
        public IEnumerable<IPaletteItemViewModel> NonHiddenCrumbs
        {
            get
            {
                int numHiddenCrumbs = Math.Max(BreadcrumbList.Count - (MaxNumVisibleBreadcrumbs), 0);
                
                return BreadcrumbList.Skip(numHiddenCrumbs);
            }
        }

        /// <summary>
        ///  Gets the CommandBindings collection
        /// </summary>
        public CommandBindingCollection CommandBindings
        {
            get
            {
                return _commandBindings;
            }
        }

        /// <summary>
        /// Gets the ModelToViewModelMap and used across the various classes
        /// </summary>
        public Dictionary<PaletteElement, IPaletteItemViewModel> ModelToViewModelMap
        {
            get
            {
                return _modelToViewModelMap;
            }
        }

        /// <summary>
        /// The PaletteListView ViewModel for the ListView Control. Used to display items in the SubPalette
        /// </summary>
        public PaletteListView ListView
        {
            get;
            private set;
        }

        /// <summary>
        /// Event to occur when a palette element should be selected/highlighted in the DockedPaletteView
        /// </summary>
        public event System.EventHandler HighlightElementEvent;

        /// <summary>
        /// OnHighlightElementEvent method
        /// </summary>
        /// <param name="elementToHighlight"></param>
        protected virtual void OnHighlightElementEvent(IPaletteItemViewModel elementToHighlight)
        {
            var tempEvent = HighlightElementEvent;
            if (tempEvent != null)
            {
                tempEvent(elementToHighlight, EventArgs.Empty);
            }
        }

        #region Commands

        /// <summary>
        /// Gets the Smash palette command
        /// </summary>
        public RelayCommand SmashPalette
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the UnSmash palette command
        /// </summary>
        public RelayCommand UnSmashPalette
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the NavigatePalette command
        /// </summary>
        public RelayCommand NavigatePaletteCommand { get; private set; }
        #endregion

        // Next three methods are defined to contain the code inside the Smash, UnSmash and Navigate palette commands ... so that ...
        // ... the programmer can either use the Command directly, via: BindingCommand.Execute(parameter) ... or ...
        // ... can call the method directly (e.g. OnUnsmash();) and pass the relavent parameters.

        #region VI Prototyping

        /// <summary>
        /// Navigates to another palette. Button Handler for the NavigatePaletteCommand
        /// </summary>
        /// <param name="targetPalette">the palette to navigate to</param>
        internal bool OnNavigatePalette(IPaletteItemViewModel targetPalette)
        {
            if (targetPalette == null ||
                !targetPalette.IsBranch ||
                CurrentTopLevelPalettes.Count < 1)
            {
                return false;
            }

            // Navigating to the palette that is already top-level has no effect and returns false.
            // DetermineBreadCrumbTrail indexes CurrentTopLevelPalettes[0] without checking the
            // count, so the Count check above has to run first.
            if (targetPalette == CurrentTopLevelPalettes[0])
            {
                // if we are already in the palette we want (since we most-likely clicked the singlesub palette we are already in)...
                // ... then no need to navigate to the same palette we are in already.
                return false;
            }

            // The breadcrumbs are rebuilt from scratch on every navigation. The hidden and visible
            // crumb properties are raised at the end because they are derived from BreadcrumbList.
            BreadcrumbList.Clear();
            bool inCurrentTopLevelHierarchy;
            var breadcrumbTrail = this.DetermineBreadCrumbTrail(targetPalette, out inCurrentTopLevelHierarchy);
            BreadcrumbList.AddRange(breadcrumbTrail);
            // If the target lies outside the current top-level hierarchy, the top level is reset
            // to all roots and smash is cancelled before the target is selected.
            if (!inCurrentTopLevelHierarchy)
            {
                this.CurrentTopLevelPalettes.Clear();
                this.CurrentTopLevelPalettes.AddRange(this.RootPalettes);
                NotifyPropertyChanged(nameof(CurrentTopLevelPalettes));
                // Lets unSmash the palette since we are navigating to a complete seperate root palette.
                IsSmashed = false;
            }

            SelectedPalette = targetPalette;
            IsSubPaletteVisible = true;
            IsCollapsed = false;

            IPaletteItemViewModel parent = targetPalette;
            while (parent.Parent != null)
            {
                parent = parent.Parent;
            }

            NotifyPropertyChanged(nameof(NonHiddenCrumbs));
            NotifyPropertyChanged(nameof(HiddenCrumbs));

            return true;
        }

        /// <summary>
        /// Determines the bread crumb trail when a new palette is selected.
        /// </summary>
        /// <param name="targetPalette">The new selected palette.</param>
        /// <param name="inCurrentTopLevelHierarchy">Exit param used to determine if the target palette is the current top level palette or one of its children.</param>
        /// <returns>The list of palettes that should be in the bread crumb trail.</returns>
        /// <remarks>
        /// We need to deal with three cases when determining the bread crumb trail
        /// Case 1:
        ///     The user navigates to a the same palette.
        /// Case 2:
        ///     The user chooses a palette that is a subpalette or the current palette
        /// Case3:
        ///     The user chooses any other palette
        ///</remarks>
        internal ObservableCollection<IPaletteItemViewModel> DetermineBreadCrumbTrail(IPaletteItemViewModel targetPalette, out bool inCurrentTopLevelHierarchy)
        {
            var newBreadCrumbTrail = new ObservableCollection<IPaletteItemViewModel>();

            if (targetPalette == this.CurrentTopLevelPalettes[0] || targetPalette == null)
            {
                //We are case 1
                inCurrentTopLevelHierarchy = true;
                return newBreadCrumbTrail;
            }

            var lineage = new Collection<IPaletteItemViewModel>();
            // GetLineage yields the target first and the root last, so the reversed list runs root
            // to target. Skip(1) then drops the root. The root's child is reinserted at index 0 so
            // that a top-level palette match is possible at position 0.
            var trail = GetLineage(targetPalette).Reverse().Skip(1).ToList();
            lineage.AddRange(trail);
            if (lineage.Count > 0)
            {
                // This inserts the parent of the first remaining entry, which is the root that
                // Skip(1) removed. The lineage once again starts at the root.
                lineage.Insert(0, lineage[0].Parent);
            }

            //We need to find the index in the lineage of the current root palette
            int indexOfTargate = -1;
            foreach (var currentTopLevelPalette in this.CurrentTopLevelPalettes)
            {
                indexOfTargate = lineage.IndexOf(currentTopLevelPalette);
                if (indexOfTargate != -1)
                {
                    break;
                }
            }

            if (indexOfTargate >= 0)
            {
                //We are case 2.
                newBreadCrumbTrail.AddRange(lineage.ToList().GetRange((indexOfTargate + 1), lineage.Count - indexOfTargate - 2));
                inCurrentTopLevelHierarchy = true;
            }
            else
            {
                //We are case 3.

                var updatedLineage = GetLineage(targetPalette).Reverse().ToList();
                var paletteItemViewModel = updatedLineage.Last();

                // Figure out if the super parent is >> the root favorites palette and if the user has that item favorited.
                var favPalette = CurrentRootPalette.Children.FirstOrDefault(PaletteFavoritesCache.IsFavoritesPaletteRoot);
                if (favPalette != null && FindInFavorites(paletteItemViewModel))
                {
                    inCurrentTopLevelHierarchy = true;
                    // Add the favorites palette root first
                    newBreadCrumbTrail.Add(favPalette);

                    // Only add the first part of the lineage, the favorite needs to be navigated to "first"
                    newBreadCrumbTrail.AddRange(updatedLineage.Take(updatedLineage.Count - 1));

                }
                else
                {
                    inCurrentTopLevelHierarchy = false;
                    // Only add the first part of the lineage, the new root palette needs to be navigated to "first"
                    newBreadCrumbTrail.AddRange(trail.Take(trail.Count - 1));
                }
            }
            return newBreadCrumbTrail;
        }
        /// <summary>
        /// UnSmashes the palette. Button Handler for the UnSmashedPaletteCommand.
        /// </summary>
        internal void OnUnsmashPalette()
        {
            IsSmashed = false;

            CurrentTopLevelPalettes.Clear();
            CurrentTopLevelPalettes.AddRange(RootPalettes);

            if (SelectedPalette != null && SelectedPalette.Children.Any())
            {
                //we select an item that is a BRANCH, we want to return to that sub palette we were just in, but now also show a subpalette...
                _subPaletteVisible = true;
                // The navigation has no effect and returns false if SelectedPalette is already the
                // first top-level palette, which has just been reset to the first root.
                OnNavigatePalette(SelectedPalette);
            }
            else
            {
                //we select an item that is NOT a BRANCH, do NOT show a subpalette...
                CurrentTopLevelPalettes.Clear();
                CurrentTopLevelPalettes.AddRange(RootPalettes);
                NotifyPropertyChanged(nameof(CurrentTopLevelPalettes));
                // Lets unSmash the palette since we are navigating to a complete seperate root palette.
                IsSmashed = false;
            }

            NotifyPropertyChanged(nameof(CurrentTopLevelPalettes));
            NotifyPropertyChanged(nameof(IsSubPaletteVisible));
        }

        /// <summary>
        /// Smashes the palette. Button Handler for the SmashPaletteCommand. 
        /// Smash Palette is called when the palettes are being smashed.
        /// </summary>
        internal void OnSmashPalette()
        {
            // Smashing hides the sub-palette and also sets the shared flag that shows the docked
            // palette.
            IsSmashed = true;
            IsSubPaletteVisible = false;

            DockedPaletteVisibilityHelper.ShowDockedPalette = true;
        }
        #endregion

        #region Handlers

        /// <summary>
        /// Invoked when the NavigatePaletteCommand is bound to a command source, some control, for example a button, that is then clicked. Calls OnNavigatePalette method.
        /// </summary>
        /// <param name="parameter">The additional parameter being passed in from the action, e.g sender in a button click event.</param>
        private void NavigatePaletteHandler(object parameter)
        {
            //we can type-cast a null in the method and it will be ok, it will just do a 'not low-level'-if-statement which is fast anyway
            this.OnNavigatePalette(parameter as IPaletteItemViewModel);

        }

        /// <summary>
        /// Invoked when the UnSmashPaletteCommand is bound to a command source, some control, for example a button, that is then clicked. Calls OnUnsmashPalette method.
        /// </summary>
        /// <param name="o">The additional parameter being passed in from the action, e.g sender in a button click event.</param>
        private void UnSmashPaletteHandler(object o)
        {
            OnUnsmashPalette();
        }

        /// <summary>
        /// Invoked when the SmashPaletteCommand is bound to a command source, some control, for example a button, that is then clicked. Calls OnSmashPalette method.
        /// </summary>
        /// <param name="o">The additional parameter being passed in from the action, e.g sender in a button click event.</param>
        private void SmashPaletteHandler(object o)
        {
            OnSmashPalette();
        }
        #endregion

        /// <inheritdoc />
        public virtual QueryResult<T> QueryService<T>() where T : class
        {
            var type = typeof(T);

            if (type == typeof(IPaletteListView) || type == typeof(PaletteListView))
            {
                return new QueryResult<T>(ListView as T);
            }
            else
            {
                return new QueryResult<T>(this as T);
            }
        }

        /// <summary>
        /// Creates the palette to use for a specific moc.
        /// </summary>
        /// <param name="viewModel"> The view model for the moc to create a palette for.</param>
        public void InitializePaletteForDesigner(DesignerEditControlViewModel viewModel)
        {
            IsDockedPaletteLoaded = true;
            if (DesignerEditControlViewModel != null)
            {
                DesignerEditControlViewModel.EditingRoots.CollectionChanged -= OnRootCollectionChanged;
            }
            DesignerEditControlViewModel = viewModel;
            _defaultOwningMocViewModel = viewModel;

            if (Host.IsDisposed)
            {
                return;
            }

            // Nothing is bound when the host is already disposed, though the loaded flag and the
            // view model references above are still recorded.
            this.PaletteBase = viewModel.DocumentEditControlViewModel.PaletteIdentifier;
            // The DesignerEditControlViewModel may change for the same EditControl, so always update our collection changed subscription.
            DesignerEditControlViewModel.EditingRoots.CollectionChanged += OnRootCollectionChanged;

            // The palettes are built only once per load. Later calls just re-announce the existing
            // top-level palettes. RefreshRootPalettes sets this flag again if it runs while the
            // palette is unloaded.
            if (_initialCreation)
            {
                _initialCreation = false;
                RefreshRootPalettes();
            }
            else
            {
                NotifyPropertyChanged(nameof(CurrentTopLevelPalettes));
            }

            GetItemsFooterContent();
        }

        private void GetItemsFooterContent()
        {
            var context = DesignerEditControlViewModel.EditSite?.RootEditSite.CommandContentManager.ActiveEditControlContext;
            if (context == null)
            {
                return;
            }

            foreach (var footerContent in context.CommandContents.OfType<PaletteFooterContent>())
            {
                var commands = footerContent.Content;
                if (commands.Any())
                {
                    //We create visuals based on the command content, build on existing code in the SingleEditControlViewModel
                    var visuals = new List<FrameworkElement>();
                    var provider = new CollectionOrderVisualCollectionProvider(visuals);
                    var primaryVisualRecycler = new VisualRecycler()
                    {
                        InitialCreateLabel = false,
                        InitialMargin = new System.Windows.Thickness(2,0,2,2)
                    };

                    primaryVisualRecycler.PopulateVisuals(provider, commands, context);
                    // Footer visuals are keyed by palette unique id, so a later footer with the
                    // same id replaces the earlier one. The Select is lazy, so the cast runs each
                    // time the content is enumerated.
                    _itemFooterContent[footerContent.PaletteUniqueId] = visuals.Select(PlatformVisual.CastToVisual);
                }
            }
        }

        /// <summary>
        /// Determines whether the palette should be hidden based on whether the document associated with the DocumentEditControl is locked.
        /// </summary>
        /// <param name="site"></param>
        public void HideDockedPaletteIfLocked(DocumentEditSite site)
        {
            // if the designer container is not null then...
            if (site != null)
            {
                // setup the DesignerContainerBase
                DocumentEditControl designerContain = site.EditControl;
                if (designerContain != null)
                {
                    // setup the DesignerEditControl
                    IDocumentEditControlInfo designerEditControl = designerContain.EditorInfo;
                    if ((designerEditControl != null) && (!designerEditControl.Document.Envoy.IsDetachedOrDetaching()))
                    {
                        // subscribe to the ILockDocument events
                        foreach (ILockDocument lockDocument in designerEditControl.Document.Envoy.QueryService<ILockDocument>())
                        {
                            // A weak listener is used so the lock service does not keep this view
                            // model alive. Notifications arrive through ReceiveWeakEvent.
                            PropertyChangedEventManager.AddListener(lockDocument, this, nameof(ILockDocument.IsLocked));
                            _lockDocuments.Add(lockDocument);
                        }

                        // lets recompute visibility
                        RecomputeVisibility();
                    }
                }
            }
        }

        internal void HideRootPalettesIfNecessary()
        {
            if (!DockedPaletteVisibilityHelper.ShowDockedPalette)
            {
                AreRootPalettesVisible = false;
            }
        }

        /// <summary>
        /// Toggles the visiblity of the subpalette when the visiblity toggle button is clicked.
        /// </summary>
        public void ToggleVisibility()
        {
            IsSubPaletteVisible = !IsSubPaletteVisible;
            // When a smashed sub-palette is closed, the selection moves up one level.
            if (IsSmashed && !IsSubPaletteVisible && SelectedPalette != null && SelectedPalette.Parent != null)
            {
                SelectedPalette = SelectedPalette.Parent;
            }
        }

        /// <summary>
        /// Highlights and element based on a passed in palette element.
        /// </summary>
        /// <param name="paletteElement">The palette element to highlight.</param>
        public void HighlightElement(PaletteElement paletteElement)
        {
            IPaletteItemViewModel viewModel;
            _modelToViewModelMap.TryGetValue(paletteElement, out viewModel);
            HighlightElement(viewModel);
        }

        /// <summary>
        /// Highlights and element based on a passed in an IPaletteItemViewModel.
        /// </summary>
        /// <param name="elementViewModel">The view model to highlight.</param>
        /// <returns>A bool indicating if the element was found and highlighted.</returns>
        public bool HighlightElement(IPaletteItemViewModel elementViewModel)
        {
            if (elementViewModel != null)
            {
                if (!IsDocumentLocked)
                {
                    // Show Root Palettes if they are visible if they should be shown
                    if (!DockedPaletteVisibilityHelper.ShowDockedPalette)
                    {
                        // Highlighting while unlocked reveals root palettes that were hidden by
                        // the shared setting.
                        AreRootPalettesVisible = true;
                    }

                    if (elementViewModel.IsBranch)
                    {
                        return OnNavigatePalette(elementViewModel);
                    }

                    // A leaf is reached by navigating to its parent, and the highlight event then
                    // carries the leaf itself. A top-level leaf with no parent goes to the
                    // navigation, which rejects it because it is not a branch.
                    if (OnNavigatePalette(elementViewModel.Parent ?? elementViewModel))
                    {
                        // We pass the element itself rather than it's parent palette ...
                        // ... using the passed in element means that we can determine exactly which element to highlight which is quite handy when you have an item that is of the same type but is ...
                        // ... inside different parent palettes.
                        OnHighlightElementEvent(elementViewModel);
                        return true;
                    }
                }
            }
            return false;
        }
        

        #region VI Prototyping
        /// <summary>
        /// Given a DesignerPaletteElement or DesignerBasePalette generate the view model for it.
        /// </summary>
        public IPaletteItemViewModel GetViewModelFromModel(object model, IViewModel mocHostingViewModel)
        {
            if (model == null)
            {
                return null;
            }

            PaletteElement element;
            if (model is Palette)
            {
                // A Palette is represented by its top element, so a palette and its top element
                // map to the same view model.
                element = ((Palette)model).TopElement;
            }
            else if (model is PaletteElement)
            {
                element = (PaletteElement)model;
            }
            else
            {
                throw new ArgumentException("Parameter must be of type DesignerBasePalette or PaletteElement", nameof(model));
            }

            IPaletteItemViewModel viewModel;
            // Each model element gets at most one view model. Later requests return the cached one
            // until BuildRootPalettes clears the map. If the factory produces no
            // PaletteItemViewModelBase, null is returned and nothing is cached.
            if (!_modelToViewModelMap.TryGetValue(element, out viewModel))
            {
                var baseViewModel = _viewModelFactoryManager.CreateViewModelForKeywords(
                    new BindingKeyword(element.PaletteElementTypeIdentifier),
                    new BindingKeyword(DockedPaletteItemKeyword)) as PaletteItemViewModelBase;
                if (baseViewModel != null)
                {
                    baseViewModel.Initialize(element, mocHostingViewModel, this);
                    viewModel = baseViewModel;
                    _modelToViewModelMap[element] = viewModel;
                }
            }

            return viewModel;
        }

        internal PaletteItemViewModelBase GetRootPaletteViewModelOrDefaultFromPaletteId(string paletteId)
        {
            var viewModels = new List<PaletteItemViewModelBase>();
            foreach (var itemViewModel in RootPalettes)
            {
                var derivedPalette = itemViewModel.QueryService<PaletteItemViewModelBase>().FirstOrDefault();
                if (derivedPalette != null)
                {
                    viewModels.Add(derivedPalette);
                }
            }

            if (!string.IsNullOrEmpty(paletteId))
            {
                foreach (var viewModel in viewModels)
                {
                    // The Guid constructor throws a FormatException when paletteId is not a
                    // well-formed GUID. With a null or empty id, or no match, the first root view
                    // model is returned, or null when there are no roots.
                    if (viewModel.ElementModel.Palette.Identifier.Equals(new Guid(paletteId)))
                    {
                        return viewModel;
                    }
                }   
            }
            return viewModels.FirstOrDefault();
        }

        internal IPaletteItemViewModel GetPaletteItemMatchingUniqueId(string uniqueId)
        {
            foreach (var palette in _palettes)
            {
                var model = palette.GetPaletteElement(uniqueId);
                if (model != null)
                {
                    IPaletteItemViewModel viewModel;
                    if (_modelToViewModelMap.TryGetValue(model, out viewModel))
                    {
                        return viewModel;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Resets docked palette state when it is unloaded.
        /// </summary>
        internal void OnUnloaded()
        {
            this.IsDockedPaletteLoaded = false;
            _defaultOwningMocViewModel = null;
        }

        internal IEnumerable<IDockedPaletteOverlayElement> Overlays
        {
            get => _overlays ?? Enumerable.Empty<IDockedPaletteOverlayElement>();
            set => _overlays = value;
        }

        internal string PaletteBase { get; private set; }

        internal void OnOverlayVisibilityChanged(IDockedPaletteOverlayElement overlay, bool isVisible)
        {
            RecomputeVisibility();
        }

        public void RecomputeVisibility()
        {
            IDockedPaletteOverlayElement visibleOverlay = Overlays.FirstOrDefault(o => o.IsContentVisible);
            // there is no reason to show the docked palette if:
            // a) locked, or 
            // b) is overlayed, or 
            // c) if we shouldn't show the Root Palettes
            IsDockedPaletteHidden = IsDocumentLocked || (visibleOverlay == null && !AreRootPalettesVisible);
        }
        #endregion
        /// <summary>
        /// Refresh the list of roots.
        /// </summary>
        private void OnRootCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            IsSubPaletteVisible = false;
            RefreshRootPalettes();
        }

        private void BuildRootPalettes()
        {
            if (DesignerEditControlViewModel != null)
            {
                // Remove observers in case RefreshRootPalettes is called twice for the same doc.
                foreach (var palette in _palettes)
                {
                    palette.NotificationManager.RemoveObserver(null, this);
                }

                _palettes.Clear();
                RootPalettes.Clear();
                _rootPalettesToEditingContextsMap.Clear();
                // The model-to-view-model cache is cleared so that GetViewModelFromModel creates
                // new view models for the new palettes instead of returning stale ones.
                _modelToViewModelMap.Clear();

                foreach (var kvp in DesignerEditControlViewModel.GetPalettes(null, Enumerable.Empty<string>()))
                {
                    var editingContext = kvp.Key;
                    // Editing contexts without a definition are skipped entirely, and none of the
                    // collections get an entry for them.
                    if (editingContext.AssociatedEnvoy.Definition == null)
                    {
                        continue;
                    }

                    var rootPalette = kvp.Value;
                    if (rootPalette != null)
                    {
                        var rootViewModel = GetViewModelFromModel(rootPalette, editingContext.RenderingViewModel);
                        if (rootViewModel != null)
                        {
                            // These four collections are appended in step, so an index into
                            // RootPalettes also indexes _palettes. IsPaletteItemVisible relies on
                            // this.
                            RootPalettes.Add(rootViewModel);
                            _rootPalettesToEditingContextsMap.Add(rootViewModel, editingContext);
                            rootPalette.NotificationManager.AddObserver(null, this);
                            _palettes.Add(rootPalette);
                        }
                    }
                }
            }
        }

        private void BuildFavoritesPalettes()
        {
            CleanupFavorites();
            int index = 0;
            foreach (var root in RootPalettes)
            {
                var favoritesPalette = PaletteFavoritesCache.CreateFavoritesPalette(
                    DesignerEditControlViewModel.DocumentEditor,
                    GetMocHostViewModel(root),
                    ResourceHelpers.MakeResourceString(this, "/SourceModel/Designer/ContextPalette/Resources/PaletteCategory_40x40.xml"),
                    ResourceHelpers.MakeResourceString(this, "/SourceModel/Designer/ContextPalette/Resources/Favorites.xml"),
                    root);
                // Favorites palettes are added in the same order as RootPalettes, so index i here,
                // in _palettes and in RootPalettes all refer to the same root. GetFavorites and
                // the visibility check below depend on this alignment.
                _favoritesPalettes.Add(favoritesPalette);

                // Monitor for changes to the favorites list
                CollectionChangedEventManager.AddHandler(favoritesPalette.Children, FavoritesChanged);

                // Only add the favorites palette if there are visible items
                if (favoritesPalette.Children.Any(child => _palettes[index].GetPaletteElement(child.UniqueId) != null))
                {
                    root.Children.Add(favoritesPalette);
                }
                index++;
            }
        }

        private void RefreshRootPalettes()
        {
            if (IsDockedPaletteLoaded)
            {
                BuildRootPalettes();
                // CurrentTopLevelPalettes is cleared before the favorites are built and refilled
                // afterwards. It is then pointed at the first root, with smash and selection
                // reset.
                CurrentTopLevelPalettes.Clear();
                BuildFavoritesPalettes();
            }
            else
            {
                // While unloaded, no rebuild happens. The flag makes the next
                // InitializePaletteForDesigner do the build.
                _initialCreation = true;
                return;
            }

            this.CurrentTopLevelPalettes.AddRange(this.RootPalettes);

            CurrentRootPalette = RootPalettes.FirstOrDefault();
            IsSmashed = false;
            SelectedPalette = null;

            NotifyPropertyChanged(nameof(CurrentTopLevelPalettes));
        }

        private void FavoritesChanged(object source, NotifyCollectionChangedEventArgs args)
        {
            ICollection<IPaletteItemViewModel> collection = source as ICollection<IPaletteItemViewModel>;
            if (collection != null)
            {
                // The favorites palette is rebuilt only when its visibility or selection can
                // change: the first visible item was added, the last visible item or the selected
                // palette was removed, or the list was reset or replaced. Adding a second visible
                // item leaves the structure as it is.
                if (args.Action == NotifyCollectionChangedAction.Add && collection.Count(IsPaletteItemVisible) == 1 ||
                    (args.Action == NotifyCollectionChangedAction.Remove &&
                     (!collection.Any(IsPaletteItemVisible) || args.OldItems.Contains(SelectedPalette))) ||
                    (args.Action == NotifyCollectionChangedAction.Reset || args.Action == NotifyCollectionChangedAction.Replace))
                {
                    IsSubPaletteVisible = false;
                    RefreshRootPalettes();
                }

            }
        }
        #region Helpers

        /// <summary>
        /// Method that Retrieves all the ancestors of a PaletteItemViewModel, until it reaches the root (parent not set)
        /// </summary>
        /// <param name="viewModel">The view model to traverse towards the root of the palette hierarchy.</param>
        public static IEnumerable<IPaletteItemViewModel> GetLineage(IPaletteItemViewModel viewModel)
        {
            var iterator = viewModel;
            while (iterator != null)
            {
                yield return iterator;
                iterator = iterator.Parent;
            }
        }

        /// <summary>
        /// Method that retrieves all the children and subchildren of a paletteItemViewModel 
        /// </summary>
        /// <param name="viewModel">The view model to retrieve all children for.</param>
        public IEnumerable<IPaletteItemViewModel> GetAllChildrenAndSubChildren(IPaletteItemViewModel viewModel)
        {
            foreach (var child in viewModel.Children)
            {
                if (child.IsBranch)
                {
                    foreach (var grandchild in GetAllChildrenAndSubChildren(child))
                    {
                        yield return grandchild;
                    }

                }
                yield return child;
            }
        }



        public ICommandSourceEx FindCommandSource(ICommandEx command, bool show)
        {
            foreach (var footerContent in _itemFooterContent)
            {
                foreach (var commandSource in footerContent.Value.OfType<ICommandSourceEx>())
                {
                    if (commandSource.Command == command)
                    {
                        if (show)
                        {
                            foreach (var viewModel in RootPalettes)
                            {
                                foreach (var child in GetAllChildrenAndSubChildren(viewModel))
                                {
                                    if (child.UniqueId == footerContent.Key)
                                    {
                                        HighlightElement(child);
                                    }
                                }                                
                            }
                        }
                        // We will never show this in a menu so no need to determine if
                        // it is visible/enabled
                        return commandSource;
                    }
                }
            }
            return null;
        }


        /// <inheritdoc />
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                this.OnLockDocumentIsLocked(sender, (PropertyChangedEventArgs)e);
            }
            // Returning true reports the event as handled for every manager type, so the weak
            // event manager does not raise an error for unrecognized events.
            return true;
        }

        private void OnLockDocumentIsLocked(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(ILockDocument.IsLocked)))
            {
                RecomputeVisibility();
            }
        }
        #endregion

        /// <summary>
        /// Gets footer content for palette items.
        /// </summary>
        /// <param name="paletteViewModel"></param>
        /// <returns></returns>
        public IEnumerable<PlatformVisual> GetItemFooterContent(IPaletteItemViewModel paletteViewModel)
        {
            IEnumerable<PlatformVisual> content;
            if (this._itemFooterContent.TryGetValue(paletteViewModel.UniqueId, out content))
            {
                return content;
            }
            return Enumerable.Empty<PlatformVisual>();
        }

        /// <summary>
        /// Updates nearest item in docked palette based on attribute used for palette item visibility.
        /// </summary>
        /// <param name="item">The palette item who's property changed</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        public void PaletteItemPropertyChanged(PaletteElement item, string propertyName)
        {
            IPaletteItemViewModel viewModel = null;
            if (_modelToViewModelMap.TryGetValue(item, out viewModel))
            {
                var observer = viewModel as IPaletteObserver;
                observer?.PaletteItemPropertyChanged(item, propertyName);

                // These are all the properties that affect visibility.
                // Changes to these properties require the docked palette to
                // be updated to reflect the visibility of the item.
                if (propertyName == "Weight" ||
                    propertyName == "Visible" ||
                    propertyName.Contains("Keyword"))
                {
                    RefreshNearestParent(item);
                }
            }
        }

        /// <summary>
        /// Refresh nearest item in docked palette based on added/removed item.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="newChild"></param>
        /// <param name="insertedAtIndex"></param>
        public void PaletteItemAdded(PaletteElement owner, PaletteElement newChild, int insertedAtIndex)
        {
            IPaletteItemViewModel viewModel;
            if (_modelToViewModelMap.TryGetValue(owner, out viewModel))
            {
                ((DockedPaletteItemViewModel)viewModel).RefreshChildren();
                var observer = viewModel as IPaletteObserver;
                observer?.PaletteItemAdded(owner, newChild, insertedAtIndex);
            }
            else
            {
                RefreshNearestParent(owner);
            }
        }

        private void RefreshNearestParent(PaletteElement element)
        {
            var viewModel = (DockedPaletteItemViewModel)FindNearestParentViewModel(element);

            viewModel?.RefreshChildren();
        }

        /// <summary>
        /// Finds the PaletteItemViewModel based on the PaletteElement.
        /// </summary>
        /// <param name="element">The model the find the view model for</param>
        /// <returns></returns>
        public IPaletteItemViewModel FindNearestParentViewModel(PaletteElement element)
        {
            IPaletteItemViewModel foundViewModel = null;
            // This walks up the model parents until one has a view model. It returns null when no
            // ancestor has been created, and refreshing is then skipped.
            while (element != null && !_modelToViewModelMap.TryGetValue(element, out foundViewModel))
            {
                element = element.Parent;
            }

            return foundViewModel;
        }

        /// <summary>
        /// Removes a PaletteItem from various collections and refreshes the owner.
        /// </summary>
        /// <param name="owner">The owner of the palette element being removed</param>
        /// <param name="oldChild">The palette element being removed</param>
        public void PaletteItemRemoved(PaletteElement owner, PaletteElement oldChild)
        {
            IPaletteItemViewModel viewModel = null;
            if (_modelToViewModelMap.TryGetValue(owner, out viewModel))
            {
                // If the removed element appears on the breadcrumb trail, the trail and the
                // selection are dropped so that no crumb points at a deleted palette.
                if (BreadcrumbList.FindIndex(vm => vm.UniqueId == oldChild.UniqueId) != -1)
                {
                    BreadcrumbList.Clear();
                    SelectedPalette = null;
                }

                ModelToViewModelMap.Remove(oldChild);

                var observer = viewModel as IPaletteObserver;
                observer?.PaletteItemRemoved(owner, oldChild);
            }
        }

        /// <summary>
        /// Determines if this palette item should be visible.
        /// </summary>
        /// <param name="paletteItem">The palette item.</param>
        /// <returns>True if the item is visible, false if it is not.</returns>
        public bool IsPaletteItemVisible(IPaletteItemViewModel paletteItem)
        {
            if (!IsDockedPaletteLoaded)
            {
                return false;
            }

            var context = GetEditingContext(paletteItem);
            // The non-editing environment context does not have an AssociatedEnvoy so it should always be visible.
            if (context.AssociatedEnvoy == null)
            {
                return true;
            }
            else
            {
                var root = GetRootPaletteItem(paletteItem);
                int index = RootPalettes.IndexOf(root);
                // Items that cannot be traced back to a known root fall back to the current root's
                // palette. If that is also missing, the item is treated as not visible.
                if (index == -1) // the palette item may currently not belong to one of the roots
                {
                    index = RootPalettes.IndexOf(CurrentRootPalette);
                }
                var currentPalette = index >= 0 ? _palettes[index] : null;

                return currentPalette?.GetPaletteElement(paletteItem.UniqueId) != null;
            }
        }

        /// <summary>
        /// Unregisters from favorites changed event and saves favorites to user environment
        /// </summary>
        public void Cleanup()
        {
            CleanupFavorites();
            // The favorites cache is saved after its change handlers have been detached.
            PaletteFavoritesCache.Save();
        }

        /// <summary>
        /// Used by the favorites collection to get the favortie key.
        /// </summary>
        /// <param name="paletteItem"></param>
        /// <returns></returns>
        internal IViewModel GetMocHostViewModel(IPaletteItemViewModel paletteItem)
        {
            return GetEditingContext(paletteItem).RenderingViewModel;
        }

        /// <summary>
        /// Used by the favorites collection to get the favortie key.
        /// </summary>
        /// <param name="paletteItem"></param>
        /// <returns></returns>
        internal string GetFavoritesKey(IPaletteItemViewModel paletteItem)
        {
            return PaletteFavoritesCache.CreateFavoritesKey(GetMocName(paletteItem), DesignerEditControlViewModel?.DocumentEditor?.EditorInfo?.PaletteIdentifier);
        }

        internal PaletteFavoritesCollection GetFavorites()
        {
            int index = RootPalettes.IndexOf(CurrentRootPalette);
            // The favorites list is indexed by the current root's position, which relies on
            // BuildFavoritesPalettes adding one entry per root in order.
            if (index == -1 || _favoritesPalettes.Count <= index)
            {
                return null;
            }
            return _favoritesPalettes[index].Children as PaletteFavoritesCollection;
        }

        /// <summary>
        /// Used by the favorites collection to get the favortie key.
        /// </summary>
        /// <param name="paletteItem"></param>
        /// <returns></returns>
        public string GetMocName(IPaletteItemViewModel paletteItem)
        {
            IViewModel viewModel = GetMocHostViewModel(paletteItem);
            return viewModel?.TryFindResource(MocResourceNames.MocIdentifier) as string;
        }

        private EditingRootContext GetEditingContext(IPaletteItemViewModel paletteItem)
        {
            EditingRootContext editingContext = new EditingRootContext();
            // Find the matching editing context in our collection of editing contexts built from the root palettes
            var rootPalette = GetRootPaletteItem(paletteItem);
            if (!RootPalettes.Contains(rootPalette))
            {
                // Items whose root is not among RootPalettes are looked up under the current
                // root's context instead.
                rootPalette = CurrentRootPalette; // Missing Pallet support Fix
            }
            if (rootPalette != null)
            {
                _rootPalettesToEditingContextsMap.TryGetValue(rootPalette, out editingContext);
            }

            return editingContext;
        }

        private IPaletteItemViewModel GetRootPaletteItem(IPaletteItemViewModel paletteItem)
        {
            var iter = paletteItem;
            while (iter?.Parent != null)
            {
                iter = iter.Parent;
            }
            return iter;
        }

        private void CleanupFavorites()
        {
            foreach (var favPalette in _favoritesPalettes)
            {
                CollectionChangedEventManager.RemoveHandler(favPalette.Children, FavoritesChanged);
            }

            _favoritesPalettes.Clear();
        }

        private bool FindInFavorites(IPaletteItemViewModel paletteItem)
        {
            IPaletteItemViewModel root = GetRootPaletteItem(paletteItem);
            var favorites = GetFavorites();
            // Favorites are matched by the item's root ancestor, not by the item itself.
            return favorites != null && favorites.Contains(root);
        }
    }
}
