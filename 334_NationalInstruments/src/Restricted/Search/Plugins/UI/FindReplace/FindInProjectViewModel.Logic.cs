using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content;
using NationalInstruments.Restricted.Search.Plugins.Logging;
using NationalInstruments.Restricted.Search.Plugins.SearchPlugin.Reference;
using NationalInstruments.Search;
using NationalInstruments.Search.Plugins.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
    /// <summary>
    /// View model for creating a new find in project tab that search a project
    /// </summary>
    public class FindInProjectViewModel : FindViewModelBase
    {
        /// <summary>
        /// Fixed window identifier passed to SearchContentHelper for every search this view model
        /// starts.
        /// </summary>
        private readonly Guid _windowId = new Guid("{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}");

        private bool _isProjectResultsVisible;

        private bool _isFocusedOnRightColumn;

        private bool _isNoResultsHintVisible;

        private bool _isWaiting;

        private bool _isFindInstancesOnAllTargetsOptionVisible;

        private int _selectedIndex;

        private string _findAllInstancesTitle;

        private string _findInstanceOnAllTargets;

        private string _findAllInstanceSourceLocation;

        private string _findInstanceType;

        private IProgress<IHitListHolder> _currentSearchContentProgress;

        /// <summary>
        /// Held weakly so this panel does not keep the envoy alive. If the envoy is collected,
        /// FindInstancesOnAllTargetsAsync does nothing.
        /// </summary>
        private WeakReference _findAllInstancesForEnvoy;

        private CollectionViewSource _categoriesViewSource;
        /// <summary>
        /// When true, SearchProgressChangedHandler reads the "Project Text Content" category
        /// instead of CategoryId. Both find entry points set it before their search starts.
        /// </summary>
        private bool _searchAfterEnvoyAndName;

        /// <summary>
        /// Constructs a <see cref="FindInProjectViewModel"/>
        /// </summary>
        public FindInProjectViewModel(DocumentEditSite editSite) : base(editSite)
        {
            SearchContentHelper = new SearchContentHelper(Host, _windowId);
            Categories = new ObservableCollection<CategoryViewModel>();

            // IsFindAllInstancesVisible is derived from SearchType, so bindings must hear about it
            // whenever SearchType changes.
            PropertyChanged += (sender, e) =>
            {
                // Updates Find All Instances Tab context dependent tooltips in UI
                if (e.PropertyName == nameof(SearchType))
                {
                    NotifyPropertyChanged(nameof(IsFindAllInstancesVisible));
                }
            };
        }

        /// <summary>
        /// Returns true if this search view is for Find All Instances properties, otherwise returns false
        /// </summary>
        public bool IsFindAllInstancesVisible => SearchType == SearchType.Reference;

        /// <summary>
        /// <see cref="FindViewModelBase.CategoryId"/>
        /// </summary>
        public override string CategoryId => SearchType == SearchType.PlainText ? "Project Text Content" : "Reference";

        /// <summary>
        /// Property that is set if there are categories and the left column is focused or a hit is selected.
        /// </summary>
        internal bool IsHighlightOnResultsList => Categories.Count > 0 && (!IsFocusedOnRightColumn || (SelectedCategory is not null && SelectedCategory.SelectedIndex > -1));

        /// <summary>
        /// Gets or sets the selected project result.
        /// </summary>
        public int SelectedIndex
        {
            get => _selectedIndex;

            set
            {
                _selectedIndex = value;
                NotifyPropertyChanged(nameof(SelectedIndex));
            }
        }

        /// <summary>
        /// This is null when the view has no current item, for example while Categories is empty.
        /// </summary>
        private CategoryViewModel SelectedCategory => (CategoryViewModel)CategoriesView.CurrentItem;

        /// <summary>
        /// Gets or sets the property that tells if there's search results to show
        /// </summary>
        public bool IsProjectResultsVisible
        {
            get => _isProjectResultsVisible;

            set
            {
                _isProjectResultsVisible = value;
                NotifyPropertyChanged(nameof(IsProjectResultsVisible));
            }
        }

        /// <summary>
        /// Gets or sets whether if the search category in the right column is focused
        /// </summary>
        public bool IsFocusedOnRightColumn
        {
            get => _isFocusedOnRightColumn;

            set
            {
                _isFocusedOnRightColumn = value;
                NotifyPropertyChanged(nameof(IsFocusedOnRightColumn));
            }
        }

        /// <summary>
        /// Refers to no results found control visibility.
        /// </summary>
        public bool IsNoResultsHintVisible
        {
            get => _isNoResultsHintVisible;

            set
            {
                _isNoResultsHintVisible = value;
                NotifyPropertyChanged(nameof(IsNoResultsHintVisible));
            }
        }

        /// <summary>
        /// Refers to progress bar visibility.
        /// </summary>
        public bool IsWaiting
        {
            get => _isWaiting;

            set
            {
                _isWaiting = value;
                NotifyPropertyChanged(nameof(IsWaiting));
            }
        }

        /// <summary>
        /// Gets or sets whether the Find Instances on All Targets option is visible or not
        /// </summary>
        public bool IsFindInstancesOnAllTargetsOptionVisible
        {
            get => _isFindInstancesOnAllTargetsOptionVisible;
            set
            {
                _isFindInstancesOnAllTargetsOptionVisible = value;
                // Usage is logged on every assignment of true, not only when the value changes.
                if (_isFindInstancesOnAllTargetsOptionVisible)
                {
                    FindInstancesUsageDataLogger.LogFindInstanceOnAllTargetsOptionIsShown();
                }

                NotifyPropertyChanged(nameof(IsFindInstancesOnAllTargetsOptionVisible));
            }
        }

        /// <summary>
        /// Gets or sets whether the search box or combo box is focused. Used for handling find display keys.
        /// </summary>
        public bool IsSearchBoxOrComboBoxFocused { get; set; }

        /// <summary>
        /// Gets or sets the title for the Find All Instances tab and tool window
        /// </summary>
        public string FindAllInstancesTitle
        {
            get => _findAllInstancesTitle;

            set
            {
                _findAllInstancesTitle = value;
                NotifyPropertyChanged(nameof(FindAllInstancesTitle));
            }
        }

        /// <summary>
        /// Gets or sets the title for Find All Instances on All Targets option.
        /// When executed, it finds all instances on all targets.
        /// </summary>
        public string FindInstanceOnAllTargets
        {
            get => _findInstanceOnAllTargets;

            set
            {
                _findInstanceOnAllTargets = value;
                NotifyPropertyChanged(nameof(FindInstanceOnAllTargets));
            }
        }

        /// <summary>
        /// Gets the collection of searched categories
        /// </summary>
        public ObservableCollection<CategoryViewModel> Categories { get; private set; }

        /// <summary>
        /// Gets a view representing the categories collection
        /// </summary>
        public ICollectionView CategoriesView
        {
            get
            {
                // The view source is created lazily on first access, after Categories exists.
                if (_categoriesViewSource is null)
                {
                    CreateCategoriesViewSource();
                }

                return _categoriesViewSource?.View;
            }
        }

        private void CreateCategoriesViewSource()
        {
            if (_categoriesViewSource is null)
            {
                _categoriesViewSource = new CollectionViewSource();

                if (_categoriesViewSource.Source is null)
                {
                    // The sort puts the files pane category first. The rest follow in natural
                    // order by name, ignoring case.
                    _categoriesViewSource.Source = Categories;
                    ((ListCollectionView)_categoriesViewSource.View).CustomSort = FindInProjectCategorySort.Instance;
                }
            }
        }

        /// <summary>
        /// Saves the reference for getting project item from the project
        /// </summary>
        protected override object SearchRoot => Host.GetSharedExportedValueOrDefault<IDocumentManager>().ActiveProject;

        public async Task FindInstancesOnAllTargetsAsync()
        {
            // The stored options are only set when a single-target search found more than one
            // non-default target. A collected envoy leaves this call with nothing to do.
            if (_findAllInstancesForEnvoy?.Target is Envoy envoy)
            {
                var options = new FindInstanceOptions
                {
                    OnAllTargets = true,
                    SourceLocation = _findAllInstanceSourceLocation,
                    InstanceType = _findInstanceType
                };

                // Call FindAllInstances for all targets option with stored Envoy and its search options.
                await FindAllInstancesAsync(envoy, options);
            }
        }

        /// <summary>
        /// Finds all instances in a project given an envoy and opens a Find All Instances tab
        /// Triggered from the Find All Instances context menu in <see cref="Model.LibraryFileListViewModel"/>
        /// Works by appending the relative qualified name of the passed projectItem
        /// to the beginning of the search reference string which searches for references
        /// where the given ProjectItem is the root of its qualified name
        /// </summary>
        public async Task FindAllInstancesAsync(Envoy envoy, FindInstanceOptions findInstanceOptions)
        {
            SearchEventSource.Log.FindAllInstancesStart(envoy);

            if (findInstanceOptions.OnAllTargets)
            {
                FindInstancesUsageDataLogger.LogFindInstanceOnAllTargets(findInstanceOptions);
            }
            else
            {
                FindInstancesUsageDataLogger.LogFindAllInstances(findInstanceOptions);
            }
            // This flag must be set before results arrive, because the progress handler uses it to
            // pick the category to read.
            _searchAfterEnvoyAndName = false;
            UpdateFindAllInstancesTitle(envoy, findInstanceOptions.OnAllTargets, _searchAfterEnvoyAndName);

            // SearchType is set first so CategoryId and IsFindAllInstancesVisible reflect a
            // reference search. ClearResults then also hides any earlier all-targets option.
            SearchType = SearchType.Reference;
            ClearResults();
            SearchStarted();

            // Each search gets a fresh progress object. Reports from an older search no longer
            // match _currentSearchContentProgress and are dropped.
            var searchContentProgress = new Progress<IHitListHolder>();
            searchContentProgress.ProgressChanged += SearchProgressChangedHandler;

            _currentSearchContentProgress = searchContentProgress;

            await FindInstancesAfterReferenceAsync(envoy, searchContentProgress, findInstanceOptions);

            SearchCompleted();

            // The all-targets option is only offered for a single-target search in a project with
            // more than one non-default target.
            if (!findInstanceOptions.OnAllTargets && envoy.Project.GetTargets(GetTargetsOptions.ExcludeDefaultTarget).HasMoreThan(1))
            {
                // Stores Envoy reference and program options to perform the search again with all targets search
                // without rebuilding the search options.
                FindInstanceOnAllTargets = string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.FindInstancesOnAllTargets,
                    envoy.Name);
                _findAllInstancesForEnvoy = new WeakReference(envoy);
                _findAllInstanceSourceLocation = findInstanceOptions.SourceLocation;
                _findInstanceType = findInstanceOptions.InstanceType;

                IsFindInstancesOnAllTargetsOptionVisible = true;
            }

            // The stop event is logged only after the search and its result handling are done.
            SearchEventSource.Log.FindAllInstancesStop(envoy);
        }

        private async Task FindInstancesAfterReferenceAsync(
            Envoy envoy,
            IProgress<IHitListHolder> searchContentProgress,
            FindInstanceOptions findInstanceOptions)
        {
            var cancellationTokenSource = new CancellationTokenSource();
            CancellationTokenSourceList.Add(cancellationTokenSource);

            try
            {
                // The search text is empty because the reference plugin finds instances from the
                // target envoy in the options.
                var query = new Query(string.Empty, "Reference");
                query.QueryOptions[ReferenceSearchPlugin.TargetEnvoy] = envoy;

                if (findInstanceOptions.OnAllTargets)
                {
                    // Only the presence of this key matters to the query here; its value is the
                    // key itself.
                    query.QueryOptions[ReferenceSearchPlugin.SearchAllTargets] = ReferenceSearchPlugin.SearchAllTargets;
                }

                var hitListHolder = await SearchContentHelper.TrySearchWithOptionsAsync(
                    query,
                    searchContentProgress,
                    cancellationTokenSource.Token);
                // The final hit list replaces everything reported so far. Without clearing, hits
                // already added by progress reports would appear twice.
                Categories.Clear();
                SearchProgressChangedHandler(searchContentProgress, hitListHolder);
            }
            catch (OperationCanceledException)
            {
                // It is not an unexpected error that the Progress is cancelled
            }
            finally
            {
                // The source is disposed and removed even when the search throws, so the list only
                // holds searches still running.
                cancellationTokenSource.Dispose();
                CancellationTokenSourceList.Remove(cancellationTokenSource);
            }
        }

        /// <summary>
        /// Searches both the project text and the references for the envoy, and shows the text
        /// results. It never offers the all-targets option.
        /// </summary>
        public async Task SearchReferencesAndTextAsync(Envoy envoy)
        {
            SearchEventSource.Log.FindAllInstancesStart(envoy);

            _searchAfterEnvoyAndName = true;
            UpdateFindAllInstancesTitle(envoy, false, _searchAfterEnvoyAndName);

            SearchType = SearchType.Reference;
            ClearResults();
            SearchStarted();

            var searchContentProgress = new Progress<IHitListHolder>();
            searchContentProgress.ProgressChanged += SearchProgressChangedHandler;

            _currentSearchContentProgress = searchContentProgress;

            await FindInstancesAfterNameAndReferenceAsync(envoy, searchContentProgress);

            SearchCompleted();

            SearchEventSource.Log.FindAllInstancesStop(envoy);
        }

        private async Task FindInstancesAfterNameAndReferenceAsync(
            Envoy envoy,
            IProgress<IHitListHolder> searchContentProgress)
        {
            var cancellationTokenSource = new CancellationTokenSource();
            CancellationTokenSourceList.Add(cancellationTokenSource);

            try
            {
                var categoryIds = new[]
                {
                    "Project Text Content",
                    "Reference"
                };

                // When searching for Text Content, instances are identified from the envoy name relative to its target.
                var searchKeyword = QualifiedName.MakeRelativeQualifiedName(
                        envoy.TargetEnvoy.MakeAbsoluteQualifiedName(),
                        envoy.MakeAbsoluteQualifiedName())
                    .ToUserVisibleString();
                // int.MaxValue removes any cap on the number of hits, and Exact matches the
                // keyword as given rather than loosely.
                var query = new Query(searchKeyword, SuggestOption.NoSuggestion, int.MaxValue, categoryIds, QueryType.Exact);
                query.QueryOptions[ReferenceSearchPlugin.TargetEnvoy] = envoy;
                // The text content plugin needs the project as its root, while the reference
                // plugin needs the envoy.
                query.QueryOptions[ContentIndexPlugin.SearchRoot] = SearchRoot;

                var hitListHolder = await SearchContentHelper.TrySearchWithOptionsAsync(
                    query,
                    searchContentProgress,
                    cancellationTokenSource.Token);

                Categories.Clear();
                SearchProgressChangedHandler(searchContentProgress, hitListHolder);
            }
            catch (OperationCanceledException)
            {
                // It is not an unexpected error that the Progress is cancelled
            }
            finally
            {
                cancellationTokenSource.Dispose();
                CancellationTokenSourceList.Remove(cancellationTokenSource);
            }
        }

        /// <summary>
        /// There are three title forms. A text and reference search and a single-target project use
        /// the short name. A multi-target project names the target. An all-targets search uses the
        /// all-targets wording.
        /// </summary>
        private void UpdateFindAllInstancesTitle(Envoy envoy, bool onAllTargets, bool searchAfterEnvoyAndName = false)
        {
            if (searchAfterEnvoyAndName)
            {
                FindAllInstancesTitle = string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.FindAllInstances,
                    envoy.Name.First);
            }
            else if (!onAllTargets)
            {
                if (envoy.Project.GetTargets(GetTargetsOptions.ExcludeDefaultTarget).HasMoreThan(1))
                {
                    FindAllInstancesTitle = string.Format(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.FindAllInstancesOnTarget,
                        envoy.GetEnvoyTargetInfoName(),
                        envoy.Name);
                }
                else
                {
                    FindAllInstancesTitle = string.Format(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.FindAllInstances,
                        envoy.Name.First);
                }
            }
            else
            {
                FindAllInstancesTitle = string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.FindInstancesOnAllTargets,
                    envoy.Name.First);
            }
        }

        /// <summary>
        /// Implements <see cref="FindViewModelBase.DoSearchAsync"/>
        /// </summary>
        protected override async Task DoSearchAsync()
        {
            // SearchRoot may be null or not a Project. The events then receive null.
            SearchEventSource.Log.SearchProjectStart(SearchRoot as Project);
            var hitListHolder = await GetSearchResultsAsync();
            SearchEventSource.Log.SearchProjectStop(SearchRoot as Project);
            var findSettings = Host.GetSharedExportedValueOrDefault<IFindSettings>();
            var results = SearchContentHelper.GetSearchResults(hitListHolder, CategoryId, findSettings);
            // When GetSearchResults returns null, no categories are added and the results view
            // stays as ClearResults left it.
            if (results is not null)
            {
                foreach (var hit in results)
                {
                    UpdateCategoryFromHit(hit);
                }

                IsProjectResultsVisible = true;
            }

            SearchCompleted();
        }

        private void SearchCompleted()
        {
            // The first category is made current and no hit is selected. Keyboard navigation then
            // starts in the left column.
            if (Categories.Count > 0)
            {
                SortSearchProjectResults();

                SelectedIndex = 0;

                // Deselect current hit selected.
                if (SelectedCategory?.Items.Count > 0)
                {
                    SelectedCategory.SelectedIndex = -1;
                }
            }

            IsWaiting = false;

            // Find All Instances search produces different result. Result list may be empty regardless if search is still in progress.
            // Hide project results views and show no results found view if result is empty when search is complete.
            if (IsFindAllInstancesVisible && Categories.IsEmpty())
            {
                IsProjectResultsVisible = false;
                IsNoResultsHintVisible = true;
                return;
            }

            // Only a plain-text search counts the box text. For other search types the text is
            // null and the hint below is not shown.
            var textInSearchTextBox = ((SearchType == SearchType.PlainText) ? TextInSearchTextBox : null);

            // Hide project results views and show no results found view if result is empty and search is complete.
            if (!string.IsNullOrEmpty(textInSearchTextBox) && Categories.IsEmpty())
            {
                IsProjectResultsVisible = false;
                IsNoResultsHintVisible = true;
            }
        }

        /// <summary>
        /// Implements <see cref="FindViewModelBase.SearchStarted"/>
        /// Shows progress bar when search starts
        /// </summary>
        protected override void SearchStarted()
        {
            // The progress bar stays visible until SearchCompleted clears IsWaiting.
            base.SearchStarted();
            IsWaiting = true;

            // When user has performed another search, keep the focus on the right column
            // to give continuity to the search flow and avoid confusing the user.
            IsFocusedOnRightColumn = true;
        }

        /// <summary>
        /// Resets the properties to get the find in project ready as when it first opens.
        /// </summary>
        protected override void ClearResults()
        {
            base.ClearResults();
            Categories.Clear();
            IsProjectResultsVisible = false;
            IsNoResultsHintVisible = false;

            // Setting false logs nothing. Only a later true assignment records usage.
            IsFindInstancesOnAllTargetsOptionVisible = false;
        }

        /// <summary>
        /// Highlights the hit in the document and changes the results view if necessary.
        /// </summary>
        /// <param name="hitViewModel">The hit ViewModel of the hit.</param>
        internal Task HighlightHitAsync(ProjectHitViewModel hitViewModel)
        {
            // Without a session or a hit, nothing opens and a completed task is returned, so
            // callers can always await.
            if (!(Session is null) && !(hitViewModel is null))
            {
                hitViewModel.IsForegroundPurple = true;
                hitViewModel.IsBackgroundHighlighted = true;
                // The session method opens the document and highlights the hit.
                return Session.OpenHitAsync(CategoryId, hitViewModel.Hit);
            }

            return AsyncHelpers.CompletedTask;
        }

        #region Keyboard Handling methods

        /// <summary>
        /// Perform actions in response to key-down events.
        /// </summary>
        /// <paramref name="e">The event parameter.</paramref>
        /// <returns>No object or value is returned by this method when it completes.</returns>
        internal async Task KeyboardEventHandlerAsync(KeyEventArgs e)
        {
            // Performs search when the user hits enter when nothing is highlighted.
            if (!this.IsHighlightOnResultsList && e.Key == Key.Enter)
            {
                await SearchAsync();
            }

            await ProjectResultsNavigationAsync(e);
        }

        /// <summary>
        /// Sets the focus back to the search combo bix
        /// </summary>
        internal void FocusSearchBox()
        {
            View.AsType<FindInProjectControl>()?.FocusSearchBox();
        }

        /// <summary>
        /// Support the keyboard navigation of the project results.
        /// </summary>
        private async Task ProjectResultsNavigationAsync(KeyEventArgs e)
        {
            var key = e.Key;
            var currentlyHighlighted = SelectedCategory;

            // Keys are only consumed when results are shown, a category is current and the search
            // box has no focus. Otherwise the key passes on unhandled.
            if ((currentlyHighlighted is not null) && this.IsProjectResultsVisible && !this.IsSearchBoxOrComboBoxFocused)
            {
                // The focus is in the right column
                if (IsFocusedOnRightColumn)
                {
                    // The category if highlighted, highlight the hit
                    if (key == Key.Enter && (currentlyHighlighted.SelectedIndex > -1 &&
                        currentlyHighlighted.SelectedIndex < currentlyHighlighted.Items.Count))
                    {
                        await HighlightHitAsync(currentlyHighlighted.Items[currentlyHighlighted.SelectedIndex]);
                    }
                    else if (key == Key.Down)
                    {
                        MoveIndexDown(currentlyHighlighted.SelectedIndex, currentlyHighlighted.Items.Count, value => currentlyHighlighted.SelectedIndex = value);
                    }
                    else if (key == Key.Up)
                    {
                        MoveIndexUp(currentlyHighlighted.SelectedIndex, value => currentlyHighlighted.SelectedIndex = value);
                    }
                    else if (key == Key.Left && currentlyHighlighted.SelectedIndex != -1)
                    {
                        IsFocusedOnRightColumn = false;
                        currentlyHighlighted.SelectedIndex = -1;
                    }
                }
                else
                {
                    // The right column doesn't have the focus, move within the left column
                    if (key == Key.Down)
                    {
                        MoveIndexDown(SelectedIndex, Categories.Count, value => SelectedIndex = value);
                        // Moving between categories clears the hit selection of the category that
                        // is current after the move.
                        SelectedCategory.SelectedIndex = -1;
                    }
                    else if (key == Key.Up)
                    {
                        MoveIndexUp(SelectedIndex, value => SelectedIndex = value);
                        SelectedCategory.SelectedIndex = -1;
                    }
                    else if (key == Key.Right || key == Key.Tab)
                    {
                        // Right or Tab enters the hit column at the first hit.
                        currentlyHighlighted.SelectedIndex = 0;
                        IsFocusedOnRightColumn = true;
                    }
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Moves the index down ensuring that it won't go past the last item.
        /// </summary>
        /// <param name="currentIndex">The current index to move down.</param>
        /// <param name="totalItems">The total amount of items.</param>
        /// <param name="setIndex">The method to set the index position.</param>
        private void MoveIndexDown(int currentIndex, int totalItems, Action<int> setIndex)
        {
            // The result is clamped to the last index. With 5 items, index 4 stays 4 and index 2
            // becomes 3. With 0 items the result is -1.
            setIndex(currentIndex < totalItems - 1 ? currentIndex + 1 : totalItems - 1);
        }

        /// <summary>
        /// Moves the index up ensuring that it won't go below zero.
        /// </summary>
        /// <param name="currentIndex">The current index to move up.</param>
        /// <param name="setIndex">The method to set the index position.</param>
        private void MoveIndexUp(int currentIndex, Action<int> setIndex)
        {
            // The result is clamped at 0. Index 0 stays 0 and index 3 becomes 2. The -1 "no
            // selection" state also becomes 0.
            setIndex(currentIndex > 0 ? currentIndex - 1 : 0);
        }

        /// <summary>
        /// Method to disable highlight of hit if the search text box is focused.
        /// </summary>
        internal void DisableHighLight()
        {
            // The hit selection is only cleared when the indexed hit reports itself selected.
            if (SelectedCategory is not null && SelectedCategory.SelectedIndex > -1
                && SelectedCategory.Items[SelectedCategory.SelectedIndex].IsSelected)
            {
                SelectedCategory.SelectedIndex = -1;
            }
        }

        #endregion Keyboard Handling methods

        /// <summary>
        /// Updates the search project tab when there's new search results.
        /// </summary>
        /// <param name="sender">The search progress that reported the search results.</param>
        /// <param name="hitListHolder">The list of search results.</param>
        /// <remarks>
        /// Results reported by any progress other than the current one are ignored.
        /// </remarks>
        internal void SearchProgressChangedHandler(object sender, IHitListHolder hitListHolder)
        {
            // Reports from a superseded search are ignored, so the results of the latest search
            // are never mixed with older ones.
            if (sender != _currentSearchContentProgress)
            {
                return;
            }

            var findSettings = Host.GetSharedExportedValueOrDefault<IFindSettings>();

            // When searching after the envoy name, the text content results are shown.
            var results = _searchAfterEnvoyAndName
                ? SearchContentHelper.GetSearchResults(hitListHolder, "Project Text Content", findSettings)
                : SearchContentHelper.GetSearchResults(hitListHolder, CategoryId, findSettings);

            if (results is not null)
            {
                foreach (var hit in results)
                {
                    UpdateCategoryFromHit(hit);
                }

                IsProjectResultsVisible = true;
            }
        }

        private void UpdateCategoryFromHit(IHit hit)
        {
            var categoryId = SearchProjectHelper.GetCategoryId(hit);
            // Categories are matched by id. The first hit of an unseen id creates the category,
            // and later hits join it in arrival order.
            var existingCategory = Categories.FirstOrDefault(categoryViewModel => categoryViewModel.CategoryId.Equals(categoryId));

            if (existingCategory is null)
            {
                // Files pane hits get the localized files pane name instead of their own category
                // name.
                var categoryName = SearchProjectHelper.IsOnFilePane(hit)
                    ? LocalizedStrings.FilesPaneId
                    : SearchProjectHelper.GetCategoryName(hit);
                // The full display name falls back to the category name when the hit has no such
                // property.
                var categoryFullDisplayName = SearchProjectHelper.GetValueFromDictionary(
                    hit.Properties,
                    "categoryFullDisplayName",
                    categoryName);

                existingCategory = new CategoryViewModel
                {
                    CategoryName = categoryName,
                    CategoryFullDisplayName = categoryFullDisplayName,
                    CategoryId = categoryId,
                    SearchProjectViewModel = this,
                };

                Categories.Add(existingCategory);
            }

            existingCategory.Items.Add(new ProjectHitViewModel(hit));
        }

        private void SortSearchProjectResults()
        {
            foreach (var item in Categories)
            {
                item.SortRightColumnHits();
            }
        }

        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1404:CodeAnalysisSuppressionMustHaveJustification", Justification = "Reviewed. Suppression is OK here.")]
        private sealed class FindInProjectCategorySort : IComparer
        {
            public static FindInProjectCategorySort Instance { get; } = new FindInProjectCategorySort();

            public int Compare(object x, object y)
            {
                var inputX = (CategoryViewModel)x;
                var inputY = (CategoryViewModel)y;

                // Files pane categories sort before every other category.
                if (inputX.IsFilesPaneCategory)
                {
                    return -1;
                }

                if (inputY.IsFilesPaneCategory)
                {
                    return 1;
                }

                return NaturalSort.Compare(inputX.CategoryName, inputY.CategoryName, StringComparison.CurrentCultureIgnoreCase);
            }
        }
    }
}
