/*
 * Project initialization that calls
 * PackageReferencesDefinitionExtensions.AddPackageReferencesDefinitionToNullTargetIfNecessary both
 * when a new project is created and after source files finish background loading, so the
 * definition is checked at both points. The other hooks do nothing, and CreateDefaultTarget
 * returns null, so this initializer contributes no target.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// This class is responsible for adding default PackageReferencesDefinitions under a NullTarget
    /// in projects that don't have them.
    /// </summary>
    [ExportProjectInitialization]
    public class PackageReferencesInitializer : IProjectInitialization
    {
        #region IProjectInitialization Members
        /// <inheritdoc />
        public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
            PackageReferencesDefinitionExtensions.AddPackageReferencesDefinitionToNullTargetIfNecessary(project);
        }

        /// <inheritdoc />
        public void InitFromCommandLine(Project project, CommandLineArguments arguments)
        {
        }

        /// <inheritdoc />
        public void OnProjectParsed(Project project, DynamicProperties.IParsableVersionInformation parsedVersionInfo)
        {
        }

        /// <inheritdoc/>
        public Task OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            PackageReferencesDefinitionExtensions.AddPackageReferencesDefinitionToNullTargetIfNecessary(project);
            // The work above is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public NationalInstruments.SourceModel.ITargetScopeService CreateDefaultTarget(Project project)
        {
            return null;
        }
        #endregion
    }
}
