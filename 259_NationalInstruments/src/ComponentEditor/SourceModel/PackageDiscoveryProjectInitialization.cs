/*
 * Sets up the project's null target and package references, and updates packages once background
 * loading of source files finishes. On background load, when EnableInstallLatestPackages is set,
 * it creates the null target if missing, adds the package references definition under it if its
 * envoy is absent, and then returns the task from UpdateToLatestPackagesAsync. New projects get
 * their null target inside a setup transaction.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    [ExportProjectInitialization(1f)]
    [PartMetadata("ExportIdentifier", "{4C097279-C138-46B2-B17B-7DCE6B059549}")]
    public sealed class PackageDiscoveryProjectInitialization : IProjectInitialization
    {
        /// <summary>
        /// Defaults to true; setting it to false turns the background-load step into a no-op.
        /// </summary>
        public bool EnableInstallLatestPackages { get; set; } = true;

        public Task OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            if (EnableInstallLatestPackages)
            {
                CreateDefaultTarget(project);
                if (project.GetPackageReferencesEnvoyUnderNullTarget() == null)
                {
                    project.AddPackageReferencesDefinitionToNullTargetIfNecessary();
                }
                return project.UpdateToLatestPackagesAsync();
            }
            return AsyncHelpers.CompletedTask;
        }

        public ITargetScopeService CreateDefaultTarget(Project project)
        {
            // Only runs for a project whose runtime type is exactly Project; subclasses, and
            // projects that already have a null target, get null back.
            if (project.GetNullTarget() == null && project.GetType() == typeof(Project))
            {
                using (var transaction = project.TransactionManager.BeginTransactionIfNecessary("Creating default targets", TransactionPurpose.Setup))
                {
                    var nullTargetScopeSrc = project.AddNewScope((BindingKeyword)"NullTarget");

                    // The null-conditional commit covers the case where
                    // BeginTransactionIfNecessary returns no transaction.
                    transaction?.Commit();
                    return nullTargetScopeSrc;
                }
            }
            return null;
        }

        public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
            using (var trans = project.TransactionManager.BeginTransaction("Creating null target for project", TransactionPurpose.Setup))
            {
                project.CreateNullTarget();
                trans.Commit();
            }
        }

        public void InitFromCommandLine(Project project, CommandLineArguments arguments)
        {
        }

        public void OnProjectParsed(Project project, DynamicProperties.IParsableVersionInformation parsedVersionInfo)
        {
        }
    }
}
