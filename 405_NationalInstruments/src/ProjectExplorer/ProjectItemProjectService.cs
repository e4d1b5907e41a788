using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel.Envoys;
using System;

namespace NationalInstruments.ProjectExplorer
{
    /// <summary>
    /// Provides an implementation of IProjectService that assumes that the Source refers to a file in an IProject.
    /// </summary>
    /// <remarks>
    /// Clients deriving from this class may want implement IDisposable and unhook the <see cref="ProjectExplorerViewModel"/> from any events and release the reference.
    /// </remarks>
    public class ProjectItemProjectService : NationalInstruments.SourceModel.Envoys.ProjectService
    {
        /// <summary>
        /// Provides access to the ProjectItemViewModel guessed from AssociatedItem.
        /// </summary>
        protected ProjectItemViewModel AssociatedProjectItemViewModel
        {
            get
            {
                // Returns the first view model only; use AllAssociatedProjectItems when an item
                // appears more than once.
                if (AssociatedItem != null && ProjectExplorerViewModel != null)
                {
                    return ProjectExplorerViewModel.FindProjectItemViewModel(AssociatedItem);
                }
                return null;
            }
        }

        /// <summary>
        /// Provides access to all the ProjectItemViewModels for the AssociatedItem.
        /// </summary>
        protected IEnumerable<ProjectItemViewModel> AllAssociatedProjectItems
        {
            get
            {
                if (ProjectExplorerViewModel != null)
                {
                    return ProjectExplorerViewModel.FindProjectItemViewModels(AssociatedItem, null);
                }
                // An empty list, never null, so callers can enumerate without a check.
                return new List<ProjectItemViewModel>();
            }
        }

        private ProjectExplorerViewModel _projectExplorerViewModel;

        /// <summary>
        /// Gets the ProjectExplorerViewModel guessed from AssociatedItem's Project.
        /// </summary>
        public ProjectExplorerViewModel ProjectExplorerViewModel
        {
            get
            {
                // Cached after the first lookup; AssociatedItem must have a project by then, and a
                // null result is retried next time.
                if (_projectExplorerViewModel == null && AssociatedItem != null)
                {
                    _projectExplorerViewModel = ProjectExplorerViewModelUtilities.GuessProjectExplorerViewModel(AssociatedItem.Project);
                }
                return _projectExplorerViewModel;
            }
        }

        /// <summary>
        /// Creates folders on disk while enqueuing subfolders breadth first.
        /// </summary>
        /// <param name="foldersToCreate">Queue of foldersToCreate</param>
        protected void CreateFolders(Queue<ProjectFolderItemViewModel> foldersToCreate)
        {
            // Breadth first: a parent folder is created before its children are queued, so each
            // path's parent exists first.
            while (foldersToCreate.Count > 0)
            {
                ProjectFolderItemViewModel folderToCreate = foldersToCreate.Dequeue();
                string fullPath = folderToCreate.FullPath;
                // Failures for one folder are ignored so the rest still get created; the folder
                // view model is refreshed either way.
                try
                {
                    AssociatedItem.Project.StorageManager.CreateDirectory(fullPath);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
                folderToCreate.RefreshFullPath();
                folderToCreate.RefreshDisplayName();
                // Only folder children are queued; files are left untouched.
                foreach (var childFolder in folderToCreate.ProjectItemChildren.OfType<ProjectFolderItemViewModel>())
                {
                    foldersToCreate.Enqueue(childFolder);
                }
            }
        }
    }
}
