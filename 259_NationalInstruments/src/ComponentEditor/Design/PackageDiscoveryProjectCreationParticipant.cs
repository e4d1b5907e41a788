/*
 * Takes part in new project creation by optionally adding the latest packages to the created
 * project. Nothing is done before creation. After creation, when EnableInstallLatestPackages is
 * set, the participant makes sure an active target exists and then returns the package-adding
 * task.
 */
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.Design
{
    [ExportProjectCreationParticipant]
    [PartMetadata("ExportIdentifier", "{F4EA1AF3-6612-497E-A308-2928A041C802}")]
    public sealed class PackageDiscoveryProjectCreationParticipant : IProjectCreationParticipant
    {
        /// <summary>
        /// Defaults to true, so packages are added unless a caller turns this off before the
        /// project is prepared.
        /// </summary>
        public bool EnableInstallLatestPackages { get; set; } = true;

        /// <summary>
        /// No preparation is needed before the project exists, so this returns a task that is
        /// already complete.
        /// </summary>
        public Task PrepareForNewProjectAsync(ICompositionHost host, ProjectCreateInfo projectCreateInfo)
        {
            return AsyncHelpers.CompletedTask;
        }

        public Task PrepareNewProjectAsync(Project createdProject, ProjectCreateInfo projectCreateInfo)
        {
            // When disabled, the project is left untouched, including its targets.
            if (EnableInstallLatestPackages)
            {
                // A default target is created and made active only when there is no active target,
                // so an existing target is never replaced.
                if(!createdProject.GetTargets(GetTargetsOptions.Active).Any())
                    createdProject.ActiveTarget = createdProject.CreateDefaultTarget();

                // The caller receives this task and so awaits the package additions.
                return createdProject.AddLatestPackagesForNewProjectAsync();
            }
            return AsyncHelpers.CompletedTask;
        }
    }
}
