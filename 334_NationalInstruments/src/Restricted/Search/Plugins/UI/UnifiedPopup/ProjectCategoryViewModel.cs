using System;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content;
using NationalInstruments.Search;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    /// <summary>
    /// A Category View Model for the Project in the Project Window.
    /// </summary>
    public class ProjectCategoryViewModel : CategoryViewModel
    {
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
        /// Initializes a new instance of the ProjectCategoryViewModel class.
        /// </summary>
        /// <param name="categoryInfo">CategoryInfo Object.</param>
        /// <param name="searchPaneViewModel">Instance of SearchPaneViewModel.</param>
        public ProjectCategoryViewModel(CategoryInfo categoryInfo, SearchPaneViewModel searchPaneViewModel)
            : base(categoryInfo, searchPaneViewModel)
        {
        }

        /// <summary>
        /// Gets search results for this category.
        /// </summary>
        /// <param name="query">User's search input.</param>
        /// <param name="progress">Progress&lt;IHitListHolder&gt;</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>IHitListHolder</returns>
        public override Task<IHitListHolder> SearchCategoryAsync(string query, IProgress<IHitListHolder> progress, CancellationToken cancellationToken)
        {
            var search = new Query(query, Id);
            // GetSharedExportedValueOrDefault may return null, in which case this dereference
            // throws; find settings must therefore be exported.
            if (this.SearchPaneViewModel.Host.GetSharedExportedValueOrDefault<IFindSettings>().ExactMatch)
            {
                search.QueryType = QueryType.Exact;
            }
            var activeProject = SearchPaneViewModel.Host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
            if (activeProject != null)
            {
                // Roots the search at the active project; without one, the search covers the whole
                // index.
                search.QueryOptions[ContentIndexPlugin.SearchRoot] = activeProject;
            }

            return Session.SearchAsync(search, progress, cancellationToken);
        }
    }
}
