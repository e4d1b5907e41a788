using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer.Design
{
    /// <summary>
    /// Provides methods to create, retrieve, and remove project information objects.
    /// </summary>
    public static class ProjectInformationExtensions
    {
        /// <summary>
        /// Create a ProjectInformation on a Project for storing project information.
        /// </summary>
        /// <param name="project">Project on which to create project information.</param>
        /// <returns>Project Information object on success, null on failure.</returns>
        public static ProjectInformation CreateProjectInfo(this Project project)
        {
            var projectFile = project.Owner as SourceFileBase;
            if (projectFile != null)
            {
                var projectInformation = project.GetProjectInfo();
                // Joins an open transaction when one exists, in which case tx is null and the
                // caller commits.
                using (var tx = project.TransactionManager.BeginTransactionIfNecessary("Adding project information to project", TransactionPurpose.NonUser))
                {
                    // Any existing information is removed, so there is at most one per project
                    // file and its values are replaced by defaults.
                    if (projectInformation != null)
                    {
                        projectFile.RemoveComponent(projectInformation);
                    }

                    // Uses the project's host so imports on the new element resolve the same way
                    // as the project's.
                    projectInformation = ProjectInformation.CreateProjectInformation(new ElementCreateInfo(project.Host));
                    projectFile.AddComponent(projectInformation);
                    tx?.Commit();
                }
                return projectInformation;
            }

            return null;
        }

        /// <summary>
        /// Gets the project information associated with this project.
        /// </summary>
        /// <param name="project">Project from which to retrieve project information.</param>
        /// <returns>Project Information object on success, null on failure.</returns>
        public static ProjectInformation GetProjectInfo(this Project project)
        {
            // Reads through ProjectSourceFile, while create and remove go through Owner; both must
            // refer to the same file for the result to be found.
            var projectFile = project.ProjectSourceFile;
            return projectFile == null ? null : projectFile.Definitions.OfType<ProjectInformation>().FirstOrDefault();
        }

        /// <summary>
        /// Creates or retrieves the ProjectInformation object associated with the given project.
        /// </summary>
        /// <param name="project">The project with which the ProjectInformation object is associated.</param>
        /// <returns>The ProjectInformation object associated with project on success, null on failure.</returns>
        public static ProjectInformation GetOrCreateProjectInfo(this Project project)
        {
            var result = project.GetProjectInfo();
            // Without a transaction manager nothing is created and null is returned.
            if (result == null && project.TransactionManager != null)
            {
                using (var tx = project.TransactionManager.BeginTransaction(
                    "Set Project Icon.",
                    TransactionPurpose.User))
                {
                    result = project.CreateProjectInfo();
                    // The creation is committed but dropped from undo history, so a user cannot
                    // undo it.
                    tx.CommitAndDiscardUnsafely();
                }
            }

            return result;
        }

        /// <summary>
        /// Removes a ProjectInformation object from a project.
        /// </summary>
        /// <param name="project">Project from which to remove the ProjectInformation object.</param>
        public static void RemoveProjectInfo(this Project project)
        {
            var projectFile = project.Owner as SourceFileBase;
            if (projectFile != null)
            {
                var projectInformation = project.GetProjectInfo();
                if (projectInformation != null)
                {
                    projectFile.RemoveComponent(projectInformation);
                }
            }
        }
    }
}
