using System;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Search;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    /// <summary>
    /// A Category View Model for the data items.
    /// </summary>
    public class DataItemCategoryViewModel : CategoryViewModel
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
        /// Initializes a new instance of the DataItemCategoryViewModel class.
        /// </summary>
        /// <param name="categoryInfo">the CategoryInfo object associated with this category.</param>
        /// <param name="searchPaneViewModel">A SearchPaneViewModel object</param>
        public DataItemCategoryViewModel(CategoryInfo categoryInfo, SearchPaneViewModel searchPaneViewModel)
            : base(categoryInfo, searchPaneViewModel)
        {
        }

        /// <summary>
        /// Send a query to the Session.
        /// </summary>
        /// <param name="query">A string to search.</param>
        /// <param name="progress">Gets progress as new hits come in.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task</returns>
        public override Task<IHitListHolder> SearchCategoryAsync(string query, IProgress<IHitListHolder> progress, CancellationToken cancellationToken)
        {
            Query fullQuery = new Query(query, Id);
            // GetSharedExportedValue requires a document manager export. With no active project,
            // the query carries no project option.
            NationalInstruments.SourceModel.Envoys.Project activeProject = SearchPaneViewModel.Host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
            if (activeProject != null)
            {
                // Limits data item hits to the active project.
                fullQuery.QueryOptions[QueryOptionKey.ProjectToSearch] = activeProject;
            }

            return Session.SearchAsync(fullQuery, progress, cancellationToken);
        }
    }
}
