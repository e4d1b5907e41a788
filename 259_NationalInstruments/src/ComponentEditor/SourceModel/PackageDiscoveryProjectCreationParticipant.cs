using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Configures new projects with the latest installed packages when they are created.
    /// </summary>
    [ExportProjectCreationParticipant]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    public sealed class PackageDiscoveryProjectCreationParticipant : IProjectCreationParticipant
    {
        /// <summary>
        /// Published as part metadata to identify this export, so the value must stay constant.
        /// </summary>
        public const string ExportIdentifierKey = "{F4EA1AF3-6612-497E-A308-2928A041C802}";

        /// <inheritdoc/>
        public Task PrepareForNewProjectAsync(ICompositionHost host, ProjectCreateInfo projectCreateInfo)
        {
            // Nothing needs to be done before the project exists.
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public Task PrepareNewProjectAsync(Project createdProject, ProjectCreateInfo projectCreateInfo)
        {
            // Enable installing latest packages when a new project is initialized using a package
            if (EnableInstallLatestPackages)
            {
                // Makes sure the project has an active target before packages are added, and only
                // when it has none.
                if (!createdProject.GetTargets(GetTargetsOptions.UseScopingHints).Any())
                {
                    createdProject.ActiveTarget = createdProject.CreateDefaultTarget();
                }
                // The package task is returned to the caller. When the option is off, a completed
                // task is returned instead.
                return createdProject.AddLatestPackagesForNewProjectAsync();
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Controls whether or not latest packages are installed into the newly created project, defaults to true.
        /// </summary>
        public bool EnableInstallLatestPackages { get; set; } = true;
    }
}
