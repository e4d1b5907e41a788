using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using System.Windows;
using NationalInstruments.Core.Restricted;
using NationalInstruments.ProjectExplorer.ProjectFolder;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.ProjectExplorer.Modeling
{
    #region Extensions

    /// <summary>
    /// Extensions for getting project managers and project explorer items
    /// </summary>
    public static class ProjectManagerExtensions
    {
        /// <summary>
        /// Gets the project manager for this project if it is non-null; otherwise, null
        /// </summary>
        /// <param name="project">The project to get the project manager of.</param>
        public static ProjectManager GetProjectManager(this Project project)
        {
            // Returns null for a null project or for a project with no data manager.
            if (project != null)
            {
                ProjectDataManager pdm = project.GetProjectDataManager();
                if (pdm != null)
                {
                    return pdm.ProjectManager;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the project explorer item associated with the envoy.
        /// </summary>
        public static ProjectExplorerItem GetProjectItem(this Envoy projectItem)
        {
            // The envoy's project must have a project manager. If it does not, pm is null and
            // FindProjectItem throws NullReferenceException.
            ProjectManager pm = projectItem.Project.GetProjectManager();
            return pm.FindProjectItem(projectItem);
        }
    }
    #endregion Extensions
}
