using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
	/// <summary>
	/// View model that represents a palette control.
	/// </summary>
	public class PaletteControlViewModel : ViewModelBase, IInternalDockedPaletteViewModel, IQueryService, IPaletteObserver
	{
		private readonly CommandBindingCollection _commandBindings = new CommandBindingCollection();

		// Keeps track of what we are aware of in each editing root.
		private readonly Dictionary<IPaletteItemViewModel, EditingRootContext> _rootPalettesToEditingContextsMap =
			new Dictionary<IPaletteItemViewModel, EditingRootContext>();

		// Maps each palette element model to the view model created for it.
		private readonly Dictionary<PaletteElement, IPaletteItemViewModel> _modelToViewModelMap =
			new Dictionary<PaletteElement, IPaletteItemViewModel>();

		// Henceforth in all of our palettes (not just this class), the word "root" signifies the top
		// level of things in the palette.  See the definition of root in DesignerPaletteElement.

		// This  contains the top level of palette elements that we currently recognize: theoretically
		// it can have more than one thing in it for the case of having more than one editing root.
		// At any rate, it should have one per editing root.  These are the children of any element in
		// the CurrentTopLevelPalettes collection.
		public ObservableCollection<IPaletteItemViewModel> RootPalettes { get; } =
			new ObservableCollection<IPaletteItemViewModel>();

		// This holds the list of things that should currently be visible for navigation.  For example,
		// the RootPalette will have d as its top-level element itself.  Therefore, CurrentTopLevelPalettes
		// initially contains the one item d, which has children of other palettes or items.  If user
		// then navigates to a child of that node, we set CurrentTopLevelPalettes to have that child as
		// its element.  We use this collection to hold on to which breadcrumbs we are showing to the user.
		public ObservableCollection<IPaletteItemViewModel> CurrentTopLevelPalettes { get; } =
			new ObservableCollection<IPaletteItemViewModel>();

		// This is a cache of the set of palettes that we get out of the viewmodels and their structure.
		private readonly List<Palette> _palettes = new List<Palette>();

		/// <summary>
		/// Initializes a new instance of the <see cref="PaletteControlViewModel"/> class.
		/// </summary>
		/// <param name="host"> The composition host</param>
		public PaletteControlViewModel(ICompositionHost host)
		{
			_hidePalette = false;
			_disablePalette = false;

			Host = host;
			BreadcrumbList = new ObservableCollection<IPaletteItemViewModel>();

			SmashPalette = new RelayCommand(SmashPaletteHandler);
			UnsmashPalette = new RelayCommand(UnsmashPaletteHandler);
			NavigatePaletteCommand = new RelayCommand(NavigatePaletteHandler);

			_iconSize = 40;
			_selectedPalette = null;
			//Not visible by default
			_subPaletteVisible = false;
			_isSmashed = false;
			_isCollapsed = false;
			_initialCreation = true;
			_areRootPalettesVisible = DockedPaletteVisibilityHelper.ShowDockedPalette;
			ListView = new PaletteListView();

			_viewModelFactoryManager = Host.GetSharedExportedValue<ViewModelFactoryManager>();
		}

		/// <summary>
		/// Ensure VM state consistency if children of selected palette is changed.
		/// Such a change can occur when a VI modification results in 'linked and observed
		/// items changed' to no longer match. Note that this can happen even when the UI
		/// is not displaying the MoC side of the VI's window.
		/// </summary>
        private void SelectedPaletteChildren_CollectionChange(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The selection is cleared whenever the selected palette loses all its children, so
            // the subpalette never shows an empty category.
            if (SelectedPalette == null ||
                SelectedPalette.Children == null || SelectedPalette.Children.Count == 0)
            {
                SelectedPalette = null;
                IsSubPaletteVisible = false;
            }
        }
        
        internal PaletteControlViewModel()
		{
			BreadcrumbList = new ObservableCollection<IPaletteItemViewModel>();

			SmashPalette = new RelayCommand(SmashPaletteHandler);
			UnsmashPalette = new RelayCommand(UnsmashPaletteHandler);
			NavigatePaletteCommand = new RelayCommand(NavigatePaletteHandler);

			_iconSize = 40;
			_selectedPalette = null;
			//Not visible by default
			_subPaletteVisible = false;
			_isSmashed = false;
			_isCollapsed = false;
			_initialCreation = true;
			_areRootPalettesVisible = DockedPaletteVisibilityHelper.ShowDockedPalette;
			ListView = new PaletteListView();
		}

        private bool IsPaletteLoaded { get; set; }

		private DesignerEditControlViewModel DesignerEditControlViewModel { get; set; }

		/// <summary>
		/// Gets or sets the composition host.
		/// </summary>
		public ICompositionHost Host { get; set; }

        IDockedPaletteControl IDockedPaletteViewModel.DockedPaletteControl => DockedPaletteControl;
        private PaletteControl DockedPaletteControl => (PaletteControl)DesignerEditControlViewModel?.EditControl.DockedPaletteControl;
		IInternalDockedPaletteControl IInternalDockedPaletteViewModel.InternalDockedPaletteControl => DesignerEditControlViewModel?.EditControl.InternalDockedPaletteControl;

		/// <summary>
		/// Gets all the palette items that should be in the top shelf.
		/// </summary>
		public ObservableCollection<IPaletteItemViewModel> TopShelfPaletteItems
		{
			get
			{
				return new ObservableCollection<IPaletteItemViewModel>(
						   CurrentTopLevelPalettes
							   .SelectMany(p => p.Children)
							   .Where(p => p.ShowInTopShelf)
							   .Distinct());
			}
		}		
	    
	    // This contains the things that should be visible when the palette is first opened.
	    // For example, FileIO subpalette of the file subpalette when root palette is FilePalette.ctl.
	    private IPaletteItemViewModel CurrentRootPalette { get; set; }

        // For internal viewmodel use.
        IPaletteItemViewModel IInternalDockedPaletteViewModel.CurrentRootPalette
        {
            get { return CurrentRootPalette; }
            set { CurrentRootPalette = value; }
        }

	    private bool _hidePalette;

	    /// <summary>
	    /// Gets whether the palette is hidden because no one is using it, or disabled because the document is locked.
	    /// </summary>
	    public bool IsPaletteHidden
	    {
	        get { return _hidePalette; }
	        private set
	        {
	            if (value != _hidePalette)
	            {
	                _hidePalette = value;
	                NotifyPropertyChanged("IsPaletteHidden");
	            }
	        }
	    }

	    private bool _disablePalette;

        /// <summary>
        /// True if the palette is disabled, e.g. locked documents.
        /// </summary>
	    public bool IsPaletteDisabled
	    {
	        get { return _disablePalette; }
	        private set
	        {
	            if (value != _disablePalette)
	            {
	                _disablePalette = value;
	                NotifyPropertyChanged("IsPaletteDisabled");
	            }
	        }
	    }

		//This collection keeps a list of files that we are observing for locking/unlocking
		//A palette file can be referenced by multiple root palettes
		//So we need to keep track of all of them.
		private readonly List<ILockDocument> _lockDocuments = new List<ILockDocument>();

		/// <summary>
		/// Gets whether the current Documents are locked
		/// </summary>
		public bool IsDocumentLocked
		{
			get
			{
				// We return true if _lockDocuments is null, not because anything is locked, 
				// but just to keep the value as true (meaning disabled palette)
				if (_lockDocuments != null)
				{
					// The palette is disabled as soon as any one of the documents is locked
					return _lockDocuments.Any(x => x.IsLocked);
				}
				// With no lock list the palette is treated as locked, so it stays disabled.
				return true;
			}
		}

		private IPaletteItemViewModel _smashedSelectedPalette;

	    /// <summary>
		/// While we are animating the sub palette out, we need to record the top-level palette the user was selecting to make sure it 
		/// gets maximized.
		/// </summary>
		public IPaletteItemViewModel SmashedSelectedPalette
        {
            get { return _smashedSelectedPalette; }
            set
            {
                if (value != _smashedSelectedPalette)
                {
                    _smashedSelectedPalette = value;
                    NotifyPropertyChanged("SmashedSelectedPalette");
                }
            }
        }

	    // Part of internal interface. Allows DesignerEditControl to tell us what palette is actually
	    // selected. We don't give this to the external world, because they don't need to know that.
	    void IInternalDockedPaletteViewModel.SetSelectedPalette(IPaletteItemViewModel selectedPalette)
		{
			SelectedPalette = selectedPalette;
		}

        private IPaletteItemViewModel _selectedPalette;

		/// <summary>
		/// Gets or sets the selected palette. When this is set, we update the subpalette.
		/// This palette can be null.
		/// </summary>
		public IPaletteItemViewModel SelectedPalette
		{
			get { return _selectedPalette; }
			set
			{
				if (value != _selectedPalette)
				{
					// Only branches are subscribed to, so only a branch needs unsubscribing.
					// Otherwise a removed selection would still receive its children's changes.
					if (_selectedPalette != null && _selectedPalette.IsBranch)
					{
						// Detach from the previous palette's children so that a stale handler does not
						// react to changes of a palette that is no longer selected.
						_selectedPalette.Children.CollectionChanged -= SelectedPaletteChildren_CollectionChange;
					}
					_selectedPalette = value;
					if (_selectedPalette != null && _selectedPalette.IsBranch)
					{
						_selectedPalette.Children.CollectionChanged += SelectedPaletteChildren_CollectionChange;
					}
					// The list view follows the selection, including null, but ListView is
					// announced only for a non-null selection.
					ListView.SelectedCategory = _selectedPalette;
					ListView.IsForDockedPalette = true;
					if (_selectedPalette != null)
					{
						NotifyPropertyChanged("ListView");
					}
					NotifyPropertyChanged("SelectedPalette");
				}
			}
		}

		private bool _areRootPalettesVisible;

		/// <summary>
		/// Gets or sets a value whether the trigger/overlay is currently visible. Setting the property fires property changed only if
		/// the value actually changes.
		/// </summary>
		public bool AreRootPalettesVisible
		{
			get { return _areRootPalettesVisible; }
			set
			{
				// Fire property change only if value has changed.
				if (_areRootPalettesVisible != value)
				{
					_areRootPalettesVisible = value;
					NotifyPropertyChanged("AreRootPalettesVisible");
					// Showing or hiding the root palettes changes whether the palette counts as
					// hidden.
					RecomputeState();
				}
			}
		}

		private bool _isSmashed;
		/// <summary>
		/// Gets the whether the palette is smashed or not.
		/// </summary>
		public bool IsSmashed
		{
			get { return _isSmashed; }
			set
			{
				// The field changes at once, but for true the change notification is held back 200
				// ms by a one-shot timer. The timer removes its own handler and disposes itself.
				_isSmashed = value;
				// When we show the palette we have to queue up the palette animation so we're not causing a reflow on the designer canvas

				if (_isSmashed)
				{
				    var timer = new PlatformDispatcherTimer {Interval = new TimeSpan(0,0,0,0,200)};
                    EventHandler callback = null;
					callback = (sender, args) =>
					{
						NotifyPropertyChanged("IsSmashed");
						timer.Stop();
						timer.Tick -= callback;
						timer.Dispose();
					};
					timer.Tick += callback;
					timer.Start();

					// Used to track which top-level palette we're in.
					SmashedSelectedPalette = SelectedPalette;
				}
				else
				{
					NotifyPropertyChanged("IsSmashed");
				}
			}
		}

	    private bool _isCollapsed;

	    // Substitute palette category that holds the top level palettes while the palette is collapsed.
	    private CustomPaletteItemViewModel _collapsedPaletteCategory;

	    bool IInternalDockedPaletteViewModel.IsCollapsed
	    {
            get { return _isCollapsed; }
	        set
	        {
	            if (value != _isCollapsed)
	            {
	                _isCollapsed = value;
	                NotifyPropertyChanged(nameof(IInternalDockedPaletteViewModel.IsCollapsed));
	            }
	        }
	    }

	    public bool IsMouseOverSubPalette 
		    => DesignerEditControlViewModel?.EditControl?.InternalDockedPaletteControl?.SubPalette?.IsMouseOver == true;

        private bool _subPaletteVisible;

		/// <summary>
		/// Controls whether the subpalette is visible.
		/// </summary>
		public bool IsSubPaletteVisible
		{
			get { return _subPaletteVisible; }
			set
			{
				if (_subPaletteVisible != value)
				{
					_subPaletteVisible = value;
					NotifyPropertyChanged("IsSubPaletteVisible");

					// Deselect all subitems while subpalette is not visible.
					// This avoids the bad state when the palette is closed and SelectedPalette is set to some child of itself.
					if (SelectedPalette != null)
					{
						// While the subpalette is hidden, its children are deselected, so the
						// selection cannot point at a child of itself.
						SelectedPalette.Children.SafeForEach(x => { x.IsSelected = false; });
					}
				}
			}
		}

	    private bool _initialCreation;

	    private int _iconSize;

        /// <inheritdoc/>
        public IViewModel DefaultOwningMocViewModel => _defaultOwningMocViewModel;

	    private IViewModel _defaultOwningMocViewModel;

		private IEnumerable<IDockedPaletteOverlayElement> _overlays;

		private readonly ViewModelFactoryManager _viewModelFactoryManager;

		/// <summary>
		/// The following list is used for the navigation crumbs.
		/// The user may not actually see this list because that decision is left to the view.
		/// </summary>
		private ObservableCollection<IPaletteItemViewModel> BreadcrumbList { get; set; }

        /// <summary> Part of internal interface to allow access to breadcrumbs. </summary>
        IReadOnlyList<IPaletteItemViewModel> IInternalDockedPaletteViewModel.BreadcrumbList => BreadcrumbList;

		/// <summary>
		/// Gets the list of breadcrumb items which will need their own drop down.
		/// </summary>
		public IEnumerable<IPaletteItemViewModel> HiddenCrumbs
		{
			get
			{
				// Only the last three crumbs stay visible; the earlier ones go into the dropdown.
				// For example, 5 crumbs give 2 hidden and 3 shown.
				var closedCrumbCount = Math.Max(BreadcrumbList.Count - MaxNumVisibleBreadcrumbs, 0);
				return BreadcrumbList.Take(closedCrumbCount);
			}
		}

		/// <summary>
		/// Gets the list of breadcrumb items for which there will be no dropdown (the currently opened item).
		/// </summary>
		public IEnumerable<IPaletteItemViewModel> NonHiddenCrumbs
		{
			get
			{
				var closedCrumbCount = Math.Max(BreadcrumbList.Count - MaxNumVisibleBreadcrumbs, 0);
				return BreadcrumbList.Skip(closedCrumbCount);
			}
		}

		/// <summary>
		/// The maximum number of breadcrumbs will show before converting them to the readcrumb dropdown 'hidden crumb'
		/// </summary>
		internal const short MaxNumVisibleBreadcrumbs = 3;

		/// <summary>
		/// The keyword used to create palette item view models.
		/// </summary>
		public const string PaletteItemKeyword = "PaletteItem";

		public CommandBindingCollection CommandBindings { get { return _commandBindings; } }

		public IEnumerable<IPaletteItemViewModel> AllPaletteItems
		{
			get { return _modelToViewModelMap.Values; }
		}

		/// <summary>
		/// Returns the unique Id of the first palette element that has a view model.
		/// </summary>
		public String SelectedPaletteElementId
		{
			// This throws when no view model has been created yet, because First is called on an
			// empty map.
			get { return _modelToViewModelMap.First().Key.UniqueId; }
		}

		/// <summary>
		/// Gets the list view of the selected palette category.
		/// </summary>
		public PaletteListView ListView { get; private set; }

	    /// <summary>
	    /// Gets the height of the icon portion.
	    /// </summary>
	    public int IconSize
	    {
	        get { return _iconSize; }
	        private set
	        {
	            if (_iconSize != value)
	            {
	                _iconSize = value;
	                NotifyPropertyChanged("IconSize");

                    // Size for palette container and separators
	                NotifyPropertyChanged("ContainerWidth");
	                NotifyPropertyChanged("SeparatorMargin");
	            }
	        }
	    }

		/// <summary>
		/// Gets the width of the container in which palette items are placed
		/// </summary>
		public double ContainerWidth
		{
            // For example, 46 pixel items in 2 columns give a container width of 92.
            get { return PaletteItemSize.Width * NumberOfColumns; }
		}

		private int _numberOfColumns = 1;
		private int NumberOfColumns
        {
            get { return _numberOfColumns; }
            set
            {
                if (value != _numberOfColumns)
                {
                    _numberOfColumns = value;
                    NotifyPropertyChanged("ContainerWidth");
                }
            }
        }

		/// <summary>
		/// Gets the highlight stroke thickness
		/// </summary>
		public double HighlightStrokeThickness
		{
			get { return 2; }
		}

        /// <summary> The number of columns above which a change in the column count gets logged.
        /// </summary>
		public const int MaxNumberOfDockColumns = 1;
		public const int MaxNumberOfColumns = 6;
		private const int MaxNumberOfColumnsToDisplayWithoutCollapsingPalette = 3;

        /// <summary>
        /// Gets the margin of the MoC palette images
        /// </summary>
        public Thickness MoCPaletteMargin
		{
            get { return new Thickness(2.0, 8.0, 2.0, 8.0); }
		}

		/// <summary>
		/// Gets the margin of the icon within a palette item.
		/// </summary>
		public Thickness IconMargin
		{
			get
			{
				return new Thickness(1.0, 1.0, 1.0, 1.0);
			}
		}

		/// <summary>
		/// Gets the size of a single palette item.
		/// </summary>
		public Size PaletteItemSize
		{
			get
			{
				// The item is the icon size plus a 1 pixel margin on each side plus the 2 pixel
				// stroke on each side. For example, a 40 pixel icon gives 40 + 2 + 4 = 46.
				return new Size(IconSize + 2.0 + 2 * HighlightStrokeThickness, IconSize + 2.0 + 2 * HighlightStrokeThickness);
			}
		}

		/// <summary>
		/// Gets the margin for separators between MoCs.
		/// </summary>
		public Thickness SeparatorMargin
		{
            // The separator margins scale with the icon size. For example, a 40 pixel icon gives
            // 10 above and 10 - 1 = 9 below.
            get { return new Thickness(6, .25f * IconSize, 6, .25f * IconSize - IconMargin.Top); }
		}

		public event EventHandler<ChildVisualAddedEventArgs> ChildVisualCreated;
		internal void NotifyChildVisualCreated(PlatformVisual childVisual)
		{
			ChildVisualCreated?.Invoke(this, new ChildVisualAddedEventArgs(childVisual));
		}

		/// <summary>
		/// Indicated an element is to be highlighted and its location navigated to.
		/// </summary>
		public event EventHandler HighlightElementEvent;

		/// <summary>
		/// Fires HighlightElementEvent
		/// </summary>
		/// <param name="elementToHighlight">Element being highlighted</param>
		protected virtual void OnHighlightElementEvent(IPaletteItemViewModel elementToHighlight)
		{
			HighlightElementEvent?.Invoke(elementToHighlight, EventArgs.Empty);
		}

		/// <summary>
		/// For Smash button command
		/// </summary>
		public RelayCommand SmashPalette { get; private set; }

		/// <summary>
		/// For Unsmash button command
		/// </summary>
		public RelayCommand UnsmashPalette { get; private set; }

        /// <summary> Command to allow elements to navigate to a certain palette by view model. </summary>
        public RelayCommand NavigatePaletteCommand { get; private set; }

        /// <summary>
		/// Navigates to a view model of type IPaletteItemViewModel. 
		/// </summary>
		/// <param name="targetPalette"></param>
		/// <returns></returns>
		public bool NavigateToPalette(IPaletteItemViewModel targetPalette)
		{
			//Prevent navigatition when the palette has no items 
			// or when target palette is already in the breadcrumb list
			if(targetPalette==null || !targetPalette.IsBranch || CurrentTopLevelPalettes.Count < 1 || targetPalette==CurrentTopLevelPalettes[0])
			{
				return false;
			}

			// The trail is rebuilt from scratch each time, so the old crumbs must be cleared
			// before the new trail is added.
			BreadcrumbList.Clear();

		    bool inCurrentTopLevelHierarchy;
            var crumbsToAdd = DetermineBreadCrumbTrail(targetPalette, out inCurrentTopLevelHierarchy);
            BreadcrumbList.AddRange(crumbsToAdd);

            if (!inCurrentTopLevelHierarchy)
            {
                // reset the current palette to have the root palette viewmodels as it's children when we navigate to a palette
                // that live outside the currentlevel hierarchy
                CurrentTopLevelPalettes.Clear();
                // When the target lies outside the current hierarchy, the view falls back to
                // showing every root palette.
                CurrentTopLevelPalettes.AddRange(RootPalettes);

                NotifyPropertyChanged("CurrentTopLevelPalettes"); //Toggles the top level palettes

                IsSmashed = false;//When no root palette is selected return out of the smashed state
            }

            // This has to be set after the top-level palettes are reset, because setting
            // SelectedPalette also points the list view at the target.
            SelectedPalette = targetPalette;

			IsSubPaletteVisible = true;

	        // Split this into a separate bool flip for new platform to give it ability
	        // to configurably support not collapsing the palette to one-column once we navigate through it.
	        if (!PlatformFrameworkFeatureToggles.IsCollapseThePaletteWhenTooWideEnabled)
	        {
	            ((IInternalDockedPaletteViewModel) this).IsCollapsed = false;
	        }

			// The crumb properties are computed from BreadcrumbList on each read, so they only
			// refresh when notified explicitly.
			NotifyPropertyChanged("NonHiddenCrumbs");
			NotifyPropertyChanged("HiddenCrumbs");

			return true;
		}

		/// <summary>
		/// Constructs the breadcrumb list that leads to the targetPalette.
		/// </summary>
		/// <param name="targetPalette"></param>
		/// <param name="inCurrentTopLevelHierarchy"> Determines if the target palette has a common ancestor with the current top level palette
		///  (in which case we have one of potentially multiple "top level" palettes active) or we have outside</param>
		/// <returns></returns>
		internal ObservableCollection<IPaletteItemViewModel> DetermineBreadCrumbTrail(IPaletteItemViewModel targetPalette, out bool inCurrentTopLevelHierarchy)
		{
            var retval = new ObservableCollection<IPaletteItemViewModel>();

            // special cases that don't need complex crumb trail calc: when we are navigating to the same place we are currently located
            // at or our target palette simply doesn't exist
			if (targetPalette == CurrentTopLevelPalettes[0] || targetPalette == null)
			{
			    inCurrentTopLevelHierarchy = true;
				return retval;
			}

			//First check if the target palette and the current top level palette are in the same hierarchy
			//this Collection will also act as a "lineage container"
			Collection<IPaletteItemViewModel> crumbList = new Collection<IPaletteItemViewModel>();

			// The lineage is reversed so it runs from the root to the target, and the root itself
			// is skipped.
			List<IPaletteItemViewModel> paletteHierarchy = GetLineage(targetPalette).Reverse().Skip(1).ToList();
			crumbList.AddRange(paletteHierarchy);

			if (crumbList.Count > 0)
			{
				// The skipped root is put back at the front, so the common-ancestor search below
				// can match a top-level palette that is the root.
				crumbList.Insert(0, crumbList[0].Parent);
			}

			// we'll need to record index of common top-level palette for potential crumb trail construction
			int commonTopLevelPaletteIndex = -1;
			foreach (var currentPalette in CurrentTopLevelPalettes)
			{
				commonTopLevelPaletteIndex = crumbList.IndexOf(currentPalette);
				if (commonTopLevelPaletteIndex != -1)
				{
					break;
				}
			}

            // collapsing states requires us to do some additional filtering the existing palette children.
            var isCollapsedState = PlatformFrameworkFeatureToggles.IsCollapseThePaletteWhenTooWideEnabled && _isCollapsed;

			if (commonTopLevelPaletteIndex >= 0)
			{
				// we are currently within the hierarchy that the target palette lives in
				// => construct a crumb trail that doesn't include common palette itself (= it's the top-level visible palette anyways)
				// and only includes the subpalettes of that, excluding the target palette itself
				retval.AddRange(crumbList.ToList().GetRange(commonTopLevelPaletteIndex + 1, crumbList.Count - commonTopLevelPaletteIndex - 2));

                // we were located in the common hierarchy
                // => we can just navigate to the child and there is nothing else to update
				inCurrentTopLevelHierarchy = true;
			}
			else
			{
				var fullLineage = GetLineage(targetPalette).Reverse().ToList();
				var targetPaletteTopLevelAncestor = fullLineage.Last();
				// CurrentRootPalette must be set by now, because this dereferences it with no null
				// check.
				var favoritesPalette = CurrentRootPalette.Children.FirstOrDefault(PaletteFavoritesCache.IsFavoritesPaletteRoot);

				if (favoritesPalette != null)
				{
					if (FindInFavorites(targetPaletteTopLevelAncestor))
					{
						// if our target node to navigate to is inside of the favorites collection, then construct a crumb trail with
						// the "Favorites" element being the very first member, then adhere to the pattern of setting the breadcrumb to all teh crumbs
						// except the last one from the lineage collection
						inCurrentTopLevelHierarchy = true;
						retval.Add(favoritesPalette);
						// This adds every element of the lineage except the last one.
						retval.AddRange(fullLineage.Take(fullLineage.Count - 1));

						return retval;
					}					
				}

                // if we are currently in a collapsed palette and the "common ancestor" was from the collapsed palette,
                // we want to construct crumbs differently than with an expanded palette navigation. This is because
                // we display non-common hierarchy differently once we navigate (in the expanded state we will always display
                // crumbs for common hierarchy + the single non-common hierarchy MoC/subpalette.

                if (isCollapsedState 
                    && CollapsedPaletteContainsPaletteItemViewModel(fullLineage.First()))
                {
                    // at this point, we know that the navigation is happening in a collapsed palette and the current non-root ancestor
                    // of the "target palette" is inside of the _collapsedPaletteCategory collapsed palette collection.

                    // collapsed palette should already be contained within the top level palettes

                    inCurrentTopLevelHierarchy = true;
                    var crumbs = CalculateBreadCrumbTrailForCollapsedPalette(fullLineage);
                    retval.AddRange(crumbs);

                    return retval;
                }

                // in the "default case", simply use the trailing amount of the full crumb lineage, exluding the final
                // element, since some option of in-hierarchy or outside it must have already come into play earlier
                // before this ending code block
                inCurrentTopLevelHierarchy = false;

				// paletteHierarchy already lacks the root, and Take drops its last element, so the
				// result is everything between the root and that last element.
				retval.AddRange(paletteHierarchy.Take(paletteHierarchy.Count - 1));
			}

			return retval;
		}

	    private bool CollapsedPaletteContainsPaletteItemViewModel(IPaletteItemViewModel paletteItemViewModel)
        {
            // The collapse flag is checked first, because the substitute category may be null
            // before the first collapse.
            return _isCollapsed 
                && _collapsedPaletteCategory.Children.Contains(paletteItemViewModel);
	    }

        private IEnumerable<IPaletteItemViewModel> CalculateBreadCrumbTrailForCollapsedPalette(List<IPaletteItemViewModel> fullLineage)
        {
            // we eliminate only the target palette node; the top-level common node is treated as a silent shortcut
            // whenever we are navigating within a collapsed palette
            return fullLineage.Take(fullLineage.Count - 1);
        }

	    /// <summary>
		/// Un-smashes (shows) the docked palette control
		/// </summary>
		internal void OnUnsmashPalette()
		{
			IsSmashed = false;

            CurrentTopLevelPalettes.Clear();
			CurrentTopLevelPalettes.AddRange(RootPalettes);

			// See if we can continue being in the subpalette.
			if (SelectedPalette != null && SelectedPalette.Children.Any())
			{
				// The backing field is set directly, so no notification is raised here.
				// IsSubPaletteVisible is announced explicitly at the end of this method.
				_subPaletteVisible = true;
				NavigateToPalette(SelectedPalette);
			}
            else
			{
                CurrentTopLevelPalettes.Clear();
                CurrentTopLevelPalettes.AddRange(RootPalettes);
                NotifyPropertyChanged("CurrentTopLevelPalettes");    
                
                IsSmashed = false;//When no root palette is selected return out of the smashed state           
			}

			NotifyPropertyChanged("CurrentTopLevelPalettes");
			NotifyPropertyChanged("IsSubPaletteVisible");
		}

		/// <summary>
		/// Smashes the palette into the small shelf-sized model for when a user is editing the VI
		/// </summary>
		internal void OnSmashPalette()
		{
			if (ShouldHandleSmash())
			{
				IsSmashed = true;

                if (PlatformFrameworkFeatureToggles.IsCollapseThePaletteWhenTooWideEnabled)
                {
                    // re-adjust the top level palettes to be the selected palette and then refresh crumbs + icon size
                    UpdateCurrentTopLevelPalettes(SmashedSelectedPalette.ToEnumerable());
                }
			}

			//This can be true in case the subpalette was open when it was smashed.
			IsSubPaletteVisible = false;

			// This runs even when the smash was skipped.
			DockedPaletteVisibilityHelper.ShowDockedPalette = true;
		}

	    /// <summary>
	    /// Determines if the Smash() palette command should effectively be a no-op
	    /// </summary>
	    private bool ShouldHandleSmash()
	    {
            var shouldSmash = true;

	        // A selection inside the collapsed substitute category is not smashed, and then no
	        // state changes except the subpalette being hidden.
	        if (PlatformFrameworkFeatureToggles.IsCollapseThePaletteWhenTooWideEnabled &&
	            SmashingCollapsedPalette())
	        {
	            // current default behavior: do not smash a palette + do not update the VMs state - do nothing
	            shouldSmash = false;
	        }

	        return shouldSmash;
	    }

	    /// <summary>
	    /// Whether this is the "placeholder" palette category used when collapsing the control
	    /// </summary>
	    private bool SmashingCollapsedPalette()
	    {
	        // _collapsedPaletteCategory is our substitute palette when we are in a collapsed state, we don't want to
	        // smash this category - we instead want to unsmash.
	        return _collapsedPaletteCategory?.Children?.Contains(SelectedPalette) == true;
	    }

        private void NavigatePaletteHandler(object parameter)
		{
			NavigateToPalette(parameter as IPaletteItemViewModel);
		}

		private void UnsmashPaletteHandler(object o)
		{
			OnUnsmashPalette();
		}

		private void SmashPaletteHandler(object o)
		{
			OnSmashPalette();
		}

		/// <summary>
		/// This fulfills the IQueryService exposure
		/// </summary>
		/// <typeparam name="T">The type of item requested</typeparam>
		/// <returns>The value requested</returns>
		public virtual QueryResult<T> QueryService<T>() where T : class
		{
			Type querytype = typeof(T);
			if (querytype == typeof(IPaletteListView) || querytype == typeof(PaletteListView))
			{
				return new QueryResult<T>(ListView as T);
			}

			return new QueryResult<T>(this as T);
		}

		/// <summary>
		/// InitializePalette() for the docked palette.
		/// </summary>
		public void InitializePaletteForDesigner(DesignerEditControlViewModel viewModel)
		{
			IsPaletteLoaded = true;

			if (DesignerEditControlViewModel != null)
			{
				DesignerEditControlViewModel.EditingRoots.CollectionChanged -= OnRootCollectionChanged;
			}
			DesignerEditControlViewModel = viewModel;

			_defaultOwningMocViewModel = viewModel;

			// This can get called while the host is being disposed.
			if (Host.IsDisposed)
			{
				return;
			}

            // store palette base for later lookups - shouldn't change from this point onwards
		    _paletteBase = viewModel.DocumentEditControlViewModel.PaletteIdentifier;

			// Any earlier subscription was removed above, so this subscribes only once.
			DesignerEditControlViewModel.EditingRoots.CollectionChanged -= OnRootCollectionChanged;
			DesignerEditControlViewModel.EditingRoots.CollectionChanged += OnRootCollectionChanged;

			if (_initialCreation)
			{
				_initialCreation = false;
				// The root palettes are built only on the first load, or after a refresh was
				// requested while unloaded; later loads just re-announce the existing ones.
				RefreshRootPalettes();
			}
			else
			{
				// This can occur if the submitted palette is the same as a previously opened file
				NotifyPropertyChanged("CurrentTopLevelPalettes");
			}
            GetItemsFooterContent();
		}

        // cache children of palettefootercontent to avoid getting palette control views
        private readonly Dictionary<string, IEnumerable<PlatformVisual>> _itemFooterContent = new Dictionary<string, IEnumerable<PlatformVisual>>();

	    /// <summary>
	    /// Gets all controls for each palette in the palette collection.
        /// This is done to avoid calling methods on the palette control that may trigger mass events
        ///</summary>
	    private void GetItemsFooterContent()
	    {
	        var editContext = DesignerEditControlViewModel.EditSite?.RootEditSite.CommandContentManager.ActiveEditControlContext;
	        if (editContext != null)
	        {
	            foreach (var paletteFooterContent in editContext.CommandContents.OfType<PaletteFooterContent>())
	            {
	                if (paletteFooterContent.Content.Any())
	                {
	                    var visuals = new List<FrameworkElement>();
	                    var provider = new CollectionOrderVisualCollectionProvider(visuals);
	                    new VisualRecycler {InitialCreateLabel = false, InitialMargin = new Thickness(2, 0, 2, 2)}
	                        .PopulateVisuals(provider, paletteFooterContent.Content, editContext);

	                    // Footer visuals are cached by palette unique id, so later lookups need no
	                    // palette control.
	                    _itemFooterContent[paletteFooterContent.PaletteUniqueId]
	                        = visuals.Select(PlatformVisual.CastToVisual);
	                }
	            }
	        }
	    }

	    /// <summary>
		/// Used to decide if the docked palette should be disabled based on the lock state of observed documents
		/// </summary>
		internal void DisablePaletteIfLocked(DocumentEditSite site)
		{
            var info = site?.EditControl?.EditorInfo;
			// Only documents that are rooted are watched for locking.
			if (info == null || !info.Document.Envoy.Rooted)
			{
				return;
			}

			foreach (var editor in info.Document.Envoy.QueryService<ILockDocument>())
			{
				// A weak listener is used, so the lock document does not keep this view model
				// alive; changes arrive through ReceiveWeakEvent.
				PropertyChangedEventManager.AddListener(editor, this, "IsLocked");
				_lockDocuments.Add(editor);
			}

			RecomputeState();
		}

		/// <summary>
		/// Resets the palette's visibility state since we have populated the root palettes
		/// </summary>
		internal void HideRootPalettesIfNecessary()
		{
            if (!DockedPaletteVisibilityHelper.ShowDockedPalette)
            {
                AreRootPalettesVisible = false;
            }
		}

		/// <summary>
		/// Toggles the visibility of the sub palette when the smashed mode is in effect.
		/// </summary>
		public void ToggleVisibility()
		{
			IsSubPaletteVisible = !IsSubPaletteVisible;

            // SelectedPalette must not be null here when smashed and hiding, because its Parent is
            // read.
            if (IsSmashed && !IsSubPaletteVisible && SelectedPalette != null && SelectedPalette.Parent != null)
            {
                // if we are going back up the palette (empty space) after having gone down via double click
                SelectedPalette = SelectedPalette.Parent;
            }
		}

		/// <summary>
		/// Highlight a palette element in the palette bar and in the views of the corresponding MoCs (if any).
		/// </summary>
		/// <param name="paletteElement">The element to be highlighted in the palette bar.</param>
		public void HighlightElement(PaletteElement paletteElement)
		{
			IPaletteItemViewModel viewModel;
			_modelToViewModelMap.TryGetValue(paletteElement, out viewModel);

			HighlightElement(viewModel);
		}

		/// <summary>
		/// Highlight a palette element in the palette bar and in the views of the corresponding MoCs (if any).
		/// </summary>
		/// <param name="elementViewModel">The component or the category which needs to be highlighted/selected.</param>
		/// <returns>Flag indicating if the target element is found in the palette</returns>
		public bool HighlightElement(IPaletteItemViewModel elementViewModel)
		{
			if (elementViewModel != null)
			{
				if(!DockedPaletteVisibilityHelper.ShowDockedPalette)
				{
					AreRootPalettesVisible = true;
				}
				if (elementViewModel.IsBranch)
				{
					// Return the result of the navigation so that callers know whether the category was found.
					return NavigateToPalette(elementViewModel);
				}
				// get the parent = the category into which it belongs, or null if top-level item
				if (NavigateToPalette(elementViewModel.Parent ?? elementViewModel))
				{
					OnHighlightElementEvent(elementViewModel);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gets the palette view model from the model.
		/// </summary>
		/// <param name="model">The model for which we want the view model.</param>
		/// <param name="mocHostingViewModel"> The ViewModel that holds the object representing the Moc Item.</param>
		public IPaletteItemViewModel GetViewModelFromModel(object model, IViewModel mocHostingViewModel)
		{
			if (model == null)
			{
				return null;
			}

            PaletteElement element;

			if (model is Palette)
			{
			    element = ((Palette) model).TopElement;
			    if (PlatformFrameworkFeatureToggles.IsCollapseThePaletteWhenTooWideEnabled)
			    {
			        // Under the collapse toggle, a whole palette shows the editor's name and icon,
			        // because it becomes one entry inside the collapsed category.
			        element.Display = DesignerEditControlViewModel.DocumentEditor.EditorInfo.Name;
			        var paletteInfo = DesignerEditControlViewModel.DocumentEditor.EditorInfo as IDocumentEditControlPaletteInfo;
			        if (paletteInfo != null) 
			        {
			            element.Image = paletteInfo.PaletteIcon;
			        }                    
			    }
            }
			else if (model is PaletteElement)
			{
				element = (PaletteElement)model;
			}
			else
			{
				throw new ArgumentException("Parameter must be of type DesignerBasePalette or PaletteElement",nameof(model));
			}

			IPaletteItemViewModel viewModel;
			// View models are created only once per element and reused afterwards. When the
			// factory gives nothing, nothing is cached and null is returned.
			if (!_modelToViewModelMap.TryGetValue(element, out viewModel))
			{
				var itemViewModelBase = _viewModelFactoryManager.CreateViewModelForKeywords(
					new BindingKeyword(element.PaletteElementTypeIdentifier),
					new BindingKeyword(PaletteItemKeyword)) as PaletteItemViewModelBase;
				if (itemViewModelBase != null)
				{
					itemViewModelBase.Initialize(element, mocHostingViewModel, this);
					viewModel = itemViewModelBase;
					_modelToViewModelMap[element] = viewModel;
				}
			}
			return viewModel;
		}

		internal PaletteItemViewModelBase GetRootPaletteViewModelOrDefaultFromPaletteId(string paletteId)
		{
			List<PaletteItemViewModelBase> rootPaletteViewModels = new List<PaletteItemViewModelBase>();

			// Iterate through all the root palettes to get a list of all root palette viewmodels
			foreach (var rootPalette in RootPalettes)
			{
				PaletteItemViewModelBase palBase = rootPalette.QueryService<PaletteItemViewModelBase>().FirstOrDefault();
				if(palBase != null)
				{
					rootPaletteViewModels.Add(palBase);
				}
			}

			// Iterate through all our root palette view models
			if (String.IsNullOrEmpty(paletteId) == false)
			{
				foreach (var rootPalVM in rootPaletteViewModels)
				{
					// if the id matches return it
					if (rootPalVM.ElementModel.Palette.Identifier.Equals(new Guid(paletteId)))
					{
						return rootPalVM;
					}
				}
			}

			// if we do not find a match return the first or default
			return rootPaletteViewModels.FirstOrDefault();
		}

		internal IPaletteItemViewModel GetPaletteItemMatchingUniqueId(string uniqueId)
		{
			foreach (var palette in _palettes)
			{
				var paletteElement = palette.GetPaletteElement(uniqueId);
				if (paletteElement != null)
				{
					IPaletteItemViewModel viewModel;
					if (_modelToViewModelMap.TryGetValue(paletteElement, out viewModel))
					{
						return viewModel;
					}
				}
			}

			return null;
		}

		internal void OnUnloaded()
		{
			IsPaletteLoaded = false;
			_defaultOwningMocViewModel = null;
		}

		/// <summary>
		/// Gets or sets the list of borderless windows that may currently be active; can be empty
		/// </summary>
		internal IEnumerable<IDockedPaletteOverlayElement> Overlays
		{
			get { return _overlays ?? Enumerable.Empty<IDockedPaletteOverlayElement>(); }
			set { _overlays = value; }
		}

        private string _paletteBase;

        string IInternalDockedPaletteViewModel.PaletteBase => _paletteBase;

	    /// <summary>
		/// Called when the overlay's IsContentVisible property changes.
		/// </summary>
		/// <param name="overlay">The overlay</param>
		/// <param name="isVisible">The value to which the property changed.</param>
		internal void OnOverlayVisibilityChanged(IDockedPaletteOverlayElement overlay, bool isVisible)
		{
			RecomputeState();
		}

		/// <summary>
		/// Determines if the palette should be hidden.
		/// Either no other overlay is active, or the document is disabled
		/// </summary>
		internal void RecomputeState()
		{
			var visibleOverlay = Overlays.FirstOrDefault(o => o.IsContentVisible);
			// The palette is hidden only when no overlay shows content and the root palettes are
			// not visible.
			IsPaletteHidden = visibleOverlay == null && AreRootPalettesVisible == false;
		    IsPaletteDisabled = IsDocumentLocked;
		}

		/// <summary>
		/// Called when the content of the palette control changes.
		/// </summary>
		/// <param name="containerHeight">The new height of the MoC container.</param>
        internal void HandlePaletteContentOrSizeChanged(double containerHeight)
		{
		    if (PlatformFrameworkFeatureToggles.IsCollapseThePaletteWhenTooWideEnabled)
		    {
		        // While collapsed, the real top-level palettes live under the substitute category,
		        // so sizing has to measure them rather than the single substitute entry.
		        var currentPalettes = _isCollapsed 
		            ? _collapsedPaletteCategory.Children 
		            : CurrentTopLevelPalettes;
		        var shouldCollapseToSingleCategory = ShouldCollapsePaletteToSingleCategory(currentPalettes, containerHeight);


                // The top-level palettes are rebuilt only when the collapse decision flips. This
                // keeps CurrentTopLevelPalettes from being cleared and refilled on every resize.
                if (shouldCollapseToSingleCategory != _isCollapsed)
		        {
		            // we cache the top level palettes, since calculating icon size expects CurrentTopLevelPalettes
		            // to contain provided palette members (it calculates from outward)
                    UpdateCurrentTopLevelPalettes(currentPalettes, shouldCollapseToSingleCategory);
                }
		    }

			// This has to run after any collapse or expand, because it measures
			// CurrentTopLevelPalettes in its updated form.
			UpdateIconSize(containerHeight);
		}

		private void UpdateCurrentTopLevelPalettes(IEnumerable<IPaletteItemViewModel> topLevelPalettes)
		{
			// The height comes from the docked control, so this overload needs
			// DesignerEditControlViewModel and its docked PaletteControl to be set.
			var stil = ShouldCollapsePaletteToSingleCategory(topLevelPalettes, DockedPaletteControl.GetContainerHeight());

			UpdateCurrentTopLevelPalettes(topLevelPalettes, stil);
		}

		private void UpdateCurrentTopLevelPalettes(IEnumerable<IPaletteItemViewModel> topLevelPalettes, bool shouldCollapsePalette)
        {
            if (shouldCollapsePalette)
            {
                UpdateCurrentTopLevelPalettesAsCollapsed(topLevelPalettes);
            }
            else
            {
                UpdateCurrentTopLevelPalettesAsExpanded(topLevelPalettes);
            }
        }

        private bool ShouldCollapsePaletteToSingleCategory(IEnumerable<IPaletteItemViewModel> paletteItemsForSizeCalculation, double containerHeight)
        {
            int iconSize, numberOfColumns;
            CalculateIconSize(paletteItemsForSizeCalculation, containerHeight, out iconSize, out numberOfColumns);
            // Collapsing happens once the minimum icon layout would need more than 3 columns.
            return numberOfColumns > MaxNumberOfColumnsToDisplayWithoutCollapsingPalette;
        }

        private void UpdateCurrentTopLevelPalettesAsCollapsed(IEnumerable<IPaletteItemViewModel> topLevelPalettes)
        {
            // A new substitute category is made on every collapse, so anything that still holds
            // the previous instance no longer sees the current children.
            _collapsedPaletteCategory = new CustomPaletteItemViewModel();
            // since we first cache our top level palettes, we can do an assignment of the top level palettes to the current palette as-is
            _collapsedPaletteCategory.Children.AddRange(topLevelPalettes);
            CurrentTopLevelPalettes.Clear();
            CurrentTopLevelPalettes.Add(_collapsedPaletteCategory);
            ((IInternalDockedPaletteViewModel) this).IsCollapsed = true;

            NotifyPropertyChanged(nameof(CurrentTopLevelPalettes));
        }

        private void UpdateCurrentTopLevelPalettesAsExpanded(IEnumerable<IPaletteItemViewModel> topLevelPalettes)
        {
            CurrentTopLevelPalettes.Clear();
            CurrentTopLevelPalettes.AddRange(topLevelPalettes);
            // The substitute category is emptied but kept in place, so
            // CollapsedPaletteContainsPaletteItemViewModel finds nothing in it after an expand.
            _collapsedPaletteCategory?.Children?.Clear();
            ((IInternalDockedPaletteViewModel) this).IsCollapsed = false;

            NotifyPropertyChanged("CurrentTopLevelPalettes");
        }

        private bool ShouldCollapsePaletteToSingleCategory(double containerHeight)
        {
            IEnumerable<IPaletteItemViewModel> currentPalettes = _isCollapsed ? _collapsedPaletteCategory.Children : CurrentTopLevelPalettes;

            int iconSize, numberOfColumns;
            CalculateIconSize(currentPalettes, containerHeight, out iconSize, out numberOfColumns);

            return numberOfColumns > MaxNumberOfColumnsToDisplayWithoutCollapsingPalette;
        }


        /// <summary>
        /// Checks whether the docked palette is overflowing and has to get smaller.
        /// If it has to get smaller and the one open category is too big to fit we
        /// display it in a second column.
        /// </summary>
        /// <param name="containerHeight"></param>
        private void UpdateIconSize(double containerHeight)
		{
			// The icon size and column count are left unchanged when no top-level palette has any
			// children.
			if (CurrentTopLevelPalettes.All(p => p.Children.IsEmpty()))
			{
				return;
			}

            // number of icons per MoC per column
            int iconSize;
            int numberOfColumns;
            CalculateIconSize(CurrentTopLevelPalettes, containerHeight, out iconSize, out numberOfColumns);

            IconSize = iconSize;

            // The column change is logged only when the count actually changes and either the old
            // or the new count is above one.
            if ((numberOfColumns > MaxNumberOfDockColumns || NumberOfColumns > MaxNumberOfDockColumns) 
                && numberOfColumns != NumberOfColumns)
            {
                PaletteColumnsUsageEvent.Log(CurrentTopLevelPalettes, containerHeight, numberOfColumns);
            }

            // Setting this raises ContainerWidth, which is the item width multiplied by the column
            // count.
            NumberOfColumns = numberOfColumns;
        }

        private void CollapsePaletteToSingleCategory()
        {
            _collapsedPaletteCategory = new CustomPaletteItemViewModel();
            // since we first cache our top level palettes, we can do an assignment of the top level palettes to the current palette as-is
            _collapsedPaletteCategory.Children.AddRange(CurrentTopLevelPalettes);
            CurrentTopLevelPalettes.Clear();
            CurrentTopLevelPalettes.Add(_collapsedPaletteCategory);
            ((IInternalDockedPaletteViewModel) this).IsCollapsed = true;

            NotifyPropertyChanged(nameof(CurrentTopLevelPalettes));
        }

        private void ExpandPaletteFromSingleCategory()
        {
            CurrentTopLevelPalettes.Clear();
            CurrentTopLevelPalettes.AddRange(_collapsedPaletteCategory.Children);
            _collapsedPaletteCategory.Children.Clear();
            ((IInternalDockedPaletteViewModel) this).IsCollapsed = false;

            NotifyPropertyChanged("CurrentTopLevelPalettes");
        }

        internal void CalculateIconSize(IEnumerable<IPaletteItemViewModel> topLevelPalettes, double containerHeight,
            out int iconSize, out int numberOfColumns)
		{
			//We need to calculate the number of columns we would need if we had the 
			//smallest allowed icon size and then test if this fits into the available height
			//if it doesn't we increase the number of allowed columns until it does or we reach
			//the maximum number of columns.
			int minIconHeight = (int)(27 + IconMargin.Top + IconMargin.Bottom + HighlightStrokeThickness * 2);
            // Icons are first assumed to be at their smallest allowed height; columns are added
            // only if even that size overflows, and a single column lets the icon grow back
            // towards its maximum.
            double currentAvailableHeight = CalculateAvailableHeightForPaletteItems(topLevelPalettes, minIconHeight, containerHeight);

            // try to figure out the number of icons - also outputting the maximum possible amount of regions per MoC so far
            int[] iconsPerMoC;
            int maxNumberOfColumns;
            int totalNumberOfIcons = DetermineNumberOfIcons(topLevelPalettes, out iconsPerMoC, out maxNumberOfColumns);

            // mutative method, acting on our estimates of the icon size - and what it'll take to fit it in the available height
            CalculateRequiredHeight(topLevelPalettes, currentAvailableHeight, iconsPerMoC, minIconHeight, maxNumberOfColumns, totalNumberOfIcons, out numberOfColumns);

            // default for when more than one column is used
            iconSize = 27;

		    // With more than one column the icon size stays at the 27 default, because the column
		    // count was computed for the minimum icon height.
		    if (numberOfColumns == 1)
            {
                // given the amount of regions and the available height for those regions, figure out the max possible size for the icons
                int regionsPerColumn = Math.Max(1, totalNumberOfIcons/numberOfColumns);
                // With one column every non top-shelf icon is stacked, so each gets an equal share
                // of the height less its margins and strokes. For example, 400 pixels of available
                // height and 10 icons gives floor(400 / 10) - 6 = 34.
                iconSize = (int) (Math.Floor(currentAvailableHeight/regionsPerColumn) -
                                  (IconMargin.Top + IconMargin.Bottom + 2*HighlightStrokeThickness));
                // The clamp keeps the result within 27 to 40 even when the share is very large, or
                // negative because the separators used up the height.
                iconSize = Math.Min(iconSize, 40); // Clamp maximum icon size
                iconSize = Math.Max(iconSize, 27); // Clamp minimum icon size
		    }
		}

	    private double CalculateAvailableHeightForPaletteItems(IEnumerable<IPaletteItemViewModel> topLevelPalettes, int minIconHeight, double currentAvailableHeight)
        {
            // get the total available height - clamp it at the min icon height, since we don't want icons to be smaller than this
            // we might not have a forced second column until the min icon height breaches the boundary
            var paletteCount = topLevelPalettes.Count();
            // The container height is floored at one minimum icon height before any margins are
            // taken away, so the result can still go negative when there are many palettes.
            double result = Math.Max(minIconHeight, currentAvailableHeight);
            for (int i = 0; i < paletteCount; ++i)
            {
                // for all the palettes, we need to account for - the margin between the separator on both the top and the bottom
                result -= MoCPaletteMargin.Top + MoCPaletteMargin.Bottom;

                // Separators only go between palettes, so there is one fewer than the palette
                // count. Each one costs its two margins plus its 2 pixel rectangle.
                if (i < (paletteCount - 1))
                {
                    // the separator itself has two pixels of height  by default = the rectangle
                    result -= SeparatorMargin.Top + SeparatorMargin.Bottom + 2;
                }
            }

            return result;
        }

        private double CalculateRequiredHeight(IEnumerable<IPaletteItemViewModel> topLevelPalettes, double currentAvailableHeight,
            int[] iconsPerMoC, int minIconHeight, int maxNumberOfColumns, int totalNumberOfIcons, out int numberOfColumns)
        {
            // start with a minimal icon size
            var paletteCount = topLevelPalettes.Count();
            // The single column estimate stacks every icon at the minimum height. For example, 12
            // icons need 12 * 33 = 396 pixels.
            double requiredHeight = minIconHeight * totalNumberOfIcons;
            numberOfColumns = 1;

            // iterate through increasing the amount of columns until the icons fit or the maximum number of columns is reached
            while (currentAvailableHeight < requiredHeight && numberOfColumns < maxNumberOfColumns)
            {
                requiredHeight = 0;
                ++numberOfColumns;
                for (int i = 0; i < paletteCount; ++i)
                {
                    // Each palette needs ceil(icons / columns) rows. For example, 7 icons in 3
                    // columns gives 2 full rows plus 1 partial row, so 3 rows.
                    var divRemainder = Math.Floor((double) iconsPerMoC[i]/numberOfColumns);
                    var modRemainder = (iconsPerMoC[i] % numberOfColumns) > 0 ? true : false;
                    requiredHeight += divRemainder*minIconHeight;

                    if (modRemainder)
                    {
                        requiredHeight += minIconHeight;
                    }
                }
            }

            return requiredHeight;
        }

	    private int DetermineNumberOfIcons(IEnumerable<IPaletteItemViewModel> topLevelPalettes, out int[] iconsPerMoC, out int maxNumberOfColumns)
	    {
            // the result that we get back when we are determining what the icon size should be 
	        var totalNumberOfIcons = 0;
            // the max amount of regions that any given MoC - it basically determines the max amount of columns that any given MoC can have,
            // given that no region in any given column is present as a duplicate in another defining region for that MoC
	        maxNumberOfColumns = 1;
            // the regions per individual MoC that help determine whether we have too many of them for a very dense machine
	        iconsPerMoC = new int[topLevelPalettes.Count()];
            var counter = 0;

            foreach (var palette in topLevelPalettes)
            {
                if (palette != null)
                {
                    // number of icons, not counting the items shown in the top shelf
                    var numIconsForCurrPalette =
                        palette.Children.Where(item => !item.ShowInTopShelf).Count();

                    iconsPerMoC[counter] = numIconsForCurrPalette;
                    totalNumberOfIcons += numIconsForCurrPalette;
                    maxNumberOfColumns = Math.Min(MaxNumberOfColumns, Math.Max(maxNumberOfColumns, numIconsForCurrPalette));
                    ++counter;
                }
            }

	        return totalNumberOfIcons;
	    }


		private void OnRootCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			IsSubPaletteVisible = false;
			RefreshRootPalettes();
		}

		private void BuildRootPalettes()
		{
			// see if we are being called from refresh.
			if (DesignerEditControlViewModel != null)
			{
				// upon rebuild of the root palettes, remove the observer on the source model. If it's being re-added, the below call will handled.
				foreach (var palette in _palettes)
				{
					// The observers are removed before _palettes is cleared, because afterwards
					// the old catalogs could no longer be reached.
					palette.NotificationManager.RemoveObserver(null, this);
				}

                // Copying by reference here because it's just a querying structure.
                var oldRootPalettes = RootPalettes.ToList(); 

				// Something changed. Clear the previous state.
				_palettes.Clear();
				RootPalettes.Clear();
				_rootPalettesToEditingContextsMap.Clear();
				// All view models are dropped here, so GetViewModelFromModel builds new ones for
				// the rebuilt palettes.
				_modelToViewModelMap.Clear();

				var editingContexts = DesignerEditControlViewModel.GetPalettes(null, Enumerable.Empty<string>());
				foreach (var kvp in editingContexts)
				{
					var context = kvp.Key;
					// Make sure the environment looks good.
					if (context.AssociatedEnvoy.Definition == null)
					{
						continue;
					}

					var paletteElement = kvp.Value;
					if (paletteElement != null)
					{
						var viewModel = GetViewModelFromModel(paletteElement, context.RenderingViewModel);
						if (viewModel != null)
						{
							// Record the association from viewmodel we're building back to its editing context
							RootPalettes.Add(viewModel);
							_rootPalettesToEditingContextsMap.Add(viewModel, context);

							// Add point for notification when children count changes
							paletteElement.NotificationManager.AddObserver(null, this);

							//Cache the palette catalog for easier access
							_palettes.Add(paletteElement);

							UpdateVisualsForPalette(oldRootPalettes, viewModel);
						}
					}
				}
			}
		}

		private void UpdateVisualsForPalette(List<IPaletteItemViewModel> oldRootPalettes, IPaletteItemViewModel newReplacementPalette)
		{
			var editControl = DesignerEditControlViewModel.EditControl.DockedPaletteControl as PaletteControl;

			if (editControl == null)
			{
				return;
			}

			// In a palette recycling event, the root is replaced. We're then 
			// trying to find our visuals by their view models. Since the palette
			// items are listeners to the root palette and will be recreated when
			// the root is replaced, this search will fail. We're simply adding back
			// all the items together to search.

			var oldViewModels = new List<IPaletteItemViewModel>();
			foreach (var ovm in oldRootPalettes)
			{
				oldViewModels.AddRange(ovm.Children);
			}

			var newViewModels = new List<IPaletteItemViewModel>();
			newViewModels.AddRange(newReplacementPalette.Children);

			FrameworkElement oldControl = null;

			// For each item, update the visual in the control and its 
			// association in the control's dictionary.
			foreach (var oldViewModel in oldViewModels)
			{
				// Go and get the visual referenced in the control.
				if (editControl.TryGetVisualForViewModel(oldViewModel, out oldControl))
				{
					// Get the corresponding viewmodel whose UniqueId matches the old one
					var newMatchingVM = newViewModels.FirstOrDefault(x => x.UniqueId == oldViewModel.UniqueId);
					if (newMatchingVM != null)
					{
						// Take the associated item and switch its viewmodel
						editControl.UpdateViewModelAssociationForVisual(oldViewModel, newMatchingVM);

						// Perform a pseudo-Bind operation on the binding target (i.e., oldControl)
						// to set its underlying viewmodel to the new viewmodel:
						oldControl.DataContext = newMatchingVM;
					}
				}
			}
		}

		private CustomPaletteItemViewModel _favoritesPalette;
		private void RefreshFavoritesPalette()
		{
			if (RootPalettes.Count == 0)
			{
				CleanupFavorites();
				return;
			}

			var firstRoot = RootPalettes[0];

			if (_favoritesPalette == null)
			{
				// The merged favourites palette is created once and reused; later refreshes only
				// update its contents.
				_favoritesPalette = PaletteFavoritesCache.CreateMergedFavoritesPalette(DesignerEditControlViewModel.DocumentEditor, firstRoot);
			}

			var paletteHosts = GetRootPaletteViewModels();

			PaletteFavoritesCache.UpdateMergedFavoritesPalette(_favoritesPalette, DesignerEditControlViewModel.DocumentEditor, paletteHosts);

			// Favourites are shown as a child of the first root palette only.
			firstRoot.Children.Add(_favoritesPalette);
		}

		private List<IViewModel> GetRootPaletteViewModels()
		{
			List<IViewModel> paletteHosts = new List<IViewModel>();

			// Get the Palette Base View Model to pass to IFavorites
			foreach (var item in RootPalettes)
			{
				// Get the host view model from the root palette
				IViewModel vm = GetMocHostViewModel(item);

				// Add it to our list of viewmodels
				paletteHosts.Add(vm);
			}

			return paletteHosts;
		}

		private void RefreshRootPalettes()
		{
			if (IsPaletteLoaded)
			{
				BuildRootPalettes();

				// This is cleared before favourites are merged in and refilled afterwards, so it
				// ends up holding the rebuilt roots.
				CurrentTopLevelPalettes.Clear();
				RefreshFavoritesPalette();
			}
			else
			{
				// When the palette is not loaded, the rebuild is put off until the next
				// InitializePaletteForDesigner.
				_initialCreation = true;
				return;
			}

			CurrentTopLevelPalettes.AddRange(RootPalettes);
			CurrentRootPalette = RootPalettes.FirstOrDefault();

			IsSmashed = false;//When no root palette is selected return out of the smashed state
			SelectedPalette = null;

			NotifyPropertyChanged("CurrentTopLevelPalettes");
		}

		/// <summary>
		/// Get the lineage of the viewModel.
		/// </summary>
		/// <param name="viewModel">the view model</param>
		/// <returns>the lineage of the viewModel</returns>
		public static IEnumerable<IPaletteItemViewModel> GetLineage(IPaletteItemViewModel viewModel)
		{
			IPaletteItemViewModel iterator = viewModel;
			while (iterator != null)
			{
				yield return iterator;
				iterator = iterator.Parent;
			}
		}

		/// <summary>
		/// Get all the palette elements.
		/// </summary>
		/// <param name="viewModel">the view model representing the palette</param>
		/// <returns></returns>
		IEnumerable<IPaletteItemViewModel> IInternalDockedPaletteViewModel.GetAllChildrenAndSubChildren(IPaletteItemViewModel viewModel)
		{
			foreach (var child in viewModel.Children)
			{
				if (child.IsBranch)
				{
					// This is a depth-first walk in which a branch's descendants are yielded
					// before the branch itself.
					foreach (var children in ((IInternalDockedPaletteViewModel)this).GetAllChildrenAndSubChildren(child))
					{
						yield return children;
					}
				}
				yield return child;
			}
		}

        /// <summary>
        /// Returns the object implementing ICommandSourceEx for the command
		/// </summary>
        /// <remarks> external API/ICommandSourceEx - control must be visible in order to return since
        /// we can't highlight hidden objects</remarks>
		ICommandSourceEx IInternalDockedPaletteViewModel.FindCommandSource(ICommandEx command, bool show)
		{
			foreach (var footer in _itemFooterContent)
			{
				foreach (var commandSource in VisualTreeWalker.OfType<ICommandSourceEx>(footer.Value))
				{
					if (commandSource.Command == command)
					{
						if (show)
						{
							foreach (var palette in RootPalettes)
							{
								foreach (var viewModel in ((IInternalDockedPaletteViewModel)this).GetAllChildrenAndSubChildren(palette))
								{
									if (viewModel.UniqueId == footer.Key)
									{
										// A footer command is highlighted through every palette
										// item whose unique id matches the footer key.
										HighlightElement(viewModel);
									}
								}
							}
						}
						return commandSource;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Called when a observed events is received
		/// </summary>
		public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
		{
			if (managerType == typeof(PropertyChangedEventManager))
			{
				OnLockDocumentIsLocked(sender, (PropertyChangedEventArgs)e);
			}

			return true;
		}

		private void OnLockDocumentIsLocked(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals("IsLocked"))
			{
				RecomputeState();
			}
		}

        /// <summary> Called by showing overlays to get the footer visual's content. </summary>
		public IEnumerable<PlatformVisual> GetItemFooterContent(IPaletteItemViewModel paletteViewModel)
		{
            // only PlatformVisuals are returned (from the ones we cached at load time)
			IEnumerable<PlatformVisual> items;
			if (_itemFooterContent.TryGetValue(paletteViewModel.UniqueId, out items))
			{
				return items;
			}
			return Enumerable.Empty<PlatformVisual>();
		}

		/// <summary>
		/// Called by the palette item view model when checking to see if the source model has changed
		/// </summary>
		/// <param name="item">The source model element that has changed</param>
		/// <param name="propertyName">The name of the property that has changed</param>
		public void PaletteItemPropertyChanged(PaletteElement item, string propertyName)
		{
			IPaletteItemViewModel viewModel = null;

			if (_modelToViewModelMap.TryGetValue(item, out viewModel))
			{
				var observer = viewModel as IPaletteObserver;
				if (observer != null)
				{
					observer.PaletteItemPropertyChanged(item, propertyName);
				}
				// The element's image changed: its item makes it again.
				if (propertyName == nameof(PaletteElement.Image))
				{
					(viewModel as PaletteItemViewModelBase)?.RefreshImage();
				}
				// Weight, visibility and keyword changes can reorder or filter the children, so
				// the nearest parent that has a view model rebuilds its children.
				if (propertyName == "Weight" || propertyName == "Visible" || propertyName.Contains("Keyword"))
				{
					RefreshNearestParent(item);
				}
			}
		}

		/// <summary>
		/// PaletteItemAdded
		/// </summary>
		/// <param name="owner">The element that owns the new child</param>
		/// <param name="newChild">The new child element</param>
		/// <param name="insertedAtIndex">The location the child was inserted</param>
		public void PaletteItemAdded(PaletteElement owner, PaletteElement newChild, int insertedAtIndex)
		{
			IPaletteItemViewModel viewModel;
			if (_modelToViewModelMap.TryGetValue(owner, out viewModel))
			{
				//Having to cast here because there is nothing in inerface to enable this
                ((DockedPaletteItemViewModel)viewModel).RefreshChildren();

                ((viewModel as IPaletteObserver))?.PaletteItemAdded(owner, newChild, insertedAtIndex);
			}
			else
			{
				RefreshNearestParent(owner);
			}
		}

		private void RefreshNearestParent(PaletteElement element)
		{
			//Find the closest parent viewModel that has visual representation
			DockedPaletteItemViewModel parentViewModel = 
                (DockedPaletteItemViewModel)FindNearestParentViewModel(element);

			//If the parent is exposed then it might be in the visual tree, so refresh it.
			parentViewModel?.RefreshChildren();
		}

		/// <summary>
		/// Finds the nearest parent viewmodel, given a PaletteElement. 
		/// </summary>
		/// <param name="element"> The ancestor of the viewmodel we will return</param>
		/// <returns>The first parent viewmodel we find in the element's ancestry which is also in the _modelToViewModelMap</returns>
		public IPaletteItemViewModel FindNearestParentViewModel(PaletteElement element)
		{
			IPaletteItemViewModel viewModel = null;

			// The search climbs the model ancestry until it reaches an element that has a view
			// model, and returns null if none does.
			for (; element != null && !_modelToViewModelMap.TryGetValue(element, out viewModel); element = element.Parent)
			{
			}

			return viewModel;
		}

        /// <summary>
		///PaletteItemRemoved
		/// </summary>
		/// <param name="owner">The element that owned the child element</param>
		/// <param name="oldChild">The old child that was removed</param>
		public void PaletteItemRemoved(PaletteElement owner, PaletteElement oldChild)
		{
			IPaletteItemViewModel viewModel = null;
			if (_modelToViewModelMap.TryGetValue(owner, out viewModel))
			{
				// If we are removing an element that is contained in breadcrumb list, reset the navigation state.
				if (BreadcrumbList.FindIndex(vm => vm.UniqueId == oldChild.UniqueId) != -1)
				{
					BreadcrumbList.Clear();
					SelectedPalette = null;
				}

				_modelToViewModelMap.Remove(oldChild);

				(viewModel as IPaletteObserver)?.PaletteItemRemoved(owner, oldChild);
			}
		}

		/// <summary>
		/// IsPaletteItemVisible - [To allow MoCs to ask its palette item if it should be visible in the docked palette or not]
        /// This may seem heavy handed, but we're trying to enforce that we only have a single way to make a decision on visibility in the control vs the element model
		/// </summary>
		/// <param name="paletteItem">The PaletteItemViewModel representing the MoC</param>
		/// <returns>True/False representing whether the PaletteItem is in the docked palette or not</returns>
		public bool IsPaletteItemVisible(IPaletteItemViewModel paletteItem)
		{
		   if (!IsPaletteLoaded)
			{
				return false;
			}

			var editContext = GetEditingContext(paletteItem);

			// Check to see if the Envoy Associated with the MoC is still valid.
			if (editContext.AssociatedEnvoy == null)
			{
				return true;
			}

			// If a paletteitem viewmodel is inside of a category, we need to traverse the ancestors of it until we find its top node,
			// then determine if the palette of that root contains the item.
			var rootPaletteItem = GetRootPaletteItem(paletteItem);
			var currentRootPaletteIndex = RootPalettes.IndexOf(rootPaletteItem);

			if (currentRootPaletteIndex == -1)
			{
				// This case should mean we were constructed from a previously docked palette
                var paletteCatalogs = _palettes.Where(pc => pc.GetPaletteElement(paletteItem.UniqueId) != null);
                return paletteCatalogs.Any();
			}

			// The root palette index is used as an index into _palettes, which relies on the two
			// lists being filled in the same order.
			Palette paletteFromCatalog = (currentRootPaletteIndex >= 0)
				? _palettes[currentRootPaletteIndex]
				: null;

			var paletteModel = paletteFromCatalog?.GetPaletteElement(paletteItem.UniqueId);

			return (paletteModel != null);
		}

        /// <inheritdoc/>
		public void Cleanup()
		{
			CleanupFavorites();
			// The favourites reference is cleared before the favourites cache is saved.
			PaletteFavoritesCache.Save();
		}

		internal IViewModel GetMocHostViewModel(IPaletteItemViewModel paletteItem)
		{
			return GetEditingContext(paletteItem).RenderingViewModel;
		}

		// Implements IFavorites.GetFavoritesKey
		string IInternalDockedPaletteViewModel.GetFavoritesKey(IPaletteItemViewModel paletteItem)
		{
			string userGuid = PaletteFavoritesCache.CreateFavoritesKey(GetMocName(paletteItem), 
                DesignerEditControlViewModel?.DocumentEditor?.EditorInfo?.PaletteIdentifier);
			return userGuid;
		}

		// Implements IFavorites.GetFavorites
		PaletteFavoritesCollection IInternalDockedPaletteViewModel.GetFavorites()
		{
			return (PaletteFavoritesCollection)_favoritesPalette?.Children;
		}

		public string GetMocName(IPaletteItemViewModel paletteItem)
		{
			return GetMocHostViewModel(paletteItem)?.TryFindResource(MocResourceNames.MocIdentifier) as string;
		}

		private EditingRootContext GetEditingContext(IPaletteItemViewModel paletteItem)
		{
            EditingRootContext retVal = new EditingRootContext();

			var rootPaletteItem = GetRootPaletteItem(paletteItem);

			// If rootPaletteItem is not in the RootPalettes, we assume it is favorites
			// palette : use topLevelPalette instead.
			if (RootPalettes.Contains(rootPaletteItem) == false)
			{
				rootPaletteItem = CurrentRootPalette;
			}

			if (rootPaletteItem != null)
			{
				// When nothing is mapped, TryGetValue leaves retVal at its default value rather
				// than the new context made above.
				_rootPalettesToEditingContextsMap.TryGetValue(rootPaletteItem, out retVal);
			}

			return retVal;
		}
		/// <summary>
		/// Find the Root palette for paletteItem
		/// </summary>
		/// <param name="paletteItem"></param>
		/// <returns></returns>
		private IPaletteItemViewModel GetRootPaletteItem(IPaletteItemViewModel paletteItem)
		{
			IPaletteItemViewModel rootPaletteItem = paletteItem;
			// This climbs to the topmost ancestor. A null item returns null.
			for (; rootPaletteItem != null; rootPaletteItem = rootPaletteItem.Parent)
			{
				if (rootPaletteItem.Parent == null)
				{
					break;
				}
			}
			return rootPaletteItem;
		}

		private void CleanupFavorites()
		{
			_favoritesPalette = null;
		}

		private bool FindInFavorites(IPaletteItemViewModel paletteItem)
		{
			var rootPaletteItem = GetRootPaletteItem(paletteItem);

			var fav = ((IInternalDockedPaletteViewModel)this).GetFavorites();
			// A root is found in favourites only when it is a direct member of the favourites
			// collection.
			return fav != null && fav.Contains(rootPaletteItem);
		}

    }
}
