using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ProjectExplorer.Modeling;

namespace NationalInstruments.ProjectExplorer
{
    /// <summary>
    /// Packages wishing to be notified about ProjectManager creation 
    /// should export an implementation of this interface as an IProjectExplorerInitialization
    /// </summary>
    public interface IProjectExplorerInitialization
    {
        /// <summary>
        /// Called after the ProjectManager has been created.
        /// </summary>
        /// <param name="projectManager">The newly created project manager.</param>
        void OnProjectExplorerCreated(ProjectManager projectManager);
    }
}
