using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new (the contract NationalInstruments.Shell.IProjectCreationParticipant that 070's and 255's caches
    // export and 259 implements; no part held it): a plug-in's part in making a new project, which
    // DocumentManager.NewProjectAsync runs.

    /// <summary>
    /// Takes part in the creation of a new project: before the project is made, and once it is made and initialized.
    /// </summary>
    public interface IProjectCreationParticipant
    {
        /// <summary>Runs before the new project is made.</summary>
        /// <param name="host">The composition host.</param>
        /// <param name="projectCreateInfo">How the project is made.</param>
        /// <returns>The work.</returns>
        Task PrepareForNewProjectAsync(ICompositionHost host, ProjectCreateInfo projectCreateInfo);

        /// <summary>Runs on the new project once the project initializations have run, before it becomes active.</summary>
        /// <param name="createdProject">The new project.</param>
        /// <param name="projectCreateInfo">How the project was made.</param>
        /// <returns>The work.</returns>
        Task PrepareNewProjectAsync(Project createdProject, ProjectCreateInfo projectCreateInfo);
    }
}
