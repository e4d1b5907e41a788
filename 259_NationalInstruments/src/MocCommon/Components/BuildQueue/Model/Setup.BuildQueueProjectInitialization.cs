/*
 * Hooks the build queue into project start-up. Of the project initialization callbacks, only the
 * background-load-complete one does any work: it recovers saved jobs into the shared job
 * collection once source files have loaded. The other callbacks are empty, and no default target
 * is supplied.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    [ExportProjectInitialization]
    public class BuildQueueProjectInitialization : IProjectInitialization
    {
        public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
        }

        public void InitFromCommandLine(Project project, CommandLineArguments arguments)
        {
        }

        public void OnProjectParsed(Project project, IParsableVersionInformation parsedVersionInfo)
        {
        }

        public Task OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            // RecoverJobs runs synchronously, so by the time the completed task is returned, the
            // recovered jobs are already in the collection.
            IJobCollection toRestore = project.Host.GetSharedExportedValue<IJobCollection>();
            toRestore.RecoverJobs(project);
            return AsyncHelpers.CompletedTask;
        }

        public NationalInstruments.SourceModel.ITargetScopeService CreateDefaultTarget(Project project)
        {
            return null;
        }
    }
}
