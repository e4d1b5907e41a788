using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Search;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// Envoy Service factory for the Search Project Envoy Service
    /// </summary>
    [ExportEnvoyServiceFactory]
    [BindOnLoaded]
    [BindsToModelDefinitionType("NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager")]
    public class SearchProjectEnvoyServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Create SearchProjectEnvoyService
        /// </summary>
        /// <returns>Return new EnvoyService</returns>
        protected override EnvoyService CreateService()
        {
            return new SearchProjectEnvoyService();
        }
    }

    /// <summary>
    /// Envoy Service for search project.
    /// </summary>
    public class SearchProjectEnvoyService : EnvoyService
    {
        internal SearchableDirtyFileInfo DirtyFileInfo
        {
            // The shared export is one instance per host, so this service and the file status
            // service record into the same dirty file list.
            get { return Host.GetSharedExportedValue<SearchableDirtyFileInfo>(); }
        }

        /// <summary>
        /// OnProjectClose notifies the projectChanged property change extension.
        /// </summary>
        /// <param name="associatedEnvoy">The associated envoy.</param>
        protected override Task OnProjectCloseAsync(Envoy associatedEnvoy)
        {
            // Every non persistent plugin is asked, but only those offering a
            // ProjectContentIndexPlugin service react; the file plugin gets null and is skipped.
            foreach (IndexGeneratorNonPersistent indexPlugin in Host.GetSharedExportedValues<IndexGeneratorNonPersistent>())
            {
                // This uses AssociatedEnvoy.Project, not the associatedEnvoy parameter.
                indexPlugin.QueryService<ProjectContentIndexPlugin>().FirstOrDefault()?.OnProjectClosing(AssociatedEnvoy.Project);
            }

            // Plugins are told first while the dirty list is still intact, and only then is it
            // emptied, so no closed project changes reach the next project.
            DirtyFileInfo.ClearInformation();

            return base.OnProjectCloseAsync(associatedEnvoy);
        }
    }
}
