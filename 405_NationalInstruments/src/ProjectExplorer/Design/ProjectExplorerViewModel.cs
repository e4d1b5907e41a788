using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.ProjectExplorer.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer.Design
{
    /// <summary>
    /// The view model of the project explorer: the tree of a project's items under the project's root item. Each envoy
    /// of the project is an item, grouped under the folders its file stands in; folders the user adds group items too.
    /// The tree follows the project's transactions (added, removed and renamed envoys, undo and redo), and keeps the
    /// selection, the filter and the files on disk that the project does not hold.
    /// </summary>
    public partial class ProjectExplorerViewModel : ViewModelBase, IDisposable
    {
        /// <summary>The name of the project's folder that holds its documentation (icons, screenshots).</summary>
        public const string DocumentationFolderName = "Documentation";

        private static readonly List<WeakReference<ProjectExplorerViewModel>> _explorers = new List<WeakReference<ProjectExplorerViewModel>>();

        private readonly Dictionary<Envoy, ProjectItemViewModel> _itemsByEnvoy = new Dictionary<Envoy, ProjectItemViewModel>();
        private readonly List<IProjectExplorerInitialization> _initializations;
        private CancellationTokenSource _expandOperation;
        private ProjectItemViewModel _itemToBringIntoView;
        private bool _showAllFiles;
        private bool _disposed;

        /// <summary>Initializes a new instance of the <see cref="ProjectExplorerViewModel"/> class over a project.</summary>
        /// <param name="project">The project.</param>
        public ProjectExplorerViewModel(Project project)
        {
            Project = project;
            _initializations = project.Host?.GetSharedExportedValues<IProjectExplorerInitialization>().ToList() ?? new List<IProjectExplorerInitialization>();
            RootItem = new ProjectRootItemViewModel(project.FindProjectExplorerEnvoy(), this);
            Items = new ReadOnlyCollection<ProjectItemViewModel>(new ProjectItemViewModel[] { RootItem });
            IncompleteItems = new ObservableCollection<ProjectItemViewModel>();
            lock (_explorers)
            {
                _explorers.RemoveAll(reference => !reference.TryGetTarget(out _));
                _explorers.Add(new WeakReference<ProjectExplorerViewModel>(this));
            }
            project.TransactionManager.TransactionStateChanged += OnTransactionStateChanged;
            Synchronize();
            foreach (var initialization in _initializations)
            {
                initialization.OnProjectExplorerCreated(this);
            }
        }

        /// <summary>Gets the project.</summary>
        public Project Project { get; }

        /// <summary>Gets the root item.</summary>
        public ProjectRootItemViewModel RootItem { get; }

        /// <summary>Gets the top items of the tree: the root.</summary>
        public IList<ProjectItemViewModel> Items { get; }

        /// <summary>Gets the top folder of the project's links among the top items, or null when the tree has none.</summary>
        public ProjectLinkItemContainerViewModel Links => Items.OfType<ProjectLinkItemContainerViewModel>().FirstOrDefault();

        /// <summary>Gets whether the tree shows the project's links in a top folder of their own (<see cref="Links"/>).</summary>
        public bool CanCreateLinks => Links != null;

        /// <summary>Gets or sets the edit site the explorer's window stands in.</summary>
        public DocumentEditSite EditSite { get; set; }

        /// <summary>Gets the items whose envoys are still to be created (links added by path).</summary>
        public ObservableCollection<ProjectItemViewModel> IncompleteItems { get; }

        /// <summary>Gets the selected items.</summary>
        public IEnumerable<ProjectItemViewModel> SelectedProjectItems => GetAllItems(item => item.IsSelected).ToList();

        /// <summary>Gets or sets the item the tree is asked to bring into view.</summary>
        public ProjectItemViewModel ProjectItemViewModelToBringIntoView
        {
            get { return _itemToBringIntoView; }
            set
            {
                _itemToBringIntoView = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>Gets or sets whether the files in the project's folders that the project does not hold are shown.</summary>
        public bool ShowAllFiles
        {
            get { return _showAllFiles; }
            set
            {
                if (_showAllFiles != value)
                {
                    _showAllFiles = value;
                    RefreshExcludedItemsInProject();
                    if (EnableFilter)
                    {
                        ApplyFilter(CurrentFilterOption, CurrentFilterDocumentType);
                    }
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>Gets the filter applied last.</summary>
        public FilterOption CurrentFilterOption { get; private set; }

        /// <summary>Gets the document type of the filter applied last.</summary>
        public BindingKeyword CurrentFilterDocumentType { get; private set; }

        /// <summary>Gets whether a filter is applied.</summary>
        public bool EnableFilter => CurrentFilterOption != FilterOption.None;

        /// <summary>Finds the explorer of a project, if one is open.</summary>
        /// <param name="project">The project.</param>
        /// <returns>The explorer, or null.</returns>
        internal static ProjectExplorerViewModel FindExplorer(Func<ProjectExplorerViewModel, bool> match)
        {
            lock (_explorers)
            {
                return _explorers.Select(reference => reference.TryGetTarget(out var explorer) ? explorer : null)
                    .FirstOrDefault(explorer => explorer != null && !explorer._disposed && match(explorer));
            }
        }

        /// <summary>Finds the first item of an envoy.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The item, or null.</returns>
        public ProjectItemViewModel FindProjectItemViewModel(Envoy envoy)
        {
            return FindProjectItemViewModels(envoy, null).FirstOrDefault();
        }

        /// <summary>Finds the items of an envoy.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="filter">Which of them, or null for all.</param>
        /// <returns>The items.</returns>
        public IEnumerable<ProjectItemViewModel> FindProjectItemViewModels(Envoy envoy, Func<ProjectItemViewModel, bool> filter)
        {
            if (envoy == null)
            {
                return Enumerable.Empty<ProjectItemViewModel>();
            }
            return GetAllItems(item => item.Envoy == envoy && (filter == null || filter(item))).ToList();
        }

        /// <summary>
        /// Searches the tree for the items whose file names hold a text (the whole name when
        /// <paramref name="matchWholeName"/> is set; case is ignored): they become the selection, their parents are
        /// expanded and the first is brought into view. An empty text only clears the selection.
        /// </summary>
        /// <param name="query">The text.</param>
        /// <param name="matchWholeName">Whether the whole name must match.</param>
        /// <returns>The search.</returns>
        public Task SearchNamesAsync(string query, bool matchWholeName)
        {
            UnselectAll();
            if (!string.IsNullOrEmpty(query))
            {
                var first = true;
                foreach (var item in GetAllItems(item => item != RootItem && !string.IsNullOrEmpty(item.FileName)
                    && (matchWholeName
                        ? string.Equals(item.FileName, query, StringComparison.OrdinalIgnoreCase)
                        : item.FileName.IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0)).ToList())
                {
                    for (var parent = item.Parent; parent != null; parent = parent.Parent)
                    {
                        parent.Expanded = true;
                    }
                    item.SetIsSelected(true, first);
                    first = false;
                }
            }
            return Task.CompletedTask;
        }

        /// <summary>Gets the items of the tree level by level (breadth first), the root first.</summary>
        /// <param name="filter">Which items, or null for all.</param>
        /// <returns>The items.</returns>
        public IEnumerable<ProjectItemViewModel> GetAllItems(Func<ProjectItemViewModel, bool> filter)
        {
            var queue = new Queue<ProjectItemViewModel>();
            queue.Enqueue(RootItem);
            while (queue.Count > 0)
            {
                var item = queue.Dequeue();
                if (filter == null || filter(item))
                {
                    yield return item;
                }
                foreach (var child in item.ProjectItemChildren.ToList())
                {
                    queue.Enqueue(child);
                }
            }
        }

        /// <summary>Gets the items as the tree shows them: depth first, in display order, under expanded items only.</summary>
        /// <returns>The items.</returns>
        public IEnumerable<ProjectItemViewModel> GetAllSortedExpandedItems()
        {
            return GetSortedExpandedItems(RootItem);
        }

        /// <summary>Gets whether more than one item is selected.</summary>
        /// <returns>Whether it is.</returns>
        public bool HasMultipleItemsSelected()
        {
            return GetAllItems(item => item.IsSelected).Skip(1).Any();
        }

        /// <summary>Unselects every item.</summary>
        public void UnselectAll()
        {
            foreach (var item in GetAllItems(item => item.IsSelected).ToList())
            {
                item.SetIsSelected(false, false);
            }
        }

        /// <summary>Starts an expand operation: the one before is canceled.</summary>
        /// <returns>The cancellation of the new one.</returns>
        public CancellationTokenSource StartExpandOperation()
        {
            _expandOperation?.Cancel();
            _expandOperation = new CancellationTokenSource();
            return _expandOperation;
        }

        /// <summary>Applies a filter to the tree.</summary>
        /// <param name="filterOption">The filter.</param>
        /// <param name="documentType">The document type of <see cref="FilterOption.DocumentType"/>.</param>
        public void ApplyFilter(FilterOption filterOption, BindingKeyword documentType)
        {
            CurrentFilterOption = filterOption;
            CurrentFilterDocumentType = documentType;
            var itemOption = filterOption == FilterOption.DocumentType ? ProjectFilterOption.DocumentType
                : filterOption == FilterOption.FilesNotInProject ? ProjectFilterOption.FilesNotInProject
                : ProjectFilterOption.All;
            RootItem.ApplyFilterRecursively(itemOption, documentType, documentType.IsEmpty() ? filterOption.ToString() : documentType.ToString());
            NotifyPropertyChanged(nameof(CurrentFilterOption));
            NotifyPropertyChanged(nameof(EnableFilter));
        }

        /// <summary>Lists again the files on disk that the project does not hold (shown while <see cref="ShowAllFiles"/>).</summary>
        public void RefreshExcludedItemsInProject()
        {
            RootItem.RefreshExcludedItemsRecursively();
        }

        /// <summary>Brings the link items of every container up to date.</summary>
        public void RegenerateLinkedItemsIfNecessary()
        {
            foreach (var container in GetAllItems(item => item is IProjectItemContainerViewModel).Cast<IProjectItemContainerViewModel>().ToList())
            {
                container.RegenerateLinkedItemsIfNecessary();
            }
        }

        /// <summary>Removes the link folders that hold no items.</summary>
        public void RemoveEmptyLinkedFolders()
        {
            foreach (var folder in GetAllItems(item => item is ProjectFolderItemViewModel && item.IsLink && !item.ProjectItemChildren.Any()).Reverse().ToList())
            {
                folder.Parent?.RemoveItem(folder);
            }
        }

        /// <summary>Checks the items' files: items whose files are gone are broken. The initialization parts are told.</summary>
        public void ValidateItems()
        {
            foreach (var item in GetAllItems(item => item.Envoy != null).ToList())
            {
                item.ValidateState();
            }
            foreach (var initialization in _initializations)
            {
                initialization.OnValidateStateChanged(this);
            }
        }

        /// <summary>Adds a folder under a container item.</summary>
        /// <param name="parent">The container (the root, or a folder).</param>
        /// <param name="folderName">The name; a number is added when it is taken.</param>
        /// <returns>The folder.</returns>
        public ProjectFolderItemViewModel CreateFolder(ProjectItemViewModel parent, string folderName)
        {
            var name = folderName;
            for (var number = 2; parent.ProjectItemChildren.Any(child => string.Equals(child.FileName, name, StringComparison.OrdinalIgnoreCase)); ++number)
            {
                name = folderName + " " + number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            var folder = new ProjectFolderItemViewModel(this, name, null);
            parent.InsertItem(-1, folder, true, true);
            return folder;
        }

        /// <summary>Moves an item under a container item; its file moves to the container's folder once the project was
        /// saved.</summary>
        /// <param name="item">The item.</param>
        /// <param name="target">The container.</param>
        /// <returns>Whether it moved.</returns>
        public bool MoveItem(ProjectItemViewModel item, ProjectItemViewModel target)
        {
            if (!item.CanBeDropped(target, false) || item.Parent == target)
            {
                return false;
            }
            var oldPath = item.FullPath;
            target.InsertItem(-1, item, true, true);
            var newDirectory = target.FullPath;
            if (item.Envoy != null && !string.IsNullOrEmpty(oldPath) && !string.IsNullOrEmpty(newDirectory) && item.StorageManager != null)
            {
                var newPath = item.StorageManager.Combine(newDirectory, Path.GetFileName(oldPath));
                if (item.SynchronizeDisk(oldPath, newPath) && item.Envoy is SourceFileReference fileReference)
                {
                    // The reference keeps its path's form: full, or relative to the project's folder.
                    fileReference.StoragePath = Path.IsPathRooted(fileReference.StoragePath ?? string.Empty)
                        ? newPath
                        : item.StorageManager.CreateRelativeStoragePath(newPath, Project.RootDirectoryPath);
                }
            }
            item.UpdatePath(oldPath);
            return true;
        }

        /// <summary>
        /// Brings the tree up to date with the project: an item for each envoy (under the folders its file stands in, or
        /// where the user put it), none for envoys that left, and the names of those renamed.
        /// </summary>
        public void Synchronize()
        {
            var envoys = GetListedEnvoys(Project).ToList();
            var listed = new HashSet<Envoy>(envoys);
            foreach (var pair in _itemsByEnvoy.Where(pair => !listed.Contains(pair.Key) || !pair.Key.Rooted).ToList())
            {
                _itemsByEnvoy.Remove(pair.Key);
                pair.Value.Parent?.RemoveItem(pair.Value);
            }
            foreach (var envoy in envoys)
            {
                ProjectItemViewModel item;
                var parent = FindParentItem(envoy);
                if (!_itemsByEnvoy.TryGetValue(envoy, out item))
                {
                    item = new ProjectItemViewModel(envoy, this);
                    _itemsByEnvoy[envoy] = item;
                    parent.InsertItem(-1, item, true, false);
                }
                else if (item.Envoy.Owner is Envoy && item.Parent != parent)
                {
                    parent.InsertItem(-1, item, true, false);
                }
                item.RefreshDisplayName();
            }
            RootItem.RefreshDisplayName();
            if (EnableFilter)
            {
                ApplyFilter(CurrentFilterOption, CurrentFilterDocumentType);
            }
        }

        /// <summary>Gets whether a file or folder name is one the explorer keeps out of sight.</summary>
        /// <param name="name">The name.</param>
        /// <returns>Whether it is.</returns>
        internal bool IsHiddenName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            return _initializations.SelectMany(initialization => initialization.HiddenFilesAndFolders ?? Enumerable.Empty<string>()).Any(hidden =>
                string.Equals(hidden, name, StringComparison.OrdinalIgnoreCase)
                || (hidden.StartsWith(".", StringComparison.Ordinal) && name.EndsWith(hidden, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>Called when an item's selection changed.</summary>
        /// <param name="item">The item.</param>
        internal void OnSelectionChanged(ProjectItemViewModel item)
        {
            NotifyPropertyChanged(nameof(SelectedProjectItems));
        }

        /// <inheritdoc />
        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                Project.TransactionManager.TransactionStateChanged -= OnTransactionStateChanged;
                _expandOperation?.Cancel();
            }
        }

        private static IEnumerable<Envoy> GetListedEnvoys(EnvoyManager manager)
        {
            var explorerEnvoy = (manager as Project)?.FindProjectExplorerEnvoy();
            foreach (var envoy in manager.Envoys.Where(envoy => envoy != explorerEnvoy))
            {
                foreach (var item in GetSelfAndChildEnvoys(envoy))
                {
                    yield return item;
                }
            }
        }

        private static IEnumerable<Envoy> GetSelfAndChildEnvoys(Envoy envoy)
        {
            yield return envoy;
            foreach (var child in envoy.Envoys.ToList())
            {
                foreach (var item in GetSelfAndChildEnvoys(child))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Finds where the item of an envoy goes: under the item of its owning envoy, else under the folders (made as
        /// needed) that its file stands in below the project's folder, else under the root.
        /// </summary>
        private ProjectItemViewModel FindParentItem(Envoy envoy)
        {
            ProjectItemViewModel ownerItem;
            if (envoy.Owner is Envoy owner && _itemsByEnvoy.TryGetValue(owner, out ownerItem))
            {
                return ownerItem;
            }
            ProjectItemViewModel existing;
            if (_itemsByEnvoy.TryGetValue(envoy, out existing) && existing.Parent != null)
            {
                // An item the user moved stays where it was put.
                return existing.Parent;
            }
            var parent = (ProjectItemViewModel)RootItem;
            var relativeDirectory = GetRelativeDirectory(envoy);
            if (string.IsNullOrEmpty(relativeDirectory))
            {
                return parent;
            }
            foreach (var folderName in relativeDirectory.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var folder = parent.ProjectItemChildren.OfType<ProjectFolderItemViewModel>().FirstOrDefault(child => string.Equals(child.FolderName, folderName, StringComparison.OrdinalIgnoreCase));
                if (folder == null)
                {
                    folder = new ProjectFolderItemViewModel(this, folderName, null);
                    parent.InsertItem(-1, folder, true, false);
                }
                parent = folder;
            }
            return parent;
        }

        private string GetRelativeDirectory(Envoy envoy)
        {
            var path = envoy.GetFilePath();
            if (string.IsNullOrEmpty(path) || path.StartsWith("..", StringComparison.Ordinal))
            {
                return null;
            }
            var storageManager = Project.StorageManager;
            if (Path.IsPathRooted(path))
            {
                if (storageManager == null || Project.IsNewAndUnsaved)
                {
                    return null;
                }
                path = storageManager.CreateRelativeStoragePath(path, Project.RootDirectoryPath);
                if (string.IsNullOrEmpty(path) || path.StartsWith("..", StringComparison.Ordinal) || Path.IsPathRooted(path))
                {
                    return null;
                }
            }
            return Path.GetDirectoryName(path);
        }

        private IEnumerable<ProjectItemViewModel> GetSortedExpandedItems(ProjectItemViewModel item)
        {
            yield return item;
            if (item.Expanded)
            {
                foreach (var child in item.ProjectItemChildren.ToList())
                {
                    foreach (var descendant in GetSortedExpandedItems(child))
                    {
                        yield return descendant;
                    }
                }
            }
        }

        private void OnTransactionStateChanged(object sender, TransactionEventArgs e)
        {
            if (!_disposed)
            {
                Synchronize();
            }
        }
    }

    /// <summary>Finds the project explorer of a project or of an edit site.</summary>
    public static partial class ProjectExplorerViewModelUtilities
    {
        /// <summary>Finds the explorer open over a project.</summary>
        /// <param name="project">The project.</param>
        /// <returns>The explorer, or null.</returns>
        public static ProjectExplorerViewModel GuessProjectExplorerViewModel(Project project)
        {
            return project == null ? null : ProjectExplorerViewModel.FindExplorer(explorer => explorer.Project == project);
        }

        /// <summary>Finds the explorer whose window stands in an edit site.</summary>
        /// <param name="site">The edit site.</param>
        /// <returns>The explorer, or null.</returns>
        public static ProjectExplorerViewModel GetProjectExplorerViewModelFromEditSite(this DocumentEditSite site)
        {
            return site == null ? null : ProjectExplorerViewModel.FindExplorer(explorer => explorer.EditSite == site);
        }

        /// <summary>Gets the item of an envoy in the explorer of an edit site (or, when the site shows none, in the
        /// explorer open over the envoy's project).</summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="site">The edit site.</param>
        /// <returns>The item, or null when no explorer shows the envoy.</returns>
        public static ProjectItemViewModel GetProjectItemViewModel(this Envoy envoy, DocumentEditSite site)
        {
            if (envoy == null)
            {
                return null;
            }
            var explorer = site.GetProjectExplorerViewModelFromEditSite() ?? GuessProjectExplorerViewModel(envoy.Project);
            return explorer?.FindProjectItemViewModel(envoy);
        }

        /// <summary>Shows an item in its explorer so (a new document's item, to be renamed): the item is selected alone, its
        /// parents expanded, and the explorer asked to bring it into view; the explorer's view edits the name of the item
        /// selected for <see cref="ProjectItemSelectionMode.RenameProjectItem"/>.</summary>
        /// <param name="projectItemViewModel">The item, or null (no explorer shows it: nothing to do).</param>
        /// <param name="site">The edit site the item was found from.</param>
        /// <param name="selectionMode">Why the item is selected.</param>
        public static void InvokeRenameProjectItem(ProjectItemViewModel projectItemViewModel, DocumentEditSite site, ProjectItemSelectionMode selectionMode)
        {
            projectItemViewModel?.SelectAndBringIntoView();
        }

        /// <summary>Opens the system's file browser on the folder of a file, with the file selected.</summary>
        /// <param name="filePath">The file's full path.</param>
        public static void OpenFolderAndSelectFile(string filePath)
        {
            if (!string.IsNullOrEmpty(filePath))
            {
                System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + filePath + "\"");
            }
        }

        /// <summary>Opens the system's file browser on an item's file (or folder), selected.</summary>
        /// <param name="projectItemViewModel">The item.</param>
        public static void ShowInFileExplorer(ProjectItemViewModel projectItemViewModel)
        {
            OpenFolderAndSelectFile(projectItemViewModel?.FullPath);
        }
    }
}
