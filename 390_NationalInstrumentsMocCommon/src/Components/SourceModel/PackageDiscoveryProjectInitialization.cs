/*
 * Project initialization that gives a project a null target. After source files finish loading in
 * the background, it also ensures a package references definition exists and then pulls the latest
 * packages. InitializeNewProject creates the null target inside its own committed transaction.
 * OnSourceFileBackgroundLoadCompleteAsync checks the target again through CreateDefaultTarget and
 * returns the package update task. Setting EnableInstallLatestPackages to false turns the
 * background-load work into an already completed task.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// A project initialization that pulls the latest packages.
    /// </summary>
    [ExportProjectInitialization(1f)]
    [PartMetadata("ExportIdentifier", "{4C097279-C138-46B2-B17B-7DCE6B059549}")]
    public sealed class PackageDiscoveryProjectInitialization : IProjectInitialization
    {
        /// <summary>
        /// Defaults to true, and is read only by OnSourceFileBackgroundLoadCompleteAsync.
        /// </summary>
        public bool EnableInstallLatestPackages { get; set; } = true;

        #region IProjectInitialization Members
        /// <inheritdoc />
        public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
            using (var transaction = project.TransactionManager.BeginTransaction("Creating null target for project", TransactionPurpose.UserInteraction))
            {
                project.GetOrCreateNullTarget();
                transaction.Commit();
            }
        }

        /// <inheritdoc />
        public void InitFromCommandLine(Project project, CommandLineArguments arguments)
        {
        }

        /// <inheritdoc />
        public void OnProjectParsed(Project project, IParsableVersionInformation parsedVersionInfo)
        {
        }

        /// <inheritdoc/>
        public Task OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            if (EnableInstallLatestPackages)
            {
                // The result is ignored here. The call is made only so that a null target is added
                // when one is missing.
                CreateDefaultTarget(project);

                // If there is no package references envoy under the null target, add one.
                if (project.GetPackageReferencesEnvoyUnderNullTarget() == null)
                {
                    project.AddPackageReferencesDefinitionToNullTargetIfNecessary();
                }

                // Pull the latest packages.
                return project.UpdateToLatestPackagesAsync();
            }

            // If we are not supposed to pull latest upon background load, return a completed task.
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc cref="IProjectInitialization" />
        public ITargetScopeService CreateDefaultTarget(Project project)
        {
            // Returns null without changing anything when a null target already exists. It also
            // returns null when the project's runtime type is a subclass of Project, because the
            // type check is exact.
            if (project.GetNullTarget() != null || project.GetType() != typeof(Project))
            {
                return null;
            }
            var transaction = project.TransactionManager.BeginTransactionIfNecessary("Creating default targets",
                TransactionPurpose.UserInteraction);
            // BeginTransactionIfNecessary may return null, hence the null-conditional Commit. A
            // using block over a null reference is allowed and simply disposes nothing.
            using (transaction)
            {
                var nullTarget = project.AddNewScope((BindingKeyword)"NullTarget");
                transaction?.Commit();

                return nullTarget;
            }
        }
        #endregion
    }
}
