using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using NationalInstruments.Core;
using NationalInstruments.Search;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// ViewModel of LauncherSearchPane content.
    /// </summary>
    [Export(typeof(LauncherSearchViewModel))]
    public class LauncherSearchViewModel : Core.ViewModelBase
    {
        private string _category;
        private bool _isSearchPaneVisible;
        private bool _isBusy;

        /// <summary>
        /// Import the Search Session to use.
        /// </summary>
        [Import]
        public ISession Session { get; set; }

        /// <summary>
        /// Gets the items of the list box.
        /// </summary>
        [UsedImplicitly]
        public ObservableCollection<HitViewModel> HitViewModels
        {
            get { return _hitViewModels; }
        }

        /// <summary>
        /// Initializes the LauncherSearch for results display.
        /// </summary>
        public void InitializeLauncherSearch()
        {
            // The session is initialized only once, and repeated calls do nothing.
            if (!Session.IsInitialized)
            {
                Session.Initialize(new Guid(@"{ABF27D00-BA8A-4EE5-B6F1-20EB1472D71A}"));
            }
        }

        /// <summary>
        /// Asynchronously return search result objects of the specified type for the specified query.
        /// </summary>
        /// <param name="query">The string representation of the query to execute.</param>
        /// <param name="category">The type of object to search for.</param>
        /// <exception cref="Search.SearchException">The search operation failed due to an underlying error (such as a network error).</exception>
        public async Task SearchAsync(string query, string category)
        {
            // The category is stored before the await because HandleSearchCompleted reads
            // _category to pick the hit list, so the result is always read for the category of
            // this call.
            _category = category;
            CurrentQuery = query;
            // Earlier searches are cancelled before the list is cleared, so a slower earlier
            // search cannot add its hits after this one has started.
            CancelPreviousSearch();
            HitViewModels.Clear();
            // The title map is cleared with the list so that title conflicts are only checked
            // among the hits of this search.
            _titleToHit.Clear();

            var cts = new CancellationTokenSource();
            // The source is kept in the list so the next call can cancel it; the finally block
            // removes it again, so the list only holds searches still running.
            _cancellationTokenSourceList.Add(cts);
            try
            {
                IsBusy = true;
                var hitHolder = await Session.SearchAsync(new Query(query: query, category: category), cts.Token);
                HandleSearchCompleted(hitHolder);
            }
            catch (OperationCanceledException)
            {
            }
            catch (SearchException)
            {
                // On a failed search the category is cleared and the list stays empty.
                _category = string.Empty;
            }
            finally
            {
                // IsBusy goes false when any search ends, even if a newer one is still running.
                IsBusy = false;
                cts.Dispose();
                _cancellationTokenSourceList.Remove(cts);
            }
        }

        private void CancelPreviousSearch()
        {
            foreach (var cts in _cancellationTokenSourceList)
            {
                if (!cts.IsCancellationRequested)
                {
                    cts.Cancel();
                }
            }
        }

        /// <summary>
        /// Opens the specified search result object.
        /// </summary>
        /// <param name="category">The type of object to search for.</param>
        /// <param name="result">The search result to open.</param>
        public Task OpenHitAsync(string category, IHit result)
        {
            // A null hit opens nothing and returns a completed task, so callers can always await
            // the result.
            return result != null ? Session.OpenHitAsync(category, result) : AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Cancels the search and close the SearchPane.
        /// </summary>
        public void Cancel()
        {
            HitViewModels.Clear();
            _titleToHit.Clear();
            _category = string.Empty;
            CurrentQuery = string.Empty;
        }

        /// <summary>
        /// Gets a value indicating whether hit images are shown.
        /// </summary>
        public bool IsHitImageVisible
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether SearchPane is open.
        /// </summary>
        public bool IsSearchPaneVisible
        {
            get
            {
                return _isSearchPaneVisible;
            }
            set
            {
                _isSearchPaneVisible = value;
                NotifyPropertyChanged("IsSearchPaneVisible");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether we are in the middle of a search operation.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                NotifyPropertyChanged("IsBusy");
            }
        }

        /// <summary>
        /// Gets or sets the current query.
        /// </summary>
        public string CurrentQuery
        {
            get
            {
                return _currentQuery;
            }

            set
            {
                // The change event is raised only on a real change, so setting the same query
                // again does not notify bindings.
                if (_currentQuery != value)
                {
                    _currentQuery = value;
                    NotifyPropertyChanged("CurrentQuery");
                }
            }
        }

        /// <summary>
        /// Only hits of the stored category are shown, and nothing is added when the holder has no
        /// list for it or the session has no matching category info.
        /// </summary>
        private void HandleSearchCompleted(IHitListHolder hitsHolder)
        {
            Contract.Assume(hitsHolder != null);

            var hitList = hitsHolder.TryGetHitList(_category);
            if (hitList != null)
            {
                var categoryInfo = Session.CategoryInfoList.FirstOrDefault(info => info.Id.Equals(_category));
                if (categoryInfo != null)
                {
                    Contract.Assume(categoryInfo.Id == _category);
                    // The loop starts at HeadOffset rather than zero. For example, with HeadOffset
                    // 2 and TotalNumber 5, hits 2, 3 and 4 are added.
                    for (var i = hitList.HeadOffset; i < hitList.TotalNumber; i++)
                    {
                        var hvm = new HitViewModel(hitList.TryGetHit(i), new LauncherCategoryViewModel(categoryInfo.Id, Session));
                        // Each hit is checked against the titles already shown before it is added,
                        // so the order of the hits decides which one meets the conflict.
                        hvm.CheckTitleConflicts(_titleToHit);
                        HitViewModels.Add(hvm);
                    }
                }
            }
        }

        private string _currentQuery = string.Empty;
        private readonly ObservableCollection<HitViewModel> _hitViewModels = new ObservableCollection<HitViewModel>();
        private readonly Dictionary<string, HitViewModel> _titleToHit = new Dictionary<string, HitViewModel>();
        private readonly List<CancellationTokenSource> _cancellationTokenSourceList = new List<CancellationTokenSource>();

        private class LauncherCategoryViewModel : ICategoryViewModel
        {
            public LauncherCategoryViewModel(string id, ISession session)
            {
                Id = id;
                Session = session;
            }

            public string Id { [UsedImplicitly] get; private set; }

            public ISession Session { [UsedImplicitly] get; private set; }
        }
    }
}
