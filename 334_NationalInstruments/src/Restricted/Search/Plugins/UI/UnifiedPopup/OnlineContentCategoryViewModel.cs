using System;
using System.ComponentModel.Composition;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup;
using NationalInstruments.Search;
using NationalInstruments.Shell;
using System.Linq.Expressions;
using NationalInstruments.Restricted.Search.Plugins.Plugins.Utility;
namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    /// <summary>
    /// A Category View Model for Online Content.
    /// </summary>
    public class OnlineContentCategoryViewModel : CategoryViewModel
    {
        /// <summary>
        /// Delays are in milliseconds: 250 for the selected category and 1000 for the others, so
        /// the visible category refreshes first.
        /// </summary>
        private const int DelaySearchTime = 250;
        private const int ExtendedDelaySearchTime = 1000;

        /// <summary>
        /// Gets a value indicating whether support scroll bar.
        /// </summary>
        public override bool IsSupportScrollBar
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="categoryInfo">CategoryInfo</param>
        /// <param name="searchPaneViewModel">SearchPaneViewModel</param>
        public OnlineContentCategoryViewModel(CategoryInfo categoryInfo, SearchPaneViewModel searchPaneViewModel)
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
        public override async Task<IHitListHolder> SearchCategoryAsync(string query, IProgress<IHitListHolder> progress, CancellationToken cancellationToken)
        {
            //Debounce searching
            await Task.Delay(IsSelected ? DelaySearchTime : ExtendedDelaySearchTime, cancellationToken);
            // Requests at most six hits starting at 0, which matches the six-item threshold for
            // the View All button.
            var fullQuery = new Query(query, 0, 6, Id);
            return await Session.SearchAsync(fullQuery, progress, cancellationToken);
        }
    }
}
