using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer.Design
{
    /// <summary>The tool window that shows the explorer.</summary>
    public partial class ProjectExplorerViewModel
    {
        /// <summary>Gets or sets the tool window that shows the explorer (its commands target it), or the empty (null)
        /// visual while none does.</summary>
        public PlatformVisual ToolWindow { get; set; }
    }

    /// <summary>Explorers made on demand, and whether an item can be duplicated.</summary>
    public static partial class ProjectExplorerViewModelUtilities
    {
        /// <summary>Gets the explorer open over a project, making one when none is.</summary>
        /// <param name="project">The project.</param>
        /// <returns>The explorer, or null for no project.</returns>
        public static ProjectExplorerViewModel GetOrCreateProjectExplorerViewModel(Project project)
        {
            return project == null ? null : GuessProjectExplorerViewModel(project) ?? new ProjectExplorerViewModel(project);
        }

        /// <summary>Gets whether an item can be duplicated: it stands for an envoy its item service lets be copied.</summary>
        /// <param name="projectItemViewModel">The item.</param>
        /// <returns>Whether it can.</returns>
        public static bool CanDuplicate(ProjectItemViewModel projectItemViewModel)
        {
            return projectItemViewModel != null && projectItemViewModel.CanCopy();
        }
    }
}
