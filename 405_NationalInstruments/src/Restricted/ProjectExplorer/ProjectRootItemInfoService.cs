using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.ProjectExplorer
{
    /// <summary>
    /// Implementation of the NIPE.ProjectItemInfo service for the project root.
    /// </summary>
    public class ProjectRootItemInfoService : ProjectItemInfoSourceFileReferenceDefaultService
    {
        /// <inheritdoc />
        public override PlatformImage Icon
        {
            get
            {
                // The icon is loaded from the assembly that holds this type, so the image path is
                // relative to that assembly's resources.
                return ResourceHelpers.LoadBitmapImage(typeof(ProjectRootItemInfoService), "ProjectExplorer/Images/ProjectRoot_16x16.png");
            }
        }

        /// <inheritdoc />
        public override string DisplayName
        {
            get
            {
                // The root item is shown by its project file name rather than by an envoy name.
                return AssociatedEnvoy.Project.ProjectFileName;
            }
        }

        /// <inheritdoc />
        public override bool CanMarkFavorite
        {
            get
            {
                // The project root cannot be marked favorite, deleted or removed from the project,
                // but it can be renamed and can hold children.
                return false;
            }
        }

        /// <inheritdoc />
        public override bool CanRename
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc />
        public override bool CanDelete
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc />
        public override bool CanRemoveFromProject
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc />
        public override bool CanAddChildren
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc />
        public override bool CanHaveChildren
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc />
        public override void EditDocument(EditDocumentInfo info)
        {
            // The incoming info is ignored; the root always reopens in the current edit site.
            if (AssociatedEnvoy != null)
                AssociatedEnvoy.Edit(new EditDocumentInfo { ActivateExistingMode = ActivateExistingMode.ActivateCurrentEditSite });
        }

        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "We may get nulls here and should be ok with that.")]
        protected override Task OnProjectSaveAsync(NationalInstruments.SourceModel.Envoys.Envoy associatedEnvoy)
        {
            //Exit early if we aren't associated - may be null because of ReferenceToRoot
            if (AssociatedEnvoy == null)
                return AsyncHelpers.CompletedTask;

            // Create a list of all items in the Root folder and update each item's full path.
            var itemList = ProjectExplorerViewModel.GetAllItems(null);
            // Full paths are refreshed before folders are written, so that CreateFolders sees
            // current paths.
            foreach (var item in itemList)
            {
                item.RefreshFullPath();
            }

            // Create a list of level order list of ProjectFolderItemViewModels in Root folder. Exclude Link folder items because they will never
            // have any folders, Folder will definitely be added into ProjectFolder Item in upper levels.
            Queue<ProjectFolderItemViewModel> levelOrderProjectFolderItem = new Queue<ProjectFolderItemViewModel>();
            // Queue order follows GetAllItems, which the folder creation relies on to add parent
            // folders before their children.
            itemList = ProjectExplorerViewModel.GetAllItems(i => i is ProjectFolderItemViewModel && !i.IsLinkAndIsNotUnderItemFolder);
            foreach (var item in itemList)
            {
                levelOrderProjectFolderItem.Enqueue((ProjectFolderItemViewModel)item);
            }

            // Update folders in Project file
            CreateFolders(levelOrderProjectFolderItem);

            // With all files shown under the FilesNotInProject filter, the excluded items are
            // refreshed before the filter is reapplied below, so the filter works on current
            // exclusions.
            if (ProjectExplorerViewModel.ShowAllFiles && ProjectExplorerViewModel.CurrentFilterOption == FilterOption.FilesNotInProject)
            {
                ProjectExplorerViewModel.RefreshExcludedItemsInProject();
            }

            // If project was loaded with NO FILTER, then there is no need for re-applying filter without changes. 
            // Edge case: After opening the project with no filter applied, if user Copy+Paste an item in project explorer window, 
            // then project will not have any filter applied causing an exception .
            if (ProjectExplorerViewModel.EnableFilter)
            {
                // There is a specific condition to be handled for project loaded with 'All Files' filter option (i.e., FilterOption.FilesNotInProject),
                // with Show all files enabled for "C" type files and when the project is saved, hierarhical excluded items are not having correct IsChecked field
                // value for filter to work correctly (This problem is addressed in the conditions below
                if ((ProjectExplorerViewModel.CurrentFilterOption != FilterOption.FilesNotInProject) || (ProjectExplorerViewModel.ShowAllFiles))
                {
                    // The filter is skipped only in the case of FilesNotInProject with
                    // ShowAllFiles off.
                    ProjectExplorerViewModel.ApplyFilter(ProjectExplorerViewModel.CurrentFilterOption, ProjectExplorerViewModel.CurrentFilterDocumentType);
                }
            }

            // Linked items are regenerated last, after paths, folders and the filter have been
            // brought up to date.
            ProjectExplorerViewModel.RegenerateLinkedItemsIfNecessary();

            // All of the work is synchronous; the task is already complete when returned.
            return AsyncHelpers.CompletedTask;
        }
    }
}
