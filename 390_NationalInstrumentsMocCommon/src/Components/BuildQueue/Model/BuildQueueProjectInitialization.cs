/*
 * Hooks the build queue into the project lifecycle. After a project's source files finish loading
 * in the background, the shared job collection recovers that project's build jobs. The other
 * lifecycle callbacks do nothing.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    [ExportProjectInitialization]
    internal class BuildQueueProjectInitialization : IProjectInitialization
    {
        public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
        }

        public void InitFromCommandLine(Project project, NationalInstruments.Core.CommandLineArguments arguments)
        {
        }

        public void OnProjectParsed(Project project, IParsableVersionInformation parsedVersionInfo)
        {
        }

        public Task OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            // Recovery runs synchronously inside this call, and an already-completed task is
            // returned, so recovery is done before the caller awaits.
            project.Host.GetSharedExportedValue<IJobCollection>().RecoverJobs(project);
            return AsyncHelpers.CompletedTask;
        }

        public ITargetScopeService CreateDefaultTarget(Project project)
        {
            // Returns null rather than a target scope service.
            return null;
        }
    }
}
