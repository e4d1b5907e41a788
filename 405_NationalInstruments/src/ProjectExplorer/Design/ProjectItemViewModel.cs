using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer.Design
{
    // Written new (declared in no part of this generation; 322's ProjectItemViewModel is the diagnostics tree's): the
    // project explorer's item view models, from their callers in this assembly (the link items, the tree view, the item
    // services) and the later parts that derive from them.

    /// <summary>
    /// An item of the project explorer: an envoy of the project, a folder, or a file on disk that the project does not
    /// hold. It shows what the envoy's <see cref="IProjectItemInfo"/> service tells, and renames, removes and deletes
    /// through it and the project's storage.
    /// </summary>
    public partial class ProjectItemViewModel : ViewModelBase
    {
        private readonly ObservableCollection<ProjectItemViewModel> _children = new ObservableCollection<ProjectItemViewModel>();
        private readonly Envoy _envoy;
        private object _childrenView;
        private bool _isSelected;
        private bool _expanded;
        private bool _filteredOut;
        private ProjectItemState _state = ProjectItemState.Good;

        /// <summary>Initializes a new instance of the <see cref="ProjectItemViewModel"/> class for an envoy.</summary>
        /// <param name="envoy">The envoy, or null.</param>
        /// <param name="projectExplorerViewModel">The explorer.</param>
        protected internal ProjectItemViewModel(Envoy envoy, ProjectExplorerViewModel projectExplorerViewModel)
        {
            _envoy = envoy;
            ProjectExplorerViewModel = projectExplorerViewModel;
            _children.CollectionChanged += OnChildrenChanged;
        }

        /// <summary>Initializes a new instance of the <see cref="ProjectItemViewModel"/> class for a file on disk.</summary>
        /// <param name="fullPath">The full path of the file.</param>
        /// <param name="projectExplorerViewModel">The explorer.</param>
        protected internal ProjectItemViewModel(string fullPath, ProjectExplorerViewModel projectExplorerViewModel)
            : this((Envoy)null, projectExplorerViewModel)
        {
            FullStoragePath = fullPath;
        }

        /// <summary>Gets the envoy of the item, or null for a folder or a file the project does not hold.</summary>
        public virtual Envoy Envoy => _envoy;

        /// <summary>Gets the explorer the item is shown in.</summary>
        public ProjectExplorerViewModel ProjectExplorerViewModel { get; }

        /// <summary>Gets the item that holds this one, or null for the root.</summary>
        public ProjectItemViewModel Parent { get; internal set; }

        /// <summary>Gets the items this one holds.</summary>
        public ObservableCollection<ProjectItemViewModel> ProjectItemChildren => _children;

        /// <summary>Gets the view of the visible children that the tree shows (created on first use).</summary>
        public object ChildrenView
        {
            get
            {
                if (_childrenView == null)
                {
                    CreateCollectionView();
                }
                return _childrenView;
            }
        }

        /// <summary>Gets the name shown: the item service's, else the file name.</summary>
        public virtual string DisplayName
        {
            get
            {
                var name = GetItemInfoService()?.DisplayName;
                return string.IsNullOrEmpty(name) ? FileName : name;
            }
        }

        /// <summary>Gets the name of the item's file (or of the envoy when it has none).</summary>
        public virtual string FileName
        {
            get
            {
                if (Envoy != null)
                {
                    return Envoy.FileName();
                }
                return string.IsNullOrEmpty(FullStoragePath) ? string.Empty : Path.GetFileName(FullStoragePath.TrimEnd('\\', '/'));
            }
        }

        /// <summary>Gets the icon: the item service's.</summary>
        public virtual PlatformImage Icon => GetItemInfoService()?.Icon ?? PlatformImage.NullImage;

        /// <summary>Gets the icon an envoy's project item shows (its item service's), else a default.</summary>
        /// <param name="defaultIcon">The icon when the envoy's item has none.</param>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The icon.</returns>
        public static PlatformImage GetIconForProjectItem(PlatformImage defaultIcon, Envoy envoy)
        {
            var icon = envoy?.QueryService<ProjectExplorer.IProjectItemInfo>().FirstOrDefault()?.Icon;
            return icon == null || icon.Value == PlatformImage.NullImage ? defaultIcon : icon.Value;
        }

        /// <summary>Gets the overlay drawn at the bottom left of the icon.</summary>
        public virtual PlatformImage BottomLeftOverlay => PlatformImage.NullImage;

        /// <summary>Gets the full path of the item: that of its file, else its place under its parent.</summary>
        public virtual string FullPath
        {
            get
            {
                var path = CachedFullPath;
                return string.IsNullOrEmpty(path) ? GetFullPathFromAssociatedItem(false) : path;
            }
        }

        /// <summary>Gets or sets the full storage path the item stands for (a file the project does not hold, or a link's
        /// target).</summary>
        public string FullStoragePath { get; set; }

        /// <summary>Gets or sets the storage path relative to the project.</summary>
        public string RelativeStoragePath { get; set; }

        /// <summary>Gets the full path found by the last <see cref="RefreshFullPath"/>.</summary>
        protected string CachedFullPath { get; private set; }

        /// <summary>Gets the storage manager of the item's project.</summary>
        public IStorageManager StorageManager => Envoy?.GetOverridingStorageManager(Envoy.Project?.StorageManager) ?? ProjectExplorerViewModel?.Project?.StorageManager;

        /// <summary>Gets or sets whether the item is a link to a file outside the project's folders.</summary>
        public bool IsLink { get; set; }

        /// <summary>Gets whether the item is a link item.</summary>
        public bool IsLinkItem => IsLink || this is ProjectLinkItemViewModel;

        /// <summary>Gets whether the item is a link that does not stand in a folder of the project.</summary>
        public bool IsLinkAndIsNotUnderItemFolder => IsLinkItem && !(Parent is ProjectFolderItemViewModel folder && !folder.IsLinkItem);

        /// <summary>Gets whether the item is a folder of the project.</summary>
        public bool IsFolder => this is ProjectFolderItemViewModel;

        /// <summary>Gets whether the item is a file in the project's folders that the project does not hold.</summary>
        public bool IsExcluded => Envoy == null && !(this is ProjectFolderItemViewModel) && !(this is ProjectRootItemViewModel) && !IsLinkItem;

        /// <summary>Gets or sets whether a click on the item keeps the other selected items selected.</summary>
        public bool DoNotUnselectOtherProjectItems { get; set; }

        /// <summary>Gets whether the item is out of sight: its service hides it, its name is one the explorer hides, or the
        /// current filter leaves it out.</summary>
        public virtual bool Hidden => _filteredOut || (GetItemInfoService()?.Hidden ?? false) || (ProjectExplorerViewModel?.IsHiddenName(FileName) ?? false);

        /// <summary>Gets whether the item is selected.</summary>
        public bool IsSelected => _isSelected;

        /// <summary>Gets or sets whether the item is expanded.</summary>
        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (_expanded != value)
                {
                    _expanded = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>Gets the state of the item's storage.</summary>
        public ProjectItemState State
        {
            get { return _state; }
            protected set
            {
                if (_state != value)
                {
                    _state = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>Gets whether the item is locked: its envoy's permissions don't let it be modified.</summary>
        public bool IsLocked => Envoy?.LacksPermission(SourceModel.Envoys.EnvoyPermissions.Modify) ?? false;

        /// <summary>Gets whether the item can hold children.</summary>
        public virtual bool CanHaveChildren => GetItemInfoService()?.CanHaveChildren ?? false;

        /// <summary>Gets whether the item may have children (it holds envoys that are not listed yet).</summary>
        public virtual bool MightHaveChildren => CanHaveChildren || (Envoy?.Envoys.Any() ?? false);

        /// <summary>Gets whether children can be added to the item.</summary>
        public virtual bool CanAddChildren => GetItemInfoService()?.CanAddChildren ?? false;

        /// <summary>Gets whether the item can be renamed.</summary>
        public virtual bool CanRename => GetItemInfoService()?.CanRename ?? false;

        /// <summary>Gets whether the item can be deleted.</summary>
        public virtual bool CanDelete => GetItemInfoService()?.CanDelete ?? IsExcluded;

        /// <summary>Gets whether the item can be removed from the project.</summary>
        public virtual bool CanRemoveFromProject => GetItemInfoService()?.CanRemoveFromProject ?? false;

        /// <summary>Gets whether the item is marked as unsaved, as its item service says (by default while its project was
        /// never saved).</summary>
        public bool IsMarkedAsUnsaved => (GetItemInfoService() as ProjectItemInfoDefaultService)?.IsMarkedAsUnsaved(this) ?? IsMarkedAsUnsavedWhileProjectIsUnsaved;

        /// <summary>Gets whether the item shows as unsaved because its project was never saved.</summary>
        internal bool IsMarkedAsUnsavedWhileProjectIsUnsaved => ForceMarkUnsavedWhenProjectIsUnsaved && (ProjectExplorerViewModel?.Project?.IsNewAndUnsaved ?? false);

        /// <summary>Gets whether the item shows as unsaved while its project was never saved.</summary>
        protected virtual bool ForceMarkUnsavedWhenProjectIsUnsaved => Envoy != null;

        /// <summary>Gets whether the path found last no longer is the item's path.</summary>
        protected virtual bool IsPathStale => !string.IsNullOrEmpty(CachedFullPath) && !string.Equals(CachedFullPath, GetFullPathFromAssociatedItem(false), StringComparison.OrdinalIgnoreCase);

        /// <summary>Gets whether the item may be removed by the delete and remove commands.</summary>
        internal virtual bool CanBeRemoved => CanRemoveFromProject || CanDelete;

        /// <summary>Gets the project item service of the item's envoy, or null.</summary>
        /// <returns>The service.</returns>
        protected internal IProjectItemInfo GetItemInfoService()
        {
            return Envoy?.QueryService<IProjectItemInfo>().FirstOrDefault();
        }

        /// <summary>Selects or unselects the item.</summary>
        /// <param name="isSelected">Whether it is selected.</param>
        /// <param name="bringIntoView">Whether the explorer is asked to bring it into view.</param>
        public void SetIsSelected(bool isSelected, bool bringIntoView)
        {
            if (_isSelected != isSelected)
            {
                _isSelected = isSelected;
                NotifyPropertyChanged(nameof(IsSelected));
                ProjectExplorerViewModel?.OnSelectionChanged(this);
            }
            if (isSelected && bringIntoView && ProjectExplorerViewModel != null)
            {
                ProjectExplorerViewModel.ProjectItemViewModelToBringIntoView = this;
            }
        }

        /// <summary>Selects the item alone, expands its parents and asks the explorer to bring it into view.</summary>
        public void SelectAndBringIntoView()
        {
            for (var parent = Parent; parent != null; parent = parent.Parent)
            {
                parent.Expanded = true;
            }
            SetIsSelected(true, true);
        }

        /// <summary>Draws the eye to the item (a search found its file): it becomes the selection alone, its parents
        /// are expanded and the explorer brings it into view.</summary>
        public void FlashHighlight()
        {
            ProjectExplorerViewModel?.UnselectAll();
            SelectAndBringIntoView();
        }

        /// <summary>Gets whether the item stands (at any depth) under another.</summary>
        /// <param name="ancestor">The other item.</param>
        /// <returns>Whether it does.</returns>
        public bool IsDescendantOf(ProjectItemViewModel ancestor)
        {
            for (var parent = Parent; parent != null; parent = parent.Parent)
            {
                if (parent == ancestor)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Called when the item is expanded: its children are brought up to date with its envoy.</summary>
        /// <param name="cancellation">Canceled when another expand starts.</param>
        /// <returns>Completes when the children are listed.</returns>
        public virtual Task OnExpandedAsync(CancellationTokenSource cancellation)
        {
            Expanded = true;
            if (cancellation == null || !cancellation.IsCancellationRequested)
            {
                ProjectExplorerViewModel?.Synchronize();
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>Called when the item is collapsed.</summary>
        public virtual void OnCollapsed()
        {
            Expanded = false;
        }

        /// <summary>Opens the item for editing through its service.</summary>
        /// <param name="info">How.</param>
        public virtual void EditDocument(EditDocumentInfo info)
        {
            var service = GetItemInfoService();
            if (service is ProjectItemInfoDefaultService defaultService)
            {
                defaultService.EditDocument(this, info);
                return;
            }
            service?.EditDocument(info);
        }

        /// <summary>Renames the item through its service (a folder renames itself).</summary>
        /// <param name="name">The new name.</param>
        /// <param name="renameComplete">Called when done.</param>
        public virtual void Rename(string name, Action renameComplete)
        {
            var service = GetItemInfoService();
            if (service == null || !CanRename)
            {
                return;
            }
            service.OnRename(name, () =>
            {
                RefreshDisplayName();
                RefreshFullPath();
                renameComplete?.Invoke();
            });
        }

        /// <summary>Raises the change of <see cref="DisplayName"/>.</summary>
        public void RefreshDisplayName()
        {
            NotifyPropertyChanged(nameof(DisplayName));
            NotifyPropertyChanged(nameof(FileName));
            Parent?.SortChild(this);
        }

        /// <summary>Raises the change of <see cref="Icon"/>.</summary>
        public void RefreshIcon()
        {
            NotifyPropertyChanged(nameof(Icon));
            NotifyPropertyChanged(nameof(BottomLeftOverlay));
        }

        /// <summary>Finds the item's full path again.</summary>
        public void RefreshFullPath()
        {
            CachedFullPath = GetFullPathFromAssociatedItem(false);
            NotifyPropertyChanged(nameof(FullPath));
        }

        /// <summary>Sets the storage state of the item and of the other items of its envoy.</summary>
        /// <param name="state">The state.</param>
        public void UpdateAllState(ProjectItemState state)
        {
            var items = Envoy != null && ProjectExplorerViewModel != null ? ProjectExplorerViewModel.FindProjectItemViewModels(Envoy, null) : new[] { this };
            foreach (var item in items)
            {
                item.State = state;
            }
        }

        /// <summary>Gets the full path of the item from what it stands for: the envoy's file, the storage path it was given,
        /// or its place under its parent.</summary>
        /// <param name="forceParentPath">Whether the place under the parent is used even when the envoy has a file.</param>
        /// <returns>The path, or an empty string.</returns>
        protected string GetFullPathFromAssociatedItem(bool forceParentPath)
        {
            var storageManager = StorageManager;
            var filePath = Envoy?.GetFilePath();
            if (!forceParentPath && !string.IsNullOrEmpty(filePath))
            {
                return MakeFullPath(filePath);
            }
            if (!string.IsNullOrEmpty(FullStoragePath))
            {
                return FullStoragePath;
            }
            var parentPath = Parent?.FullPath;
            if (string.IsNullOrEmpty(parentPath))
            {
                return string.Empty;
            }
            return storageManager?.Combine(parentPath, FileName) ?? Path.Combine(parentPath, FileName);
        }

        /// <summary>Gets the path of the item relative to the project's folder.</summary>
        /// <returns>The path.</returns>
        internal virtual string CalculateRelativeProjectPath()
        {
            return CalculateRelativeProjectPath(false);
        }

        /// <summary>Gets the path relative to the project's folder of the item, or of the folder its children stand in.</summary>
        /// <remarks>Public (other assemblies, such as the component editor, ask an item for it); the parameterless virtual form stays internal.</remarks>
        /// <param name="forChildren">Whether the folder of the children is asked for.</param>
        /// <returns>The path.</returns>
        public string CalculateRelativeProjectPath(bool forChildren = false)
        {
            var fullPath = FullPath;
            if (forChildren && !(this is ProjectFolderItemViewModel) && !(this is ProjectRootItemViewModel) && !string.IsNullOrEmpty(fullPath))
            {
                fullPath = Path.GetDirectoryName(fullPath);
            }
            var storageManager = StorageManager;
            if (string.IsNullOrEmpty(fullPath) || storageManager == null || ProjectExplorerViewModel.Project.IsNewAndUnsaved)
            {
                return fullPath ?? string.Empty;
            }
            return storageManager.CreateRelativeStoragePath(fullPath, ProjectExplorerViewModel.Project.RootDirectoryPath);
        }

        /// <summary>Makes a storage path of the item's envoy full: a relative one is relative to the envoy's base
        /// directory.</summary>
        /// <param name="path">The path.</param>
        /// <returns>The full path.</returns>
        internal string MakeFullPath(string path)
        {
            var storageManager = StorageManager;
            if (storageManager == null || string.IsNullOrEmpty(path))
            {
                return path;
            }
            return Path.IsPathRooted(path) || Envoy == null ? storageManager.MakeFullStoragePath(path) : storageManager.MakeFullStoragePath(path, Envoy.GetBaseDirectory());
        }

        /// <summary>Gets the path, relative to the project's folder, of the folder the item stands in.</summary>
        /// <returns>The path.</returns>
        internal virtual string CalculateRelativeParentPath()
        {
            return Parent?.CalculateRelativeProjectPath(true) ?? string.Empty;
        }

        /// <summary>Called after the item moved: its path is found again.</summary>
        /// <param name="oldPath">The path it had.</param>
        public virtual void UpdatePath(string oldPath)
        {
            RefreshFullPath();
            foreach (var child in _children.ToList())
            {
                child.UpdatePath(null);
            }
        }

        /// <summary>Moves the item's file on disk after the item moved.</summary>
        /// <param name="oldPath">The path it had.</param>
        /// <param name="newPath">The path it has now.</param>
        /// <returns>Whether a file was moved.</returns>
        internal virtual bool SynchronizeDisk(string oldPath, string newPath)
        {
            var storageManager = StorageManager;
            if (storageManager == null || string.IsNullOrEmpty(oldPath) || string.IsNullOrEmpty(newPath)
                || string.Equals(oldPath, newPath, StringComparison.OrdinalIgnoreCase) || !storageManager.FileExists(oldPath))
            {
                return false;
            }
            storageManager.CreateDirectory(storageManager.GetDirectory(newPath));
            storageManager.Move(oldPath, newPath);
            return true;
        }

        /// <summary>Inserts a child.</summary>
        /// <param name="index">Where, or -1 for its sorted place.</param>
        /// <param name="item">The child.</param>
        /// <param name="keepSorted">Whether the children are sorted again after.</param>
        /// <param name="expand">Whether this item is expanded to show it.</param>
        public void InsertItem(int index, ProjectItemViewModel item, bool keepSorted, bool expand)
        {
            item.Parent?._children.Remove(item);
            item.Parent = this;
            if (index < 0 || index > _children.Count)
            {
                index = keepSorted ? FindSortedIndex(item) : _children.Count;
            }
            _children.Insert(index, item);
            if (keepSorted)
            {
                SortChild(item);
            }
            if (expand)
            {
                Expanded = true;
            }
        }

        /// <summary>Removes a child (not what it stands for).</summary>
        /// <param name="item">The child.</param>
        /// <returns>Whether it was a child.</returns>
        public bool RemoveItem(ProjectItemViewModel item)
        {
            if (_children.Remove(item))
            {
                item.Parent = null;
                if (item.IsSelected)
                {
                    item.SetIsSelected(false, false);
                }
                return true;
            }
            return false;
        }

        /// <summary>Removes the item from the project: its envoy leaves the project, its file stays.</summary>
        /// <param name="prompt">Whether the user is asked first.</param>
        /// <param name="removeComplete">Called with whether it was removed.</param>
        public void Remove(bool prompt, Action<bool> removeComplete)
        {
            RemoveInternal(prompt, true, removeComplete);
        }

        /// <summary>Deletes the item: its envoy leaves the project and its file is deleted.</summary>
        /// <param name="prompt">Whether the user is asked first.</param>
        /// <param name="completed">Called with whether it was deleted.</param>
        public void Delete(bool prompt, Action<bool> completed)
        {
            Delete(prompt, true, true, completed);
        }

        /// <summary>Deletes the item: its envoy leaves the project and its file is deleted.</summary>
        /// <param name="prompt">Whether the user is asked first.</param>
        /// <param name="sendToRecycleBin">Whether the file goes to the recycle bin rather than for good.</param>
        /// <param name="restoreFileOnUndo">Whether the file comes back when the delete is undone.</param>
        /// <param name="deleteComplete">Called with whether it was deleted.</param>
        public virtual void Delete(bool prompt, bool sendToRecycleBin, bool restoreFileOnUndo, Action<bool> deleteComplete)
        {
            var filePaths = GetSelfAndDescendants().Where(item => !(item is ProjectFolderItemViewModel) && !(item is ProjectRootItemViewModel) && !item.IsLinkItem)
                .Select(item => item.FullPath).Where(path => !string.IsNullOrEmpty(path)).ToList();
            RemoveInternal(prompt, false, removed =>
            {
                if (removed)
                {
                    var storageManager = StorageManager ?? ProjectExplorerViewModel?.Project?.StorageManager;
                    foreach (var path in filePaths.Where(path => storageManager != null && storageManager.FileExists(path)))
                    {
                        storageManager.DeleteFile(path, sendToRecycleBin ? RecycleOption.SendToRecycleBin : RecycleOption.DeletePermanently);
                    }
                }
                deleteComplete?.Invoke(removed);
            });
        }

        /// <summary>Removes the item's envoys from the project (deleted, or only removed) and the item from the explorer.</summary>
        /// <param name="prompt">Whether the user is asked first.</param>
        /// <param name="removeFromProject">Whether the envoys are only removed (else they are deleted).</param>
        /// <param name="removeComplete">Called with whether the item was removed.</param>
        internal virtual void RemoveInternal(bool prompt, bool removeFromProject, Action<bool> removeComplete)
        {
            if (prompt && NIMessageBox.Show(
                string.Format(CultureInfo.CurrentCulture, "{0}\n\n{1}", ProjectExplorerStrings.Warning_DeleteProjectItems, DisplayName),
                ProjectExplorerStrings.DialogTitle_Delete,
                MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                removeComplete?.Invoke(false);
                return;
            }
            var envoys = GetSelfAndDescendants().Select(item => item.Envoy).Where(envoy => envoy != null && envoy.Rooted).ToList();
            // Envoys under envoys that go away go with their owner.
            envoys = envoys.Where(envoy => !envoys.Any(other => other != envoy && envoy.GetAncestors().Contains(other))).ToList();
            var project = ProjectExplorerViewModel?.Project;
            if (envoys.Any() && project != null)
            {
                project.TransactionManager.Transact(
                    (removeFromProject ? "Remove " : "Delete ") + DisplayName,
                    TransactionPurpose.User,
                    () => envoys.ForEach(envoy =>
                    {
                        if (removeFromProject)
                        {
                            var itemInfo = envoy.QueryService<IProjectItemInfo>().FirstOrDefault() as ProjectItemInfoDefaultService;
                            if (itemInfo != null)
                            {
                                itemInfo.OnRemoveFromProject();
                            }
                            else
                            {
                                envoy.RemoveFromProject();
                            }
                        }
                        else
                        {
                            envoy.Delete();
                        }
                    }));
            }
            Parent?.RemoveItem(this);
            ProjectExplorerViewModel?.IncompleteItems.Remove(this);
            removeComplete?.Invoke(true);
        }

        /// <summary>Checks the item's file: an item whose file is gone is broken.</summary>
        internal void ValidateState()
        {
            var storageManager = StorageManager;
            var path = Envoy?.GetFilePath();
            if (storageManager == null || string.IsNullOrEmpty(path) || ProjectExplorerViewModel.Project.IsNewAndUnsaved)
            {
                return;
            }
            if (storageManager.FileExists(MakeFullPath(path)))
            {
                UpdateAllState(ProjectItemState.Good);
            }
            else
            {
                BreakSelf();
            }
        }

        /// <summary>Marks the item as broken: its file is missing.</summary>
        protected virtual void BreakSelf()
        {
            UpdateAllState(ProjectItemState.Missing);
        }

        /// <summary>Lists again, under the item and its folders, the files on disk that the project does not hold.</summary>
        internal virtual void RefreshExcludedItemsRecursively()
        {
            var explorer = ProjectExplorerViewModel;
            var directory = this is ProjectFolderItemViewModel || this is ProjectRootItemViewModel ? FullPath : null;
            var storageManager = StorageManager;
            if (!string.IsNullOrEmpty(directory) && storageManager != null)
            {
                var wanted = explorer.ShowAllFiles && storageManager.DirectoryExists(directory)
                    ? new HashSet<string>(storageManager.GetFiles(directory, "*"), StringComparer.OrdinalIgnoreCase)
                    : new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                var held = new HashSet<string>(explorer.GetAllItems(item => !item.IsExcluded).Select(item => item.FullPath).Where(path => !string.IsNullOrEmpty(path)), StringComparer.OrdinalIgnoreCase);
                foreach (var excluded in _children.Where(child => child.IsExcluded).ToList())
                {
                    if (!wanted.Contains(excluded.FullPath) || held.Contains(excluded.FullPath))
                    {
                        RemoveItem(excluded);
                    }
                    wanted.Remove(excluded.FullPath);
                }
                foreach (var path in wanted.Where(path => !held.Contains(path)))
                {
                    InsertItem(-1, new ProjectItemViewModel(path, explorer), true, false);
                }
            }
            foreach (var child in _children.ToList())
            {
                child.RefreshExcludedItemsRecursively();
            }
        }

        /// <summary>Applies a filter to the item and its children: an item stays in sight when it, or one of its children,
        /// passes.</summary>
        /// <param name="filterOption">The filter.</param>
        /// <param name="modelDefinitionType">The document type of <see cref="ProjectFilterOption.DocumentType"/>.</param>
        /// <param name="filterName">The filter's name.</param>
        internal virtual void ApplyFilterRecursively(ProjectFilterOption filterOption, BindingKeyword modelDefinitionType, string filterName)
        {
            foreach (var child in _children.ToList())
            {
                child.ApplyFilterRecursively(filterOption, modelDefinitionType, filterName);
            }
            bool passes;
            switch (filterOption)
            {
                case ProjectFilterOption.DocumentType:
                    passes = Envoy != null && Envoy.ModelDefinitionType == modelDefinitionType;
                    break;
                case ProjectFilterOption.FilesNotInProject:
                    passes = IsExcluded;
                    break;
                default:
                    passes = true;
                    break;
            }
            var filteredOut = !(this is ProjectRootItemViewModel) && !passes && !_children.Any(child => !child._filteredOut);
            if (filteredOut != _filteredOut)
            {
                _filteredOut = filteredOut;
                NotifyPropertyChanged(nameof(Hidden));
            }
            if (_childrenView != null)
            {
                UpdateCollectionView();
            }
        }

        /// <summary>Gets whether the item can be dragged.</summary>
        /// <returns>Whether it can.</returns>
        public virtual bool CanDrag()
        {
            return !(this is ProjectRootItemViewModel) && Envoy != null && Envoy.Reparentable;
        }

        /// <summary>Gets whether the item can be dropped on another.</summary>
        /// <param name="targetItemViewModel">Where.</param>
        /// <param name="copyItem">Whether it is copied (else moved).</param>
        /// <returns>Whether it can.</returns>
        public virtual bool CanBeDropped(ProjectItemViewModel targetItemViewModel, bool copyItem)
        {
            return targetItemViewModel != null && targetItemViewModel != this && !targetItemViewModel.IsDescendantOf(this)
                && (targetItemViewModel is ProjectFolderItemViewModel || targetItemViewModel is ProjectRootItemViewModel);
        }

        /// <summary>Called when the item is dragged.</summary>
        /// <param name="dragData">The data dragged.</param>
        public virtual void OnDrag(IDataObject dragData)
        {
            dragData?.SetData(typeof(ProjectItemViewModel), this);
        }

        /// <summary>Called when the children change.</summary>
        /// <param name="sender">The children.</param>
        /// <param name="e">The change.</param>
        protected void OnChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_childrenView != null)
            {
                UpdateCollectionView();
            }
        }

        /// <summary>Creates the view of the visible children.</summary>
        protected virtual void CreateCollectionView()
        {
            _childrenView = CollectionViewHelpers.CreateVisibleItemsView(_children);
        }

        /// <summary>Brings the view of the visible children up to date.</summary>
        protected void UpdateCollectionView()
        {
            if (_childrenView == null)
            {
                CreateCollectionView();
                NotifyPropertyChanged(nameof(ChildrenView));
            }
            else
            {
                CollectionViewHelpers.Refresh(_childrenView);
            }
        }

        /// <summary>Gets the item and the items under it, parents first.</summary>
        /// <returns>The items.</returns>
        internal IEnumerable<ProjectItemViewModel> GetSelfAndDescendants()
        {
            yield return this;
            foreach (var child in _children.ToList())
            {
                foreach (var item in child.GetSelfAndDescendants())
                {
                    yield return item;
                }
            }
        }

        /// <summary>Compares two children for their order in the tree: folders first, then by their item service's weight,
        /// then by name.</summary>
        internal static int CompareForDisplay(ProjectItemViewModel x, ProjectItemViewModel y)
        {
            var xFolder = x is ProjectFolderItemViewModel;
            var yFolder = y is ProjectFolderItemViewModel;
            if (xFolder != yFolder)
            {
                return xFolder ? -1 : 1;
            }
            var weightOrder = GetWeight(x).CompareTo(GetWeight(y));
            if (weightOrder != 0)
            {
                return weightOrder;
            }
            return string.Compare(x.DisplayName, y.DisplayName, StringComparison.CurrentCultureIgnoreCase);
        }

        private static double GetWeight(ProjectItemViewModel item) => (item.GetItemInfoService() as ProjectItemInfoDefaultService)?.Weight ?? 0;

        /// <summary>Gets the item's tool tip, as its item service gives it (null where it has none).</summary>
        public string ToolTip => (GetItemInfoService() as ProjectItemInfoDefaultService)?.GetToolTip(this);

        private int FindSortedIndex(ProjectItemViewModel item)
        {
            var index = 0;
            while (index < _children.Count && CompareForDisplay(_children[index], item) <= 0)
            {
                ++index;
            }
            return index;
        }

        private void SortChild(ProjectItemViewModel child)
        {
            var index = _children.IndexOf(child);
            if (index < 0)
            {
                return;
            }
            _children.RemoveAt(index);
            _children.Insert(FindSortedIndex(child), child);
        }

        private void OnChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var child in (e.NewItems ?? new ArrayList()).OfType<ProjectItemViewModel>())
            {
                child.Parent = this;
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
