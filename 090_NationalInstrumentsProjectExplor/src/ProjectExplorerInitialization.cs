using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Naming;
using System.ComponentModel.Composition;
using NationalInstruments.ProjectExplorer.Modeling;

namespace NationalInstruments.ProjectExplorer
{
    /// <summary>
    /// Used to create the ProjectExplorer project data under the ProjectRoot, when a new 
    /// project is created.
    /// </summary>
    [Export(typeof(IProjectInitialization))]
    [Export(typeof(ProjectExplorerInitialization))]
    public class ProjectExplorerInitialization : IProjectInitialization
    {
        /// <summary>
        /// Handles the creation of the ProjectExplorer project data.
        /// </summary>
        /// <param name="project">The newly created project.</param>
        public void OnProjectCreated(Project project)
        {
            CreateProjectDataManager(project); //we ignore the return value as we don't care about it for the new project case
        }

        /// <summary>
        /// Creates the ProjectDataManager under the specified project's DefaultTarget
        /// </summary>
        /// <param name="project">Project to add the ProjectDataManager under</param>
        /// <returns>The newly created ProjectDataManager</returns>
        internal static ProjectDataManager CreateProjectDataManager(Project project)
        {
            ProjectDataManager projectDataManager = null;

            // A project without a default target gets no data manager, and the method returns
            // null.
            Envoy targetEnvoy = project.DefaultTarget;
            if (targetEnvoy != null)
            {
                // The data manager is stored as an embedded reference named "ProjectExplorer"
                // under the default target. Its type string must match the ProjectDataManager
                // identifier checked in ItemAddedToProjectBatchRule.
                EmbeddedProjectReference projectReference = targetEnvoy.AddNewEmbeddedProjectReference("NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager", new QualifiedName("ProjectExplorer"));
                projectDataManager = projectReference.Definition as ProjectDataManager;
                // The reference is cast with as and used without a check, so a definition of
                // another type fails here.
                projectDataManager.Init();
            }
            return projectDataManager;
        }

        /// <summary>
        /// Implemented to satisfy the IProjectInitialization interface.  Does nothing.
        /// </summary>
        /// <param name="target"></param>
        public void InitializeTarget(TargetEnvoy target)
        {
        }
    }
}
