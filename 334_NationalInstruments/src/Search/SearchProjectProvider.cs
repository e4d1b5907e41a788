using NationalInstruments.SourceModel.Envoys;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Search
{
    /// <summary>
    /// Provides global Search results for <see cref="NationalInstruments.SourceModel.Envoys.Project"/> objects.
    /// </summary>
    public static class SearchProjectProvider
    {
        /// <summary>
        /// Searches within a given project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="query">The query.</param>
        /// <param name="progress">Implementation of IProgress&lt;SearchResult&gt; that will be notified as search progresses.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Task that returns a IHitListHolder containing all hits found</returns>
        public static Task<IHitListHolder> SearchProjectAsync(Project project, string query, IProgress<IHitListHolder> progress = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // This GUID is one of the plugin IDs listed in AttachedPlugin's search metadata, so
            // project text search is routed to that group of plugins.
            var searchHelper = new NationalInstruments.Restricted.Search.Plugins.UI.FindReplace.SearchContentHelper(project.Host, new Guid("{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"));
            // The project is passed as the search scope, and progress reports partial results
            // before the task completes.
            return searchHelper.SearchAsync(query, "Project Text Content", progress, cancellationToken, project);
        }
    }
}
