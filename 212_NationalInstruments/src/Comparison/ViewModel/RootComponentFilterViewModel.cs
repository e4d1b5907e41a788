using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Comparison.ViewModel
{
    /// <summary>
    /// This class wraps filter items in CategoryFilterViewModel .  
    /// </summary>
    public abstract class RootComponentFilterViewModel : ViewModelBase
    {
        #region Public members exposed as properties and events

        /// <summary>
        /// Original owner of this item.  
        /// </summary>
        public ICompareResultDocumentFilterViewModel OwnerFilterViewModel { get; private set; }

        /// <summary>
        /// All filter items under this item.  
        /// </summary>
        public abstract IList<CategoryFilterViewModel> FilterItemCollection { get; }

        /// <summary>
        /// Filter configuration which is part of the expression passed into the compare engine.  
        /// </summary>
        public NationalInstruments.Restricted.Comparison.CompareEngine.UI.Modeling.Preferences.IFilterConfigurationModel FilterModel { get; set; }

        #endregion
        #region Public functions
        /// <summary>
        /// set current filter settings as default settings
        /// </summary>
        public virtual void SetAsDefault()
        {
            // Persisting is left to the filter model; overrides can save more but should still
            // call this.
            FilterModel.Save();
        }

        /// <summary>
        /// revert current filter settings to default
        /// </summary>
        public void RevertToDefault()
        {
            // Order matters: reset the model first, then refresh the bound children so they show
            // the reset values, then rebuild the compare filter from those values.
            RevertToDefaultModel();
            NotifyChildFiltersIsFilterOffChanged();
            GenerateNewFilterModel();
        }

        /// <summary>
        /// Revert current filter settings to default
        /// </summary>
        protected virtual void RevertToDefaultModel()
        {
            // Overridable so derived filters can reset extra state along with the model.
            FilterModel.Initialize();
        }

        /// <summary>
        /// Change the IsFilterOff state by non-user consciousness operation
        /// </summary>
        /// <param name="isFilterOff"></param>
        public void SetIsFilterOffByNonUser(bool isFilterOff)
        {
            // Forwards to each category; the categories decide how a non-user change differs from
            // a user change.
            foreach (CategoryFilterViewModel categoryFilter in FilterItemCollection)
            {
                categoryFilter.SetIsFilterOffByNonUser(isFilterOff);
            }
        }

        /// <summary>
        /// Filter name in this filter item.  
        /// </summary>
        public abstract string FilterName { get; }

        /// <summary>
        /// Command line argument to use for this filter.  
        /// </summary>
        public abstract string CommandLineArgumentName { get; }

        /// <summary>
        /// Create compare filter from this item.  
        /// </summary>
        /// <returns>Filter to pass into compare engine from this item.  </returns>
        public abstract ICompareResultFilter CreateFilter();

        /// <summary>
        /// Get CategoryFilterViewModel by command line argument string.  
        /// </summary>
        /// <param name="specifiedName">Command line argument string.  </param>
        /// <returns>CategoryFilterViewModel which has the same specified command line argument string.  </returns>
        public CategoryFilterViewModel GetCategoryFilterByCommandLineArgumentName(string specifiedName)
        {
            // Matching is ordinal and ignores case, so "Foo" and "foo" name the same filter.
            var specifiedCategoryItem = FilterItemCollection.Where(value => string.Equals(value.FilterCommandLineArgumentName, specifiedName, System.StringComparison.OrdinalIgnoreCase));
            // With duplicate names only the first match in collection order is returned; no match
            // gives null.
            if (specifiedCategoryItem.Any())
            {
                return specifiedCategoryItem.First();
            }

            return null;
        }

        /// <summary>
        /// Get ContentFilterViewModel by command line argument string.  
        /// </summary>
        /// <param name="specifiedName">Command line argument string.  </param>
        /// <returns>ContentFilterViewModel which has the same specified command line argument string.  </returns>
        public ContentFilterViewModel GetContentFilterByCommandLineArgumentName(string specifiedName, CategoryFilterViewModel categoryItem)
        {
            // A null category gives null, so the result of
            // GetCategoryFilterByCommandLineArgumentName can be passed straight in.
            if (categoryItem == null)
            {
                return null;
            }

            // Same matching rule as for categories: ordinal, case-insensitive, first match wins,
            // null when none.
            var specifiedContentItem = categoryItem.ContentFilters.Where(value => string.Equals(value.FilterCommandLineArgumentName, specifiedName, System.StringComparison.OrdinalIgnoreCase));
            if (specifiedContentItem.Any())
            {
                return specifiedContentItem.First();
            }

            return null;
        }
        #endregion

        #region Constructor

        protected RootComponentFilterViewModel(ICompareResultDocumentFilterViewModel documentFilterViewModel)
        {
            OwnerFilterViewModel = documentFilterViewModel;
        }

        #endregion

        #region Private or internal member variables

        /// <summary>
        /// notify child items about the change of the IsFilterOff state
        /// </summary>
        void NotifyChildFiltersIsFilterOffChanged()
        {
            // The collection itself is announced as changed before each child refreshes its own
            // IsFilterOff state.
            NotifyPropertyChanged("FilterItemCollection");
            foreach (CategoryFilterViewModel item in FilterItemCollection)
            {
                item.NotifyIsFilterOffAndChildrenChanged();
            }
        }

        /// <summary>
        /// regenerate filter model used in compare engine
        /// </summary>
        protected void GenerateNewFilterModel()
        {
            // The owner document filter view model rebuilds the filter model, so every root filter
            // under it feeds one combined model.
            OwnerFilterViewModel.GenerateNewFilterModel();
        }
        #endregion
    }
}
