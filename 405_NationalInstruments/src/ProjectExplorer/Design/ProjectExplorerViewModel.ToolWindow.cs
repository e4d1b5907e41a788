using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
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
        /// <summary>Gets whether a visual lies within the explorer's tool window (133's conversion context menu asks it of a
        /// click on the explorer's blank space): its data context is an explorer, shown in a tool window that holds it.</summary>
        /// <param name="visual">The visual clicked.</param>
        /// <returns>Whether it does.</returns>
        public static bool IsWithinProjectExplorerWindowContent(this PlatformVisual visual)
        {
            var explorer = visual.IsEmpty ? null : visual.DataContext as ProjectExplorerViewModel;
            if (explorer == null || explorer.ToolWindow.IsEmpty)
            {
                return false;
            }
            for (var element = visual; !element.IsEmpty; element = element.Parent)
            {
                if (element.AsPlatformSpecificView == explorer.ToolWindow.AsPlatformSpecificView)
                {
                    return true;
                }
            }
            return false;
        }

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

        /// <summary>
        /// Duplicates project items (390's component table's duplicate command): the file of each item that can be
        /// duplicated is copied beside the original under the first free numbered name, and the copy is added to the
        /// project under the original's parent, in one user transaction. Gives the copies' items in the project explorer.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="projectItemViewModels">The items.</param>
        /// <returns>The items of the copies (those the project explorer shows).</returns>
        public static System.Threading.Tasks.Task<IEnumerable<ProjectItemViewModel>> DuplicateSelectedProjectItemsAsync(this Project project, IEnumerable<ProjectItemViewModel> projectItemViewModels)
        {
            var copies = new List<Envoy>();
            var items = (projectItemViewModels ?? Enumerable.Empty<ProjectItemViewModel>()).Where(item => CanDuplicate(item) && System.IO.File.Exists(item.FullPath)).ToList();
            if (project != null && items.Count > 0)
            {
                using (var transaction = project.TransactionManager.BeginTransaction("Duplicate", TransactionPurpose.User))
                {
                    foreach (var item in items)
                    {
                        var path = item.FullPath;
                        var directory = System.IO.Path.GetDirectoryName(path);
                        var extension = System.IO.Path.GetExtension(path);
                        var name = NationalInstruments.SourceModel.UniqueNameHelpers.FindUniqueName(System.IO.Path.GetFileNameWithoutExtension(path), candidate => !System.IO.File.Exists(System.IO.Path.Combine(directory, candidate + extension)));
                        var copyPath = System.IO.Path.Combine(directory, name + extension);
                        System.IO.File.Copy(path, copyPath);
                        copies.Add(project.AddExistingFile(item.Parent?.Envoy ?? item.Envoy.TargetEnvoy, copyPath));
                    }
                    transaction.Commit();
                }
            }
            var explorer = GuessProjectExplorerViewModel(project);
            IEnumerable<ProjectItemViewModel> copyItems = copies.Select(envoy => explorer?.FindProjectItemViewModel(envoy)).Where(item => item != null).ToList();
            return System.Threading.Tasks.Task.FromResult(copyItems);
        }
    }
}
