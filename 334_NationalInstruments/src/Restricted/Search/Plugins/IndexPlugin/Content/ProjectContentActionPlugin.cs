using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Search;
using NationalInstruments.Search.Plugins;
using NationalInstruments.Search.Plugins.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using static NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.ContentIndexPluginSupport;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// Hit action plugin of searching the project content.
    /// </summary>
    [Export(typeof(HitActions))]
    [HitActionsMetadata("Project Text Content")]
    [HitActionsMetadata("Project Object Content")]
    [HitActionsMetadata("Project Files")]
    [HitActionsMetadata("Reference")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ProjectContentActionPlugin : ContentActionPlugin
    {
        /// <summary>
        /// Opens the <see cref="IHit"/> asynchronously.
        /// </summary>
        public override Task HitOpenAsync(IHit hit)
        {
            // Files-pane hits are checked first, so a hit matching both goes to the files pane.
            if (SearchProjectHelper.IsOnFilePane(hit))
            {
                // For searching results on files pane
                return HighlightOnFilesPaneAsync(hit.Target as string);
            }

            if (SearchProjectHelper.IsInDocument(hit))
            {
                // Search results on the editor
                return HighlightAsync(hit);
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Invokes extended action to view all matches on the files pane.
        /// </summary>
        public override Task InvokeExtendedActionAsync(Guid id, IHit hit)
        {
            // Only the "See all matches" action with a stored query does anything; other ids
            // complete at once.
            if (id.Equals(SearchActionIdentifiers.ClickSeeAllMatchesButtonId)
                && hit.Properties != null && hit.Properties.TryGetValue("query", out object value))
            {
                // When user selected a link on "See all matches" link, clear search text box and search on the files pane.
                return this.ApplyFilterInFilesPaneAsync(value as string);
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Gets the summary - the search result item's context item that appears in the tool tip.
        /// </summary>
        /// <param name="hit"> The <see cref="IHit"/>. </param>
        /// <returns> The display name of the tool tip. </returns>
        public override HitSummary GetSummary(IHit hit)
        {
            HitSummary hitSummary = null;

            if (hit != null)
            {
                // Falls back to the hit title when no full display name is stored.
                hitSummary = new HitSummary(SearchProjectHelper.GetValueFromDictionary<string>(hit.Properties, "resultFullDisplayName", hit.Title), null);
            }

            return hitSummary;
        }

        /// <summary>
        /// Highlights the element on the "Files" panel of the project explorer.
        /// </summary>
        /// <param name="fileAbsoluteName"> The file path that has to be highlighted on the "Files" panel. </param>
        private async Task HighlightOnFilesPaneAsync(string fileAbsoluteName)
        {
            var element = await GetEnvoyAsync(fileAbsoluteName, this.Host);
            if (element != null)
            {
                var editSite = DocumentEditSite.GetEditSite(UIHelpers.RootVisual);
                // If the envoy has no project item view model, its linked envoy under a null
                // target is tried instead.
                var projectItemViewModel = element.GetProjectItemViewModel(editSite);
                if (projectItemViewModel == null)
                {
                    projectItemViewModel = element.GetLinkedEnvoyUnderNullTarget().GetProjectItemViewModel(editSite);
                }

                if (projectItemViewModel != null)
                {
                    editSite.ShowToolWindow(StandardToolWindowIDs.ProjectExplorerWindowID, true);
                    // Flashing is deferred to layout priority so the tool window just shown is
                    // laid out before the flash.
                    this.Host.BeginInvoke(AsyncTaskPriority.Layout, projectItemViewModel.FlashHighlight, "HighlightOnFilesPaneAsync");
                }
            }
        }

        private Task ApplyFilterInFilesPaneAsync(string query)
        {
            // An empty query leaves the files pane unchanged and opens no tool window.
            if (string.IsNullOrEmpty(query))
            {
                return Task.CompletedTask;
            }

            var editSite = DocumentEditSite.GetEditSite(UIHelpers.RootVisual);
            editSite.ShowToolWindow(StandardToolWindowIDs.ProjectExplorerWindowID, true).FlashPlacedFrameworkElement();
            var viewModel = editSite.GetProjectExplorerViewModelFromEditSite();
            return viewModel.SearchNamesAsync(query, false);
        }

        /// <summary>
        /// Highlights this instance.
        /// </summary>
        private async Task HighlightAsync(IHit hit)
        {
            // The category id of a project hit holds the absolute name of the owning envoy.
            string envoyAbsoluteName = SearchProjectHelper.GetCategoryId(hit);

            var owningDocument = await this.GetDocumentAsync(envoyAbsoluteName);
            if (owningDocument != null)
            {
                var element = GetElement(owningDocument.Envoy, ContentId.Parse(hit.Target as string));
                this.HighlightElement(owningDocument, element, hit);
            }
        }

        private async Task<NationalInstruments.Shell.Document> GetDocumentAsync(string envoyAbsoluteName)
        {
            if (string.IsNullOrEmpty(envoyAbsoluteName))
            {
                return null;
            }

            var hostingEnvoy = await GetEnvoyAsync(envoyAbsoluteName, this.Host);
            if (hostingEnvoy == null)
            {
                return null;
            }

            NationalInstruments.Shell.Document document = null;

            try
            {
                var preferredEnvoy = hostingEnvoy.GetPreferredEnvoyToEdit(null, false);
                // The document is read while the load is held; it is null if loading throws.
                using (await preferredEnvoy.LoadAsync())
                {
                    document = preferredEnvoy.GetDocument();
                }
            }
            catch (EnvoyLoadException)
            {
                // This may have been thrown because user chooses cancel
            }

            return document;
        }
    }
}
