/*
 * Abstract base view model for a find bar. It holds the search box text, the bar's visibility and
 * the search type, and runs symbol searches through SearchContentHelper, which a derived class
 * must assign. SearchAsync first clears results, which cancels any search still running, and then
 * calls DoSearchAsync; derived classes override DoSearchAsync and can call GetSearchResultsAsync
 * from it. Each running search registers a CancellationTokenSource in CancellationTokenSourceList,
 * so that a new search or a change of search type can cancel it. Only the Symbol search type
 * searches or fills the box; other types leave both alone.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.Search.Plugins.Logging;
using NationalInstruments.Search;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
    /// <summary>
    /// ViewModel class for find bar
    /// </summary>
    public abstract class FindViewModelBase : NationalInstruments.Core.ViewModelBase
    {
        private bool _isVisible;
        private string _textInSearchTextBox;
        private SearchType _searchType;
        private IFindProvider? _findProvider;
        /// <summary>
        /// Derived classes supply the scope of a search; GetSearchResultsAsync passes this object
        /// as the search root of each query.
        /// </summary>
        protected abstract object SearchRoot { get; }

        /// <summary>
        /// Gets/sets whether the search type has changed between consecutive searches.
        /// </summary>
        protected bool IsSearchTypeChangedSinceLastSearch
        {
            get;
            set;
        }

        /// <summary>
        /// The document edit site
        /// </summary>
        protected DocumentEditSite EditSite { get; }

        /// <summary>
        /// The host composition
        /// </summary>
        internal ICompositionHost Host { get; private set; }

        /// <summary>
        /// The search content helper.
        /// </summary>
        protected SearchContentHelper SearchContentHelper { get; set; }

        /// <summary>
        /// Holds one token source for each search still in flight. GetSearchResultsAsync adds and
        /// removes the entries, and CancelPreviousSearch cancels them.
        /// </summary>
        protected Collection<CancellationTokenSource> CancellationTokenSourceList { get; private set; }

        /// <summary>
        /// Fetched from the edit site on first access and cached. If the edit site returns null,
        /// the next access asks again.
        /// </summary>
        protected IFindProvider FindProvider => _findProvider ??= EditSite.GetFindProvider();

        /// <summary>
        /// EditSite must not be null, because Host is read from it straight away.
        /// </summary>
        protected FindViewModelBase(DocumentEditSite editSite)
        {
            EditSite = editSite;
            Host = editSite.Host;
            CancellationTokenSourceList = new Collection<CancellationTokenSource>();
        }

        /// <summary>
        /// Reads through SearchContentHelper, so a derived class must assign that helper before
        /// Session is used.
        /// </summary>
        public ISession Session => SearchContentHelper.Session;

        /// <summary>
        /// The current category id.
        /// </summary>
        public virtual string? CategoryId { get; set; }

        /// <summary>
        /// The text input of the search text box
        /// </summary>
        public string TextInSearchTextBox
        {
            get => _textInSearchTextBox;
            set
            {
                _textInSearchTextBox = value;
                NotifyPropertyChanged(nameof(TextInSearchTextBox));
            }
        }

        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                _isVisible = value;
                NotifyPropertyChanged(nameof(IsVisible));
            }
        }

        /// <summary>
        /// The current search type. Setting it will clear any existing search results.
        /// </summary>
        public SearchType SearchType
        {
            get => _searchType;
            // The setter always stores the value and raises the change notification, even when the
            // value is unchanged. Only a real change sets the changed-since-last-search flag and
            // clears results, which cancels any running searches. Nothing here resets the flag.
            set
            {
                if (_searchType != value)
                {
                    IsSearchTypeChangedSinceLastSearch = true;

                    ClearResults();
                }
                _searchType = value;
                NotifyPropertyChanged(nameof(SearchType));
            }
        }

        /// <summary>
        /// Clear the search results.
        /// </summary>
        protected virtual void ClearResults()
        {
            CancelPreviousSearch();
        }

        protected void CancelPreviousSearch()
        {
            // Sources that are already cancelled are skipped. Entries are not removed here; the
            // finally block in GetSearchResultsAsync removes each one when its awaited search
            // ends.
            foreach (var cts in CancellationTokenSourceList)
            {
                if (!cts.IsCancellationRequested)
                {
                    cts.Cancel();
                }
            }
        }

        protected virtual void SearchStarted()
        {
            // Lets controls that listen for SearchStartedEvent react. Nothing is raised when no
            // view is attached.
            if (View != null)
            {
                View.RaiseEvent(new System.Windows.RoutedEventArgs(DocumentEditControl.SearchStartedEvent, View));
            }
        }

        public void FillQueryAndSearchType(string query, SearchType searchType)
        {
            // The type is set before the text so that the Symbol check in FillSearchBoxWithQuery
            // sees the new type. Setting a different type also clears results first.
            SearchType = searchType;
            FillSearchBoxWithQuery(query);
        }

        public void ClearSearchTextBox()
        {
            TextInSearchTextBox = string.Empty;
        }

        /// <summary>
        /// Search replace abstract class started methods
        /// </summary>
        public Task SearchAsync()
        {
            // Clearing first cancels an earlier search that is still running, before the new one
            // begins.
            ClearResults();
            return DoSearchAsync();
        }

        protected virtual Task DoSearchAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns null when the type is not Symbol, when the box is empty or when the search is
        /// cancelled. TrySearchAsync also yields null when the search fails with a SearchException.
        /// </summary>
        protected async Task<IHitListHolder?> GetSearchResultsAsync()
        {
            if (SearchType == SearchType.Symbol)
            {
                string query = this.TextInSearchTextBox;
                if (!string.IsNullOrEmpty(query))
                {
                    SearchStarted();
                    // A fresh source for each search, registered so that CancelPreviousSearch can
                    // reach it while the await is pending.
                    var cts = new CancellationTokenSource();
                    CancellationTokenSourceList.Add(cts);
                    try
                    {
                        return await SearchContentHelper.TrySearchAsync(query, CategoryId, progress: null, cts.Token, SearchRoot);
                    }
                    catch (OperationCanceledException)
                    {
                        // Search was cancelled.
                    }
                    finally
                    {
                        // Disposes and unregisters the source whether the search completed, was
                        // cancelled or threw. Exceptions other than cancellation still reach the
                        // caller after this runs.
                        cts.Dispose();
                        CancellationTokenSourceList.Remove(cts);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Fill search box with query.
        /// </summary>
        /// <param name="query">The query.</param>
        protected virtual void FillSearchBoxWithQuery(string query)
        {
            // Only symbol searches use the box text; for other types the query is ignored.
            if (SearchType == SearchType.Symbol)
            {
                TextInSearchTextBox = query;
            }
        }

        public virtual void FillSearchBoxWithElement(Element element)
        {
            // A null element is ignored. The label comes from GetElementLabel and can be empty for
            // unsupported element types.
            if (element == null)
                return;
            if (SearchType == SearchType.Symbol)
            {
                TextInSearchTextBox = SearchBoxHelpers.GetElementLabel(element);
            }
        }
    }
}
