using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Search;
using NationalInstruments.Controls;
using System.ComponentModel.Composition;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.Search.Plugins.Plugins.Utility;
using System.Windows;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    /// <summary>
    /// Category ViewModel which manages data of each category.
    /// </summary>
    public class CategoryViewModel : ViewModelBase, ICategoryViewModel
    {
        private bool _isSelected;
        private bool _isVisible;
        private int _selectIndex;
        private string _errorInfo;
        private CategoryStatus _status;
        /// <summary>
        /// Holds the hits already added, keyed by title, so that new hits can detect title clashes;
        /// it must be cleared together with Items.
        /// </summary>
        private readonly Dictionary<string, HitViewModel> _titleToHit = new Dictionary<string, HitViewModel>(); 

        /// <summary>
        /// Constructor of CategoryViewModel.
        /// </summary>
        /// <param name="categoryInfo">the CategoryInfo object associated with this category.</param>
        /// <param name="searchPaneViewModel">SearchPaneViewModel</param>
        public CategoryViewModel(CategoryInfo categoryInfo, SearchPaneViewModel searchPaneViewModel)
        {
            DisplayName = categoryInfo.DisplayName;
            Id = categoryInfo.Id;
            _isVisible = true;
            SearchPaneViewModel = searchPaneViewModel;
            Items = new ObservableCollection<HitViewModel>();
            // The View All button's visibility depends on the item count, so every change to Items
            // must raise a property change for it.
            Items.CollectionChanged += ItemsCollectionChanged;
        }

        /// <summary>
        /// SearchPaneViewModel
        /// </summary>
        public SearchPaneViewModel SearchPaneViewModel { get; private set; }

        /// <summary>
        /// Category DisplayName.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Category Id.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Get SearchPaneViewModel's Session.
        /// </summary>
        public ISession Session
        {
            get
            {
                return SearchPaneViewModel.Session;
            }
        }

        /// <summary>
        /// Gets or sets which hit in this category is selected
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return _selectIndex;
            }

            set
            {
                _selectIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Gets the total results number of this category.
        /// </summary>
        public int TotalResultsNumber { get; set; }

        /// <summary>
        /// Gets the total results number of this category and adds parenthesis.
        /// </summary>
        public string TotalNumber
        {
            get
            {
                // For example, a TotalResultsNumber of 12 shows as "(12)". Setting
                // TotalResultsNumber raises no change notification; callers notify "TotalNumber"
                // themselves.
                return "(" + TotalResultsNumber + ")";
            }
        }

        /// <summary>
        /// Gets or sets the error info.
        /// </summary>
        public string ErrorInfo
        {
            get
            {
                return _errorInfo;
            }

            set
            {
                _errorInfo = value;
                NotifyPropertyChanged("ErrorInfo");
                // The error tooltip depends on ErrorInfo, so it must be re-evaluated whenever
                // ErrorInfo changes.
                NotifyPropertyChanged("IsErrorInfoToolTipVisible");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the result Items list is empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return Items.Count == 0;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this category is selected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                _isSelected = value;
                NotifyPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this Category is visible.
        /// </summary>
        public virtual bool IsVisible
        {
            get
            {
                return _isVisible;
            }

            set
            {
                _isVisible = value;
                // Hiding the selected category asks the pane to move the selection, so the
                // selection never rests on a hidden category.
                if (!_isVisible && IsSelected)
                {
                    SearchPaneViewModel.EnsureSelectedCategoryVisibleAndNotEmpty();
                }

                NotifyPropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// Gets a value indicating whether support scroll bar.
        /// </summary>
        public virtual bool IsSupportScrollBar
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the ViewAll button is visible.
        /// </summary>
        public bool IsViewAllButtonVisible
        {
            get
            {
                // Only categories without a scroll bar cap their list: from six items on, the View
                // All button replaces further rows.
                return Items.Count >= 6 && !IsSupportScrollBar;
            }
        }

        /// <summary>
        /// Gets a value indicating whether tool tip is visible.
        /// </summary>
        public virtual bool IsToolTipVisible
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the ErrorInfoTollTip is visible.
        /// </summary>
        public bool IsErrorInfoToolTipVisible
        {
            get
            {
                return CategoryStatus == CategoryStatus.IsUnavailable && !string.IsNullOrEmpty(ErrorInfo);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the hit image is visible.
        /// </summary>
        public virtual bool IsHitImageVisible
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the category status.
        /// </summary>
        public CategoryStatus CategoryStatus
        {
            get
            {
                return _status;
            }

            set
            {
                _status = value;
                NotifyPropertyChanged("CategoryStatus");
                // The error tooltip also depends on the status, so it must be re-evaluated here as
                // well.
                NotifyPropertyChanged("IsErrorInfoToolTipVisible");
            }
        }

        /// <summary>
        /// Gets the Hit result items.
        /// </summary>
        public ObservableCollection<HitViewModel> Items { get; private set; }

        /// <summary>
        /// Open Hit.
        /// </summary>
        /// <param name="hitViewModel">HitViewModel</param>
        internal virtual async Task OpenHitAsync(HitViewModel hitViewModel)
        {
            if (hitViewModel == null)
            {
                return;
            }

            // The pane is hidden and the search logged only after the open completes; if opening
            // throws, neither happens.
            await SearchPaneViewModel.Session.OpenHitAsync(Id, hitViewModel.Hit);

            SearchPaneViewModel.IsSearchPaneVisible = false;

            if (hitViewModel.Title != null)
            {
                LogSuccessfulSearch(hitViewModel.Title);
            }
        }

        /// <summary>
        /// Creates a HitViewModel.
        /// </summary>
        /// <param name="hit">Hit</param>
        /// <param name="categoryViewModel">CategoryViewModel</param>
        /// <returns>HitViewModel</returns>
        internal virtual HitViewModel CreateHitViewModel(IHit hit, ICategoryViewModel categoryViewModel)
        {
            // Once the list is capped by View All, null is returned, and UpdateResults skips null,
            // so no more items are added.
            if (IsViewAllButtonVisible)
            {
                return null;
            }

            return new HitViewModel(hit, categoryViewModel);
        }

        /// <summary>
        /// Get search results for this category.
        /// </summary>
        /// <param name="query">User's search input.</param>
        /// <param name="progress">Progress&lt;IHitListHolder&gt;</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>IHitListHolder</returns>
        public virtual Task<IHitListHolder> SearchCategoryAsync(string query, IProgress<IHitListHolder> progress, CancellationToken cancellationToken)
        {
            var fullQuery = new Query(query, Id);
            return Session.SearchAsync(fullQuery, progress, cancellationToken);
        }

        private void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyPropertyChanged("IsViewAllButtonVisible");
        }

        /// <summary>
        /// Clear Items and categories.
        /// </summary>
        public void Clear()
        {
            Items.Clear();
            _titleToHit.Clear();
            TotalResultsNumber = 0;
            NotifyPropertyChanged("TotalNumber");
        }

        /// <summary>
        /// Drag and Drop handler. Calls session's drag hit async.
        /// </summary>
        /// <param name="hitViewModel">HitViewmodel that needs to be dragged</param>
        /// <param name="dragSource">The element being dragged</param>
        internal void DragHandler(HitViewModel hitViewModel, PlatformVisual dragSource)
        {
            // Pass the dragged hit, source to the session
            SearchPaneViewModel.Session.DragHit(Id, hitViewModel.Hit, dragSource, null);
        }

        /// <summary>
        /// Handler for clicking on See All Results button
        /// </summary>
        /// <param name="hitViewModel">Corresponding hit view model</param>
        /// <returns>Task</returns>
        internal Task ClickSeeAllMatchesButtonAsync(HitViewModel hitViewModel)
        {
            var hit = hitViewModel.Hit;
            // Add throws if "query" is already a key, so the See All button cannot be clicked
            // twice on the same hit object.
            hit.Properties.Add("query", SearchPaneViewModel.SearchWord);
            SearchPaneViewModel.IsSearchPaneVisible = false;
            return SearchPaneViewModel.Session.InvokeHitExtendedActionAsync(Id, hit, SearchActionIdentifiers.ClickSeeAllMatchesButtonId);
        }

        /// <summary>
        /// Updates categories results
        /// </summary>
        /// <param name="hitList">Hitlist</param>
        public void UpdateResults(IHitList hitList)
        {
            if (hitList == null)
                return;
            // Only the selected category has the first index selected.
            SelectedIndex = Id == SearchPaneViewModel.Categories[SearchPaneViewModel.SelectedCategoryIndex].Id ? 0 : -1;

            // The total is fixed by the first non-empty update after Clear; later progress updates
            // only append hits.
            if (TotalResultsNumber == 0)
            {
                // A negative TotalNumber means the total is unknown, so the number of hits
                // received so far is used instead; for example, -1 with 4 hits shows 4.
                TotalResultsNumber = hitList.TotalNumber < 0 ? hitList.Count : hitList.TotalNumber;
                NotifyPropertyChanged("TotalNumber");
            }
                
            // Starting at Items.Count appends only hits not yet shown, because progress reports
            // hand over the growing list again. Adding stops at a null hit, so it is retried on the
            // next update.
            for (int i = Items.Count; i < hitList.Count; i++)
            {
                var hit = hitList.TryGetHit(i);
                if (hit != null)
                {
                    var hitViewModel = CreateHitViewModel(hit, this);
                    if (hitViewModel != null)
                    {
                        // Titles must be checked against earlier hits before this hit is added.
                        hitViewModel.CheckTitleConflicts(_titleToHit);
                        Items.Add(hitViewModel);
                    }
                }
                else
                {
                    break;
                }
            }
        }

        internal void LogSuccessfulSearch(string target)
        {
             // The log entry takes the form "DisplayName:target".
             SearchPaneViewModel.LogSuccessfulSearch(DisplayName + ":" + target);
        }
    }
}
