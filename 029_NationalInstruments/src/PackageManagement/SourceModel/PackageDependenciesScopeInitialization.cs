/*
 * Ensures each project has a package dependencies name scope, both when a new project is
 * initialized and after its source files finish loading in the background. The scope is created
 * inside a user transaction and marked non-persistent, so it is saved only once a
 * PackageDependenciesDefinition attaches to it and sets it persistent. The other interface members
 * do nothing, and CreateDefaultTarget returns null.
 */
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Implementation class for <see cref="IProjectInitialization"/> used to properly establish a new project built using
    /// <see cref="PackageDependenciesDefinition"/> elements.
    /// </summary>
    [ExportProjectInitialization(0.8f)]
    [PartMetadata("ExportIdentifier", "{E613D64E-1EC9-401E-AA8C-6D1AC3E3252F}")]
    internal sealed class PackageDependenciesScopeInitialization : IProjectInitialization
    {
        /// <inheritdoc />
        public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
            CreatePackageDependenciesScopeIfNecessary(project);
        }

        /// <inheritdoc />
        public void InitFromCommandLine(Project project, CommandLineArguments arguments)
        {
            // Nothing needed here.
        }

        /// <inheritdoc />
        public void OnProjectParsed(Project project, IParsableVersionInformation parsedVersionInfo)
        {
            // Nothing needed here.
        }

        /// <inheritdoc />
        public System.Threading.Tasks.Task OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            CreatePackageDependenciesScopeIfNecessary(project);
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public ITargetScopeService CreateDefaultTarget(Project project) => null;

        private void CreatePackageDependenciesScopeIfNecessary(Project project)
        {
            // If the scope already exists, no transaction is opened, so running from both hooks
            // never adds a second scope.
            if (project.GetPackageDependenciesNameScope() == null)
            {
                using var transaction = project.TransactionManager.BeginTransaction(
                    "Create PackageDependenciesScope",
                    TransactionPurpose.User);
                {
                    project.GetOrCreatePackageDependenciesNameScope().SetPersistent(false);
                    // Creating the scope and clearing its persistence are committed together as
                    // one change.
                    transaction.Commit();
                }
            }
        }
    }
}
