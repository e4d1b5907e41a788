/*
 * Runs the unified search pane: it lazily creates its own session and one category view model per
 * session category, starts a parallel search for each visible category, and shows both partial and
 * final hits. SearchAsync or ForceSearchAsync leads to SearchCoreAsync, which records the query,
 * clears old results, cancels earlier searches and starts SearchCategoryTaskAsync for each visible
 * category under one new token. Progress reports go through SearchProgressChangedHandler, which
 * merges them into one shared hit holder and refreshes only the categories each report names. When
 * every category task has ended, CheckIfShowNoResults sets HasNoResults and moves the selection
 * off hidden or empty categories. Key handling for the search box is split between this class and
 * its focus manager, and a small static class logs successful searches with the last query and the
 * chosen target.
 */
using NationalInstruments.Restricted.Search.Plugins.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Search;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    /// <summary>
    /// View Model of unified search pane
    /// </summary>
    public class SearchPaneViewModel : ViewModelBase
    {
        #region Constructors

        /// <summary>
        /// Constructor of SearchPaneViewModel
        /// </summary>
        /// <param name="editSite">document edit site</param>
        public SearchPaneViewModel(DocumentEditSite editSite)
        {
            // The focus manager gets a reference to this view model, and arrow and Tab navigation
            // from the search box is handed to its HandleKeyEventAsync.
            UnifiedSearchPaneFocusManager = new UnifiedSearchPaneFocusManager(this);
            EditSite = editSite;
            Host = editSite.Host;
            // Ctrl+Shift+Space is bound to this command on the next line; the binding is exposed
            // through InputBindings so the view can attach it to the search box.
            ShowSearchPaneCommand = new ShellRelayCommand(ShowSearchPaneHandler);
            _inputBindings.Add(new KeyBinding(ShowSearchPaneCommand, Key.Space, ModifierKeys.Control | ModifierKeys.Shift));
        }

        #endregion Constructors

        #region Propoerties

        /// <summary>
        /// Gets host.
        /// </summary>
        public ICompositionHost Host { get; private set; }

        /// <summary>
        /// Gets document edit site.
        /// </summary>
        public DocumentEditSite EditSite { get; private set; }

        /// <summary>
        /// Gets session.
        /// </summary>
        public ISession Session
        {
            get
            {
                // The session is created on first read only, as a non-shared export so this pane
                // gets its own instance, and it is initialized once with the fixed window id;
                // reading Categories also triggers this.
                if (_session == null)
                {
                    _session = Host.GetNonSharedExportedValue<ISession>();
                    InitializeSession(_session);
                }
                return _session;
            }
        }

        /// <summary>
        /// Gets find settings.
        /// </summary>
        public IFindSettings FindSettings => _findSettings ??= Host.GetSharedExportedValue<IFindSettings>();

        /// <summary>
        /// Gets or sets default selected category.
        /// </summary>
        public CategoryViewModel DefaultSelectedCategory { get; set; }

        /// <summary>
        /// Gets UnifiedSearchPaneFocusManager
        /// </summary>
        public UnifiedSearchPaneFocusManager UnifiedSearchPaneFocusManager { get; private set; }

        /// <summary>
        /// Gets categories.
        /// </summary>
        public ObservableCollection<CategoryViewModel> Categories
        {
            get
            {
                // The collection is built once; later reads return the same instance, even if
                // providers or session categories change afterwards.
                if (_categories == null)
                {
                    _categories = new ObservableCollection<CategoryViewModel>();
                    IEnumerable<Lazy<IProvideCategoryViewModels>> viewModelProviders = Host.GetExports<IProvideCategoryViewModels>();
                    Dictionary<string, IProvideCategoryViewModels> providersByName = new Dictionary<string, IProvideCategoryViewModels>();

                    // Maps each supported plugin type name to a provider; when two providers claim
                    // the same name, the first one enumerated keeps it and later ones are ignored.
                    foreach (Lazy<IProvideCategoryViewModels> provider in viewModelProviders)
                    {
                        foreach (string pluginType in provider.Value.SupportedPlugins)
                        {
                            if (!providersByName.ContainsKey(pluginType))
                            {
                                providersByName.Add(pluginType, provider.Value);
                            }
                        }
                    }

                    // Categories are added in ascending Weight order, which sets their order in
                    // the pane and the wrap-around order used when moving the selection.
                    foreach (CategoryInfo info in Session.CategoryInfoList.OrderBy(info => info.Weight))
                    {
                        CategoryViewModel viewModel = CreateCategoryViewModel(info, providersByName);
                        if (viewModel != null)
                        {
                            _categories.Add(viewModel);
                        }
                    }
                }
                return _categories;
            }
        }

        /// <summary>
        /// Gets/Sets search word.
        /// </summary>
        public string SearchWord
        {
            get => _searchWord;
            set
            {
                // Null is rejected, but an empty string is allowed and means there is no query;
                // Tab handling and ShowSearchPaneHandler both test SearchWord.Length for this.
                Verifier.VerifyValueIsNotNull(value, nameof(SearchWord));
                _searchWord = value;
                NotifyPropertyChanged(nameof(SearchWord));
            }
        }

        /// <summary>
        /// Gets/Sets hasNoResults.
        /// </summary>
        public bool HasNoResults
        {
            get => _hasNoResults;
            set
            {
                _hasNoResults = value;
                NotifyPropertyChanged(nameof(HasNoResults));
            }
        }

        /// <summary>
        /// Gets/Sets IsSearchPaneVisible.
        /// </summary>
        public bool IsSearchPaneVisible
        {
            get => _isSearchPaneVisible;
            set
            {
                _isSearchPaneVisible = value;
                NotifyPropertyChanged(nameof(IsSearchPaneVisible));
            }
        }

        /// <summary>
        /// Gets/Sets SelectedCagetoryIndex.
        /// </summary>
        public int SelectedCategoryIndex
        {
            get => _selectCategoryIndex;
            set
            {
                _selectCategoryIndex = value;
                NotifyPropertyChanged(nameof(SelectedCategoryIndex));
            }
        }

        /// <summary>
        /// Gets IsAllCategoriesFinishSearching.
        /// </summary>
        public bool IsAllCategoriesFinishSearching
        {
            // A category counts as finished for any status other than IsWaiting, so IsUnavailable
            // after an error counts as finished; with no categories at all the result is true.
            get => _categories.All(categoryViewModel => categoryViewModel.CategoryStatus != CategoryStatus.IsWaiting);
        }


        /// <summary>
        /// Gets/Sets UnifiedSearchFocus.
        /// </summary>
        public UnifiedSearchFocus UnifiedSearchFocus
        {
            get => _unifiedSearchFocusPart;
            set
            {
                _unifiedSearchFocusPart = value;
                NotifyPropertyChanged(nameof(UnifiedSearchFocus));
            }
        }

        /// <summary>
        /// Gets all input bindings of search box
        /// </summary>
        public InputBindingCollection InputBindings
        {
            get
            {
                return _inputBindings;
            }
        }

        /// <summary>
        /// Gets show search pane command
        /// </summary>
        public ICommandEx ShowSearchPaneCommand { get; private set; }

        #endregion Properties

        #region Methods

        internal void LogSuccessfulSearch(string target)
        {
            // Logs the query that started the latest search, not the current SearchWord, so text
            // typed after the search does not affect the record.
            SuccessfulSearchUsageEvent.Log(_lastQuery, target);
        }

        internal void UpdateCategoriesStatuses()
        {
            foreach (CategoryViewModel categoryViewModel in Categories)
            {
                PreferredCategoryStatus status = Session.PreferredCategoryStatus(categoryViewModel.Id);
                // Only the Hide status hides a category; any other preferred status makes it
                // visible. Hidden categories are skipped when a search starts.
                categoryViewModel.IsVisible = status != global::NationalInstruments.Search.PreferredCategoryStatus.Hide;
            }
        }

        // Ensure the selected category is visible and not empty or waiting
        internal void EnsureSelectedCategoryVisibleAndNotEmpty()
        {
            // The default category takes the selection whenever it is visible and not empty, and
            // the rest of the method is then skipped.
            if (DefaultSelectedCategory != null && !DefaultSelectedCategory.IsEmpty && DefaultSelectedCategory.IsVisible)
            {
                DefaultSelectedCategory.IsSelected = true;
                return;
            }
            if (Categories != null && Categories.Count > 0)
            {
                foreach (CategoryViewModel viewModel in Categories)
                {
                    // A selected category gives up the selection when it is hidden or empty, but
                    // not while it is still waiting, so its results can still arrive before it is
                    // judged empty.
                    if (viewModel.IsSelected &&
                         (!viewModel.IsVisible || viewModel.IsEmpty) &&
                         viewModel.CategoryStatus != CategoryStatus.IsWaiting)
                    {
                        // Searches forward with wrap-around and checks at most Count - 1 other
                        // categories, never the current one. Example: with 4 categories and index
                        // 2 selected, it checks 3, 0 and 1. A target must be visible and either
                        // not empty or still waiting; if none qualifies, the selection stays where
                        // it is.
                        int nextIndex = Categories.IndexOf(viewModel) + 1;
                        for (int i = 0; i < Categories.Count - 1; i++)
                        {
                            if (nextIndex == Categories.Count)
                            {
                                nextIndex = 0;
                            }
                            if (Categories[nextIndex].IsVisible && (!Categories[nextIndex].IsEmpty ||
                                                                    Categories[nextIndex].CategoryStatus == CategoryStatus.IsWaiting))
                            {
                                Categories[nextIndex].IsSelected = true;
                                viewModel.IsSelected = false;
                                break;
                            }
                            nextIndex++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Always restarts the search, even when the query equals the last one.
        /// </summary>
        internal Task ForceSearchAsync(string query)
        {
            Verifier.VerifyArgumentIsNotNull(query, nameof(query));
            return SearchCoreAsync(query);
        }

        internal Task SearchAsync(string query)
        {
            Verifier.VerifyArgumentIsNotNull(query, nameof(query));
            // Repeating the last query does nothing. Example: if "abc" was just searched,
            // SearchAsync("abc") returns a completed task without clearing or re-querying.
            return query != _lastQuery ? SearchCoreAsync(query) : AsyncHelpers.CompletedTask;
        }

        internal void ClearSearch()
        {
            // Cancellation runs first so handlers of the old search are detached before the
            // results are cleared. _lastQuery is then reset, so a later SearchAsync with any
            // non-empty query will run.
            CancelSearch();
            SearchWord = string.Empty;
            _lastQuery = string.Empty;
            CleanSearchResults();
        }

        internal void CancelSearch()
        {
            // Detaching the handlers stops progress reports from the old search from being merged
            // into the results after this point.
            foreach (var progress in _searchProgressList)
            {
                progress.ProgressChanged -= SearchProgressChangedHandler;
            }
            _searchProgressList.Clear();
            // The list is swapped before cancelling, so the finally block in SearchCoreAsync
            // removes the old source from the new list, where it is absent and the call does
            // nothing. That block still disposes the old source.
            List<CancellationTokenSource> oldSources = _cancellationTokenSourceList;
            _cancellationTokenSourceList = new List<CancellationTokenSource>();
            foreach (CancellationTokenSource source in oldSources)
            {
                // Sources that are already cancelled are skipped.
                if (!source.IsCancellationRequested)
                {
                    source.Cancel();
                }
            }
            // Every category is set to IsComplete, including ones that were never searched, so
            // none is left waiting after a cancel.
            ResetAllCategoriesWaitingStatus();
        }

        /// <summary>
        /// Hanlers for navigation 'PreviewKeyDown' on search box.
        /// </summary>
        /// <param name="e">information of key event</param>
        internal async Task SearchBoxPreviewKeyDownHandlerAsync(KeyEventArgs e)
        {
            // Escape always hides the pane; Tab hides it only when the last search found nothing
            // or the search box is empty.
            if (ShouldSearchBoxLoseFocus(e.Key))
            {
                IsSearchPaneVisible = false;
            }
            else
            {
                // Otherwise Tab is marked handled while the pane is visible, keeping focus in the
                // search box, and the key is then passed to the focus manager for navigation.
                KeepSearchBoxFocusedOnPressingTab(e);
                await NavigateSelectedItemOnSearchPaneAsync(e);

                // While focus is in either results column, Left and Right are marked handled after
                // the focus manager has seen them, so the text box caret does not move.
                if (UnifiedSearchFocus is UnifiedSearchFocus.LeftColumn or UnifiedSearchFocus.RightColumn)
                {
                    DisableCursorMovingInSearchBox(e);
                }
            }
        }

        private bool ShouldSearchBoxLoseFocus(Key key)
        {
            return key == Key.Escape ||
                   (key == Key.Tab && (HasNoResults || SearchWord.Length == 0));
        }

        /// <summary>
        /// Make sure the search box gets focused after user presses TAB
        /// </summary>
        /// <param name="e">information of key event</param>
        private void KeepSearchBoxFocusedOnPressingTab(KeyEventArgs e)
        {
            if (e.Key == Key.Tab && IsSearchPaneVisible)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Change selected item of search box according to user input.
        /// </summary>
        /// <param name="e">information of key event</param>
        /// <returns></returns>
        private Task NavigateSelectedItemOnSearchPaneAsync(KeyEventArgs e)
        {
            return UnifiedSearchPaneFocusManager.HandleKeyEventAsync(e);
        }

        private void DisableCursorMovingInSearchBox(KeyEventArgs e)
        {
            if (e.Key == Key.Left || e.Key == Key.Right)
            {
                e.Handled = true;
            }
        }

        internal void SearchComputer()
        {
            // Hide the search pane after launching a search
            IsSearchPaneVisible = false;

            SearchComputerUtility.SearchComputer(SearchWord);
        }

        internal Task SearchPelnoNixAsync()
        {
            // Hide the search pane after launching a search
            IsSearchPaneVisible = false;

            return SearchPelnoNixHelper.SearchAsync(SearchWord, Host);
        }

        // The parameter `updatedCategories` lists the categories that were updated
        private void UpdateResults(List<string> updatedCategories)
        {
            // Before the first progress report of a search, or after results were cleaned, there
            // is nothing to push to the categories.
            if (_totalResults == null)
            {
                return;
            }

            foreach (CategoryViewModel viewModel in Categories)
            {
                // Only categories named in this report are refreshed; a named category with no hit
                // list in the merged holder keeps what it shows.
                if (updatedCategories.Contains(viewModel.Id))
                {
                    IHitList hits = _totalResults.TryGetHitList(viewModel.Id);
                    if (hits != null)
                    {
                        viewModel.UpdateResults(hits);
                    }
                }
            }
        }

        internal CategoryViewModel CreateCategoryViewModel(CategoryInfo categoryInfo,
                                                           Dictionary<string, IProvideCategoryViewModels> providers)
        {
            CategoryViewModel viewModel = null;
            // The lookup is given the plugin's runtime type and checks candidate types by FullName
            // against the provider map built in Categories.
            var provider = TypeHelpers.FindClosestTypeMatch(categoryInfo.CategoryPlugin.Value.GetType(),
                type =>
                {
                    IProvideCategoryViewModels foundProvider = null;
                    providers.TryGetValue(type.FullName, out foundProvider);
                    return foundProvider;
                });

            if (provider != null)
            {
                viewModel = provider.CreateViewModel(categoryInfo, this);
            }
            // A plain CategoryViewModel is used when no provider matches or the provider returns
            // null.
            viewModel ??= new CategoryViewModel(categoryInfo, this);
            return viewModel;
        }

        #endregion Methods

        #region Private

        private bool _isSearchPaneVisible = false;  // value of IsSearchPaneVisible attribute
        private bool _hasNoResults = false;  // value of HasNoResults attribute, which tell us whether a search returned no results
        private int _selectCategoryIndex = -1;  // value of SelectCategoryIndex attribute
        private UnifiedSearchFocus _unifiedSearchFocusPart;
        /// <summary>
        /// Merged partial results for the running query; replaced whenever a report arrives with a
        /// different FlatQuery.
        /// </summary>
        private IHitListHolder _totalResults;
        private ISession _session; // value of Session attribute
        private IFindSettings _findSettings; // value of FindSettings attribute
        private ObservableCollection<CategoryViewModel> _categories; // collection of categories to be shown on search pane
        /// <summary>
        /// Set at the start of each SearchCoreAsync; SearchAsync uses it to skip repeats and
        /// LogSuccessfulSearch reports it.
        /// </summary>
        private string _lastQuery = string.Empty; // word typed in the search box when enter
        private string _searchWord = string.Empty; // word keys in to search box
        /// <summary>
        /// Not readonly because CancelSearch replaces the whole list.
        /// </summary>
        private List<CancellationTokenSource> _cancellationTokenSourceList = new List<CancellationTokenSource>();
        /// <summary>
        /// Keeps each Progress object referenced while its search runs, and lets CancelSearch
        /// detach the handler from all of them.
        /// </summary>
        private readonly List<Progress<IHitListHolder>> _searchProgressList = new List<Progress<IHitListHolder>>();
        private static readonly Guid _windowId = new Guid("{C4421260-2122-48A1-B7A8-3910667D2D0A}"); // default windowid for unified search box
        private readonly InputBindingCollection _inputBindings = new InputBindingCollection(); // store all input bindings of search pane

        private void InitializeSession(ISession session)
        {
            // The pane always uses the same fixed window id, with null as the second argument.
            session.Initialize(_windowId, null);
        }

        private void SearchProgressChangedHandler(object sender, IHitListHolder hitsHolder)
        {
            // Merging all results from different search categories
            if (_totalResults == null || !_totalResults.FlatQuery.Equals(hitsHolder.FlatQuery))
            {
                // The first report, or a report for a different query, replaces the holder;
                // reports for the same query are merged. Example: reports for "foo" from two
                // categories are merged, but a late report for "fo" replaces the whole holder.
                _totalResults = hitsHolder;
            }
            else
            {
                _totalResults.MergeHitListHolder(hitsHolder);
            }

            // Collects the categories named in this report only, so categories not named in it are
            // not re-rendered.
            var updatedCategories = new List<string>();
            foreach (IHitList hitList in hitsHolder)
            {
                updatedCategories.Add(hitList.Category);
            }
            UpdateResults(updatedCategories);
        }

        private void CheckIfShowNoResults()
        {
            // Show "no results found" if all categories have count 0
            bool noResults = true;
            // Stops at the first non-empty category; hidden categories are checked too, so hits in
            // a hidden category still count as results.
            foreach (CategoryViewModel viewModel in Categories)
            {
                if (!viewModel.IsEmpty)
                {
                    noResults = false;
                    break;
                }
            }
            HasNoResults = noResults;
            // The selection is fixed after the final empty or non-empty state of every category is
            // known.
            EnsureSelectedCategoryVisibleAndNotEmpty();
        }

        #region Functions about searching
        /// <summary>
        /// Clears the results of all categories
        /// </summary>
        private void CleanSearchResults()
        {
            foreach (CategoryViewModel viewModel in Categories)
            {
                viewModel.Clear();
            }
            // Dropping the merged holder makes UpdateResults do nothing until the next progress
            // report.
            _totalResults = null;
        }
        #endregion

        #region Functions about searching
        private async Task SearchCoreAsync(string query)
        {
            //Starting a new search effectively clears out the previous search results.
            HasNoResults = false;
            // Order matters: the query is recorded, results are cleared and earlier searches are
            // cancelled before anything new starts. An empty query stops here, leaving cleared
            // results and HasNoResults false.
            _lastQuery = query;
            CleanSearchResults();
            CancelSearch();
            if (query.Length != 0)
            {
                // We need a new CancellationTokenSource for every search
                CancellationTokenSource newTokenSource = new CancellationTokenSource();
                _cancellationTokenSourceList.Add(newTokenSource);
                try
                {
                    // A cancelled search ends here without an error; because the exception leaves
                    // the inner method early, CheckIfShowNoResults is not run for it.
                    await SearchCoreAsync(query, newTokenSource.Token);
                }
                catch (OperationCanceledException)
                {
                    // The search was canceled.
                }
                finally
                {
                    // The source is always removed and disposed, whether the search completed, was
                    // cancelled or failed.
                    _cancellationTokenSourceList.Remove(newTokenSource);
                    newTokenSource.Dispose();
                }
            }
        }

        /// <summary>
        /// Searching result may be cancelled(cancellationToken.IsCancellationRequested).
        /// </summary>
        private async Task SearchCoreAsync(string query, CancellationToken cancellationToken)
        {
            // The start and stop events are always paired, because the stop event is raised in
            // finally even on cancellation or failure.
            SearchEventSource.Log.SearchApplicationStart(query);
            try
            {
                var searchTasks = new List<Task>();
                foreach (CategoryViewModel category in Categories)
                {
                    // Only search the visible columns
                    if (category.IsVisible)
                    {
                        searchTasks.Add(SearchCategoryTaskAsync(query: query, category: category, cancellationToken: cancellationToken));
                    }
                }

                // Waits for every category. SearchException is handled inside each category task,
                // so only other exceptions, such as cancellation, get through here and skip the
                // no-results check.
                await Task.WhenAll(searchTasks);
                CheckIfShowNoResults();
            }
            finally
            {
                SearchEventSource.Log.SearchApplicationStop();
            }
        }

        private async Task SearchCategoryTaskAsync(string query, CategoryViewModel category, CancellationToken cancellationToken)
        {
            // Marked waiting before the search starts, so the selection logic treats this category
            // as pending rather than empty.
            category.CategoryStatus = CategoryStatus.IsWaiting;

            // Need a strongly-held ref to the progress object
            var searchProgress = new Progress<IHitListHolder>();
            searchProgress.ProgressChanged += SearchProgressChangedHandler;
            _searchProgressList.Add(searchProgress);
            try
            {
                // The final result replaces any partial hits: the category is cleared and then
                // filled with its own hit list, or given null when there is no result.
                IHitListHolder singleCategoryResult = await category.SearchCategoryAsync(query, searchProgress, cancellationToken);
                // Showing results for each category
                category.Clear();
                category.UpdateResults(singleCategoryResult?.TryGetHitList(category.Id));
            }
            catch (SearchException e)
            {
                // A SearchException marks the category unavailable with a message; other
                // exceptions pass through the finally block to the caller.
                SetCategoryError(category, e);
            }
            finally
            {
                // Cleanup
                searchProgress.ProgressChanged -= SearchProgressChangedHandler;
                _searchProgressList.Remove(searchProgress);
            }

            // Promoted to IsComplete only if still waiting, so an IsUnavailable status set by an
            // error is kept.
            if (category.CategoryStatus == CategoryStatus.IsWaiting)
            {
                category.CategoryStatus = CategoryStatus.IsComplete;
            }

            // The selection is checked again after each category ends, not only after all of them.
            EnsureSelectedCategoryVisibleAndNotEmpty();
        }

        private void ShowSearchPaneHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Finds the upper-right search box in the visual tree from the root visual and focuses
            // it; the pane opens only when there is already text to show results for.
            UpperRightSearchBox uppperRightSearchBox = VisualTreeWalker.FindVisualChild<UpperRightSearchBox>(UIHelpers.RootVisual);
            uppperRightSearchBox.SearchBox.Focus();
            if (SearchWord.Length > 0)
            {
                IsSearchPaneVisible = true;
            }
        }

        private void ResetAllCategoriesWaitingStatus()
        {
            foreach (CategoryViewModel category in Categories)
            {
                category.CategoryStatus = CategoryStatus.IsComplete;
            }
        }

        private void SetCategoryError(CategoryViewModel category, SearchException searchException)
        {
            // A category-specific exception inside the search exception is preferred; otherwise
            // the whole exception's message is shown and logged.
            SearchException categoryExceptions = searchException.TryGetSearchException(category.Id) ?? searchException;
            category.CategoryStatus = CategoryStatus.IsUnavailable;
            category.ErrorInfo = categoryExceptions.Message;
            SearchEventSource.Log.SearchFailed(categoryExceptions);
        }
        #endregion

        #endregion Private
    }

    /// <summary>
    /// Logic for successful search usage event tracking.
    /// </summary>
    public static class SuccessfulSearchUsageEvent
    {
        /// <summary>
        /// Usage dictionary keys.
        /// </summary>
        internal enum Property
        {
            Query,
            Target
        }

        // Usage key for successful searches
        internal const string SuccessfulSearchKey = "SuccessfulSearch";
        // Unique identifier assigned to the successful search usage key
        internal const string SuccessfulSearchKeyUniqueIdentifier = "b\\MRL]bM_[ZOPYMW";

        /// <summary>
        /// Logs a successful search with its query and the chosen target
        /// </summary>
        public static void Log(string lastQuery, string target)
        {
            // The usage record has exactly two entries, the query and the target, keyed by the
            // Property enum.
            var usage = new Dictionary<Property, string>
            {
                { Property.Query, lastQuery },
                { Property.Target, target }
            };

            // Sent under the fixed usage key together with its identifier constant.
            CoreEventSource.Log.LogUsage(SuccessfulSearchKey, usage, SuccessfulSearchKeyUniqueIdentifier);
        }
    }
}
