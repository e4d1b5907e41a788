using System;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Search;

namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    /// <summary>
    /// ViewModel for command category
    /// </summary>
    public class CommandCategoryViewModel : CategoryViewModel
    {
        /// <summary>
        /// Gets a value indicating whether the hit image is visible.
        /// </summary>
        public override bool IsHitImageVisible
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="categoryInfo">CategoryInfo</param>
        /// <param name="searchPaneViewModel">SearchPaneViewModel</param>
        public CommandCategoryViewModel(CategoryInfo categoryInfo, SearchPaneViewModel searchPaneViewModel)
            : base(categoryInfo, searchPaneViewModel)
        {            
        }

        /// <summary>
        /// Get search results for this category.
        /// </summary>
        /// <param name="query">User's search input.</param>
        /// <param name="progress">Progress&lt;IHitListHolder&gt;</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>IHitListHolder</returns>
        public override Task<IHitListHolder> SearchCategoryAsync(string query, IProgress<IHitListHolder> progress, CancellationToken cancellationToken)
        {
            var fullQuery = new Query(query, Id);

            // Command search is scoped to the pane's current edit site.
            fullQuery.QueryOptions[QueryOptionKey.SearchEditSite] = SearchPaneViewModel.EditSite;

            return Session.SearchAsync(fullQuery, progress, cancellationToken);
        }
    }
}
