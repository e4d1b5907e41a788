using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer.Design
{
    // Written new (declared in no part of this generation): what the explorer's items do as places that hold other
    // items — drops, new folders, files added from disk, renames, validation — with the points the container and folder
    // items of the later parts (the component editor's component and namespace items, the type definition items)
    // override. The rules are those of the explorer's own folders: names unique under the parent, items moved by
    // ProjectExplorerViewModel.MoveItem, files added by FileImporter under the envoy that holds the item's children.

    /// <summary>
    /// The container side of an item of the project explorer.
    /// </summary>
    public partial class ProjectItemViewModel
    {
        /// <summary>Gets the envoy the item was made for (<see cref="Envoy"/> may stand for another, such as a link's
        /// target).</summary>
        public Envoy OriginalEnvoy => _envoy;

        /// <summary>Gets whether the item's envoy has changes not saved yet (a new envoy never saved has), as its item
        /// service tells where it has one.</summary>
        public bool IsDirty => (GetItemInfoService() as ProjectItemInfoDefaultService)?.IsDirty ?? Envoy != null && (Envoy.IsNewAndUnsaved || Envoy.QueryService<IDirtyStateNotificationService>().Any(service => service.IsDirty));

        /// <summary>Gets whether a file or folder stands at the item's full path.</summary>
        public bool ExistsOnDisk
        {
            get
            {
                var storageManager = StorageManager;
                var path = FullPath;
                return storageManager != null && !string.IsNullOrEmpty(path) && (storageManager.FileExists(path) || storageManager.DirectoryExists(path));
            }
        }

        /// <summary>Makes the data a drag of the item carries (what <see cref="OnDrag"/> puts in it), as the explorer's
        /// drops read it back by <see cref="GetDragDropData"/>.</summary>
        /// <returns>The data.</returns>
        public IDataObject CreateDragDropData()
        {
            var data = new System.Windows.DataObject();
            OnDrag(data);
            return data;
        }

        /// <summary>Gets the items of the explorer that stand for what this one stands for, this one included.</summary>
        protected virtual IEnumerable<ProjectItemViewModel> AllAssociatedItems =>
            Envoy != null && ProjectExplorerViewModel != null ? ProjectExplorerViewModel.FindProjectItemViewModels(Envoy, null) : new[] { this };

        /// <summary>Gets the other items of the explorer that stand for what this one stands for.</summary>
        protected virtual IEnumerable<ProjectItemViewModel> AllOtherAssociatedItems => AllAssociatedItems.Where(item => item != this);

        /// <summary>Gets the full path of the item worked out again from what it stands for, not the one kept.</summary>
        public virtual string FullPathForced => CalculateFullFilePath();

        /// <summary>Gets the merge scripts of the item (those its envoy's services give), with which it is dropped on a
        /// document.</summary>
        public virtual IEnumerable<MergeScriptData> MergeScriptData => GetMergeScriptDataFromServices();

        /// <summary>Works out the full path of the item from its envoy's file, its storage path or its place under its
        /// parent.</summary>
        /// <returns>The path, or an empty string.</returns>
        protected string CalculateFullFilePath()
        {
            return GetFullPathFromAssociatedItem(false);
        }

        /// <summary>Gets the merge scripts the envoy's <see cref="IProvideMergeScriptData"/> services give.</summary>
        /// <returns>The scripts; none for an item without an envoy.</returns>
        protected IEnumerable<MergeScriptData> GetMergeScriptDataFromServices()
        {
            return Envoy == null ? Enumerable.Empty<MergeScriptData>() : ProvideMergeScriptDataHelpers.GetMergeScriptData(Envoy);
        }

        /// <summary>Gets the envoy under which the envoys of the item's children are added: the one the item's container
        /// service names, else the item's own when it holds children, else its parent's.</summary>
        /// <returns>The envoy, or null.</returns>
        protected virtual Envoy ParentEnvoyForChildItems()
        {
            if (GetItemInfoService() is ProjectItemContainerInfoDefaultService containerService)
            {
                return containerService.ParentEnvoyForChildItems;
            }
            if (Envoy != null && (this is ProjectRootItemViewModel || (CanHaveChildren && !(this is ProjectFolderItemViewModel))))
            {
                return Envoy;
            }
            return Parent?.ParentEnvoyForChildItems() ?? Envoy;
        }

        /// <summary>Gets whether no child but the files the project does not hold has the given full path.</summary>
        /// <param name="fullPath">The full path of the new child.</param>
        /// <returns>Whether the name is free.</returns>
        protected virtual bool IsNameUniqueUnderParent(string fullPath)
        {
            return ProjectItemChildren.All(item => item.IsExcluded || !string.Equals(item.FullPath, fullPath, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Gets whether the item opens a document: it stands for an envoy with an item service.</summary>
        /// <returns>Whether it can be edited.</returns>
        public virtual bool CanEdit()
        {
            return Envoy != null && GetItemInfoService() != null;
        }

        /// <summary>Gets whether the item can be copied: it stands for an envoy its service lets be duplicated.</summary>
        /// <returns>Whether it can.</returns>
        public virtual bool CanCopy()
        {
            return Envoy != null && (GetItemInfoService()?.CanDuplicate ?? false);
        }

        /// <summary>Gets whether the item can be cut: it can be copied and moved elsewhere.</summary>
        /// <returns>Whether it can.</returns>
        public virtual bool CanCut()
        {
            return CanCopy() && CanDrag();
        }

        /// <summary>
        /// Checks the item against its storage: an item of a file is missing when no file or folder stands at its path;
        /// folders (made on disk when the project is saved) and the root stay as they are.
        /// </summary>
        /// <param name="storageManager">The storage.</param>
        /// <param name="fullPath">The item's full path.</param>
        /// <returns>The item's state.</returns>
        public virtual ProjectItemState Validate(IStorageManager storageManager, string fullPath)
        {
            if (storageManager != null && !string.IsNullOrEmpty(fullPath) && Envoy != null && !IsLinkItem
                && !(this is ProjectFolderItemViewModel) && !(this is ProjectRootItemViewModel)
                && !(ProjectExplorerViewModel?.Project?.IsNewAndUnsaved ?? false))
            {
                State = storageManager.FileExists(fullPath) || storageManager.DirectoryExists(fullPath) ? ProjectItemState.Good : ProjectItemState.Missing;
            }
            return State;
        }

        /// <summary>Gives the item's envoy a new name (called inside the rename's transaction).</summary>
        /// <param name="newName">The name.</param>
        protected virtual void ChangeName(string newName)
        {
            if (Envoy != null)
            {
                Envoy.Name = new QualifiedName(newName);
            }
        }

        /// <summary>
        /// Renames the item: a folder that stands for an envoy of the model takes the name as its envoy's, in one
        /// transaction; other items rename through <see cref="Rename"/>. The other items of the same envoy show the new
        /// name, and the item is checked again (an item that asks to be refreshed makes the explorer synchronize).
        /// </summary>
        /// <param name="name">The new name.</param>
        /// <returns>The rename.</returns>
        public virtual async Task RenameAsync(string name)
        {
            if (!CanRename || string.IsNullOrEmpty(name) || name == FileName)
            {
                return;
            }
            if (this is ProjectFolderItemViewModel && Envoy?.Project != null)
            {
                Envoy.Project.TransactionManager.Transact("Rename " + DisplayName, TransactionPurpose.User, () => ChangeName(name));
                RefreshDisplayName();
                RefreshFullPath();
            }
            else
            {
                var renamed = new TaskCompletionSource<bool>();
                Rename(name, () => renamed.TrySetResult(true));
                await renamed.Task;
            }
            foreach (var other in AllOtherAssociatedItems.ToList())
            {
                other.RefreshDisplayName();
                other.RefreshFullPath();
            }
            if (Validate(StorageManager, FullPathForced) == ProjectItemState.Refresh)
            {
                ProjectExplorerViewModel?.Synchronize();
            }
        }

        /// <summary>Asks the user to confirm the rename of the item (and the update of what refers to it), then renames
        /// it by <see cref="RenameAsync"/>.</summary>
        /// <param name="newName">The new name.</param>
        /// <returns>The rename, done at once when refused.</returns>
        public Task AskUserToConfirmAndPerformRenameOperationAsync(string newName)
        {
            if (!CanRename || string.IsNullOrEmpty(newName) || newName == FileName
                || !RenameHelpers.AskUserToConfirmRenameOperation(Envoy?.Host, newName, DisplayName))
            {
                return Task.CompletedTask;
            }
            return RenameAsync(newName);
        }

        /// <summary>Adds a new folder under the item, with a name no child has (the new-folder command).</summary>
        /// <param name="folderName">The name asked for.</param>
        /// <returns>The folder.</returns>
        public ProjectFolderItemViewModel CreateNewFolder(string folderName)
        {
            return CanAddChildren ? CreateFolderUnderParent(folderName, true, -1, true) : null;
        }

        /// <summary>Adds a folder under the item.</summary>
        /// <param name="folderName">The name asked for.</param>
        /// <param name="findUniqueFolderName">Whether a number is added when a child has the name.</param>
        /// <param name="insertionIndex">Where, or -1 for its sorted place.</param>
        /// <param name="enlistUndoRedo">Whether the addition is undoable (folders of the explorer only are not in the
        /// model, so there is nothing to undo for them).</param>
        /// <returns>The folder.</returns>
        protected virtual ProjectFolderItemViewModel CreateFolderUnderParent(string folderName, bool findUniqueFolderName, int insertionIndex, bool enlistUndoRedo)
        {
            return CreateFolderUnderParentCore(folderName, findUniqueFolderName, insertionIndex, null, enlistUndoRedo);
        }

        /// <summary>Makes a folder item (by <see cref="NewFolder"/>) and puts it under the item.</summary>
        /// <param name="folderName">The name asked for.</param>
        /// <param name="findUniqueFolderName">Whether a number is added when a child has the name.</param>
        /// <param name="insertionIndex">Where, or -1 for its sorted place.</param>
        /// <param name="envoy">The envoy the folder stands for, or null.</param>
        /// <param name="enlistUndoRedo">Whether the addition is undoable.</param>
        /// <returns>The folder.</returns>
        protected ProjectFolderItemViewModel CreateFolderUnderParentCore(string folderName, bool findUniqueFolderName, int insertionIndex, Envoy envoy, bool enlistUndoRedo)
        {
            if (findUniqueFolderName)
            {
                folderName = FindUniqueFolderName(folderName);
            }
            var folder = NewFolder(ProjectExplorerViewModel, folderName, envoy);
            InsertItem(insertionIndex, folder, insertionIndex < 0, true);
            folder.SetIsSelected(true, true);
            return folder;
        }

        /// <summary>Makes the view model of a new folder under the item.</summary>
        /// <param name="projectExplorer">The explorer.</param>
        /// <param name="folderName">The name.</param>
        /// <param name="envoy">The envoy the folder stands for, or null.</param>
        /// <returns>The folder.</returns>
        protected virtual ProjectFolderItemViewModel NewFolder(ProjectExplorerViewModel projectExplorer, string folderName, Envoy envoy)
        {
            return new ProjectFolderItemViewModel(projectExplorer, folderName, envoy);
        }

        /// <summary>Gets a folder name no child of the item has: the name, else the name with a number.</summary>
        /// <param name="folderName">The name asked for.</param>
        /// <returns>The name.</returns>
        protected string FindUniqueFolderName(string folderName)
        {
            var name = folderName;
            for (var number = 2; ProjectItemChildren.Any(child => string.Equals(child.FileName, name, StringComparison.OrdinalIgnoreCase)); ++number)
            {
                name = folderName + " " + number.ToString(CultureInfo.InvariantCulture);
            }
            return name;
        }

        /// <summary>Gets the items a drag carries: the item dragged (see <see cref="OnDrag"/>) and, when it is one of the
        /// explorer's selected items, the others selected with it.</summary>
        /// <param name="dropItemData">The drag's data.</param>
        /// <returns>The items.</returns>
        public static IList<ProjectItemViewModel> GetDragDropData(IDataObject dropItemData)
        {
            var dragged = dropItemData != null && dropItemData.GetDataPresent(typeof(ProjectItemViewModel))
                ? dropItemData.GetData(typeof(ProjectItemViewModel)) as ProjectItemViewModel
                : null;
            if (dragged == null)
            {
                return new List<ProjectItemViewModel>();
            }
            var selected = dragged.ProjectExplorerViewModel?.SelectedProjectItems.ToList() ?? new List<ProjectItemViewModel>();
            return selected.Contains(dragged) ? selected : new List<ProjectItemViewModel> { dragged };
        }

        /// <summary>Gets whether what a drag carries can be dropped on the item: it takes children, and each item carried
        /// is neither the item nor above it and can be dropped on it (on a container: stands for an envoy).</summary>
        /// <param name="dropItemData">The drag's data.</param>
        /// <returns>Whether it can.</returns>
        public virtual bool CanDrop(IDataObject dropItemData)
        {
            var items = GetDragDropData(dropItemData);
            return CanAddChildren && items.Any() && items.All(item => item != this && !IsDescendantOf(item)
                && (this is ProjectItemContainerViewModel ? item.Envoy != null : item.CanBeDropped(this, false)));
        }

        /// <summary>Drops what a drag carries on the item, when it can be.</summary>
        /// <param name="dropItemData">The drag's data.</param>
        /// <param name="copyItem">Whether the items are copied (else moved).</param>
        /// <param name="insertionIndex">Where, or -1 for their sorted place.</param>
        /// <returns>The drop.</returns>
        public Task DropAsync(IDataObject dropItemData, bool copyItem, int insertionIndex)
        {
            return CanDrop(dropItemData) ? DoDropAsync(GetDragDropData(dropItemData).ToList(), copyItem, insertionIndex) : Task.CompletedTask;
        }

        /// <summary>
        /// Drops items on the item: on a container, the moved items' envoys go under the envoy that holds its children
        /// (a <see cref="ReparentAndRefactorOperation"/>: their files and what refers to them follow); elsewhere moved
        /// items go under the item (their files move to its folder once the project was saved); copied items have their
        /// files added under it as new files of the project.
        /// </summary>
        /// <param name="dropItems">The items.</param>
        /// <param name="copyItem">Whether they are copied (else moved).</param>
        /// <param name="insertionIndex">Where, or -1 for their sorted place.</param>
        /// <returns>The drop.</returns>
        protected virtual async Task DoDropAsync(List<ProjectItemViewModel> dropItems, bool copyItem, int insertionIndex)
        {
            var parentEnvoy = ParentEnvoyForChildItems();
            if (!copyItem && this is ProjectItemContainerViewModel && parentEnvoy != null)
            {
                var envoys = dropItems.Where(item => item != this && !IsDescendantOf(item)).Select(item => item.Envoy).Where(envoy => envoy != null).ToList();
                if (envoys.Any())
                {
                    await new ReparentAndRefactorOperation(parentEnvoy, envoys).RefactorAsync();
                    ProjectExplorerViewModel?.Synchronize();
                }
                return;
            }
            foreach (var item in dropItems.Where(item => item != this && item.CanBeDropped(this, copyItem)))
            {
                if (!copyItem)
                {
                    ProjectExplorerViewModel?.MoveItem(item, this);
                }
                else if (!string.IsNullOrEmpty(item.FullPath) && !(item is ProjectFolderItemViewModel))
                {
                    AddExcludedFile(new FileStreamInfo(item.FullPath, item.FileName, null), null);
                }
            }
        }

        /// <summary>Adds to the project, under the item, a file the project does not hold (shown by the item of an
        /// excluded file).</summary>
        /// <param name="excludedItem">The excluded file's item.</param>
        /// <returns>The item of the file in the project, or null when it could not be added.</returns>
        public ProjectItemViewModel AddExcludedItem(ProjectItemViewModel excludedItem)
        {
            if (excludedItem == null || CanAddFileToParent(excludedItem.FileName, excludedItem.FullPath, false, false) != CanAddItemReturnValues.CanAdd)
            {
                return null;
            }
            return AddExcludedFile(new FileStreamInfo(excludedItem.FullPath, excludedItem.FileName, null), excludedItem);
        }

        /// <summary>
        /// Adds a file to the project under the item: the file is imported under <see cref="ParentEnvoyForChildItems"/>
        /// (copied to the item's folder when it stands elsewhere), in one transaction; the item that stood for it before
        /// (an excluded file's, or one still being made) leaves the explorer.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="incompleteProjectItemViewModel">The item that stood for the file until now, or null.</param>
        /// <returns>The item of the file's envoy, or null when it was not added.</returns>
        protected virtual ProjectItemViewModel AddExcludedFile(FileStreamInfo file, ProjectItemViewModel incompleteProjectItemViewModel)
        {
            var parentEnvoy = ParentEnvoyForChildItems();
            var project = ProjectExplorerViewModel?.Project ?? parentEnvoy?.Project;
            if (file == null || parentEnvoy == null || project == null)
            {
                return null;
            }
            var importer = new FileImporter(parentEnvoy, new[] { file });
            project.TransactionManager.Transact("Add " + (file.FileName ?? Path.GetFileName(file.StorageName)), TransactionPurpose.User, () => importer.Import());
            var envoy = importer.ImportedEnvoys.FirstOrDefault();
            if (envoy == null)
            {
                return null;
            }
            if (incompleteProjectItemViewModel != null)
            {
                incompleteProjectItemViewModel.Parent?.RemoveItem(incompleteProjectItemViewModel);
                ProjectExplorerViewModel?.IncompleteItems.Remove(incompleteProjectItemViewModel);
            }
            ProjectExplorerViewModel?.Synchronize();
            return ProjectExplorerViewModel?.FindProjectItemViewModel(envoy);
        }

        /// <summary>Gets whether a file (or folder) can be added under the item (see <see cref="CanAddFileToParent"/>).</summary>
        public CanAddItemReturnValues CanAddItem(string fileName, string fullFilePath, bool isFolder, bool checkDiskForFile) =>
            CanAddFileToParent(fileName, fullFilePath, isFolder, checkDiskForFile);

        /// <summary>Gets the message that tells why an item could not be added.</summary>
        public static string CanAddItemReturnValuesToString(CanAddItemReturnValues value) =>
            value == CanAddItemReturnValues.Success ? string.Empty : "The item cannot be added to the project: " + value + ".";

        /// <summary>
        /// Gets whether a file (or folder) of the given name can be added under the item: the item takes children, the
        /// name is a valid file name, no child has its path, and (when asked) nothing stands at the path on disk yet.
        /// </summary>
        /// <param name="fileName">The name.</param>
        /// <param name="fullFilePath">The full path it would have.</param>
        /// <param name="isFolder">Whether it is a folder.</param>
        /// <param name="checkDiskForFile">Whether a file or folder already on disk at the path refuses it.</param>
        /// <returns>Whether it can be added, or why not.</returns>
        protected virtual CanAddItemReturnValues CanAddFileToParent(string fileName, string fullFilePath, bool isFolder, bool checkDiskForFile)
        {
            if (!CanAddChildren)
            {
                return CanAddItemReturnValues.No;
            }
            if (string.IsNullOrWhiteSpace(fileName) || fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return CanAddItemReturnValues.IllegalCharacters;
            }
            if (!IsNameUniqueUnderParent(fullFilePath))
            {
                return CanAddItemReturnValues.No;
            }
            var storageManager = StorageManager;
            if (checkDiskForFile && storageManager != null && !string.IsNullOrEmpty(fullFilePath)
                && (isFolder ? storageManager.DirectoryExists(fullFilePath) : storageManager.FileExists(fullFilePath)))
            {
                return CanAddItemReturnValues.No;
            }
            return CanAddItemReturnValues.CanAdd;
        }
    }

    /// <summary>Helpers of the explorer's items.</summary>
    public static class ProjectItemContainerExtensions
    {
        /// <summary>Gets the nearest container item (not a folder) above an item, such as the component a namespace
        /// folder stands in.</summary>
        /// <param name="item">The item.</param>
        /// <returns>The container, or null.</returns>
        public static ProjectItemContainerViewModel GetParentProjectItemContainer(this ProjectItemViewModel item)
        {
            var parent = item?.Parent;
            while (parent != null && !(parent is ProjectItemContainerViewModel))
            {
                parent = parent.Parent;
            }
            return parent as ProjectItemContainerViewModel;
        }
    }
}
