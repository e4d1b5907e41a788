using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Helper utilities for opening and displaying a <see cref="LiveSystemDocument"/>
    /// </summary>
    public static class LiveSystemUtilities
    {
        /// <summary>
        /// Open the live system diagram in a new project and close the project null placeholder.
        /// </summary>
        /// <param name="host">The composition host that defines the current application state</param>
        /// <returns>The task that executes when the call is complete</returns>
        public static Task OpenLiveSystemForNewProjectAsync(ICompositionHost host)
        {
            // When the feature is not activated, this returns at once and no project is created.
            if (!SystemDiagramFeatureVisibility.IsActivated(host))
            {
                return AsyncHelpers.CompletedTask;
            }
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            // The task finishes only when the NewProject callback runs. It completes with true
            // even when project creation failed.
            var taskCompletion = new NITaskCompletionSource<bool>(nameof(OpenLiveSystemForNewProjectAsync));
            documentManager.NewProject(null, true, null, (success, newHost) =>
            {
                if (success)
                {
                    OpenLiveSystemAndCleanup(newHost.GetSharedExportedValue<IDocumentManager>().ActiveProject);
                }

                taskCompletion.SetResult(true);
            });

            return taskCompletion.Task;
        }

        /// <summary>
        /// Open the live system and clean up the project null placeholder
        /// </summary>
        /// <param name="project">The project to open it in</param>
        public static void OpenLiveSystemAndCleanup(Project project)
        {
            // The default project is skipped and nothing is opened there.
            if (!project.IsDefault)
            {
                var systemDiagramActivator = new SystemDiagramActivator(project.Host.GetSharedExportedValue<IDocumentManager>());
                var liveSystemEnvoy = LiveSystemDefinition.FindOrCreateLiveSystem(project);
                systemDiagramActivator.OpenAndCleanupSystemDiagramForNewProject(liveSystemEnvoy, project.Host);
            }
        }

        /// <summary>
        /// Finds the live system diagram in the given host
        /// </summary>
        /// <param name="host">The host containing the live system diagram</param>
        /// <returns>The  live system diagram</returns>
        public static SystemDiagramDefinition FindLiveSystemDefinition(ICompositionHost host)
        {
            return LiveSystemDefinition.FindLiveSystemDefinition(
                host.GetSharedExportedValue<IDocumentManager>().ActiveProject);
        }

        /// <summary>
        /// Select the most appropriate system in the remote systems manager based on the given host name
        /// </summary>
        /// <param name="definition">Live System definition</param>
        /// <param name="persistentSystemId">The system id for the system</param>
        public static Task EnsureSystemSelectedAsync(SystemDiagramDefinition definition, string persistentSystemId)
        {
            // Returns without doing anything when the definition has no filter manager, for
            // example when remote discovery is off.
            var filterManager = definition.QueryService<ISystemFilterManager>().FirstOrDefault();
            if (filterManager is null)
            {
                return Task.CompletedTask;
            }

            return filterManager.EnsureSystemSelectedAsync(persistentSystemId, definition.TransactionManager);
        }
    }
}
