/*
 * Ensures a package references definition exists under the null target both when a project is
 * created and when its source files finish loading in the background, and creates no default
 * target.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    [ExportProjectInitialization]
    public class PackageReferencesInitializer : IProjectInitialization
    {
        public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
            project.AddPackageReferencesDefinitionToNullTargetIfNecessary();
        }

        public void InitFromCommandLine(Project project, CommandLineArguments arguments)
        {
        }

        public void OnProjectParsed(Project project, DynamicProperties.IParsableVersionInformation parsedVersionInfo)
        {
        }

        public Task OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            project.AddPackageReferencesDefinitionToNullTargetIfNecessary();
            // The work is done synchronously, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        public ITargetScopeService CreateDefaultTarget(Project project)
        {
            return null;
        }
    }
}
