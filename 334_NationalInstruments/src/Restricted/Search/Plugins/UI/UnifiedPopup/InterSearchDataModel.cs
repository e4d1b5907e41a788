using System.Collections.Generic;
using NationalInstruments.Search;

namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    /// <summary>
    /// Interface for categories that use the SearchPaneViewModel (IntraSearch: everything in the All Search drop-down except for MostFrequent and 
    /// DidYouMean.)
    /// </summary>
    public interface IProvideCategoryViewModels
    {
        /// <summary>
        /// The list of supported categories that the delegate will accept.
        /// </summary>
        IEnumerable<string> SupportedPlugins { get; }

        /// <summary>
        /// For the categories it supports, will create an appropriate CategoryViewModel
        /// </summary>
        /// <param name="categoryInfo">CategoryInfo object</param>
        /// <param name="searchPaneViewModel">SearchPaneViewModel object</param>
        /// <returns>The view model for the category.</returns>
        CategoryViewModel CreateViewModel(CategoryInfo categoryInfo, SearchPaneViewModel searchPaneViewModel);

    }

    /// <summary>
    /// Enumerates possible states the Popup can be in.
    /// </summary>
    public enum CategoryStatus
    {
        /// <summary>
        /// Completed, and possibly found results.
        /// </summary>
        IsComplete,
        /// <summary>
        /// Waiting for more results to be returned.
        /// </summary>
        IsWaiting,
        /// <summary>
        /// There are no results found by searching this category, and the request returned because the query
        /// is unsupported.
        /// </summary>
        IsUnavailable,
    }

    /// <summary>
    /// Create a sub view model for a category.
    /// </summary>
    /// <param name="categoryInfo">The category info.</param>
    /// <param name="searchPaneViewModel">The parent of this view model.</param>
    /// <returns>SearchViewModelBase subclass</returns>
    public delegate CategoryViewModel CreateViewModelMethod(CategoryInfo categoryInfo, SearchPaneViewModel searchPaneViewModel);

    /// <summary>
    /// Enumerates possible statuses that Find settings might be in.
    /// </summary>
    public enum UnifiedSearchFocus
    {
        /// <summary>No Focus.</summary>
        None = -1,
        /// <summary>First column (Did You Mean and Frequent Searches).</summary>
        LeftColumn = 0,
        /// <summary>See all matches link.</summary>
        SeeAllMatches = 1,
        /// <summary>Category data (Editing/Functions/Control and History data).</summary>
        RightColumn = 2,
        /// <summary>Search your computer link.</summary>
        SearchComputerLink = 3,
        /// <summary>Search ni com link.</summary>
        SearchPelnoNix = 4,
    }
}
