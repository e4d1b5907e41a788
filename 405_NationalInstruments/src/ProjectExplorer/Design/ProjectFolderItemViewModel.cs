using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Data;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer.Design
{
    /// <summary>
    /// A view model that holds other items: a folder, the project root, a link container.
    /// </summary>
    public interface IProjectItemContainerViewModel
    {
        /// <summary>Gets the container as an item.</summary>
        ProjectItemViewModel ProjectItemViewModel { get; }

        /// <summary>Gets the folder that holds the container's links, or null.</summary>
        ProjectFolderItemViewModel LinksViewModel { get; }

        /// <summary>Brings the container's link items up to date with their targets.</summary>
        void RegenerateLinkedItemsIfNecessary();
    }

    /// <summary>
    /// A folder of the project explorer: a folder of the project's folder on disk that groups items (the items whose
    /// files stand in it, and the folders and items the user puts in it). It is created on disk when the project is
    /// saved.
    /// </summary>
    public class ProjectFolderItemViewModel : ProjectItemViewModel, IProjectItemContainerViewModel
    {
        private string _folderName;

        /// <summary>Initializes a new instance of the <see cref="ProjectFolderItemViewModel"/> class.</summary>
        /// <param name="projectExplorerViewModel">The explorer.</param>
        /// <param name="folderName">The name of the folder.</param>
        /// <param name="envoy">The envoy that stands for the folder, or null.</param>
        public ProjectFolderItemViewModel(ProjectExplorerViewModel projectExplorerViewModel, string folderName, Envoy envoy)
            : base(envoy, projectExplorerViewModel)
        {
            _folderName = folderName;
            ProjectItemChildren.CollectionChanged += OnChildrenCollectionChanged;
        }

        /// <summary>Initializes a new instance of the <see cref="ProjectFolderItemViewModel"/> class with no explorer, name
        /// or envoy (a folder the design services make).</summary>
        protected ProjectFolderItemViewModel()
            : this(null, null, null)
        {
        }

        /// <summary>Gets or sets the name of the folder.</summary>
        public virtual string FolderName
        {
            get { return _folderName; }
            protected set { _folderName = value; }
        }

        /// <inheritdoc />
        public override string DisplayName => FolderName;

        /// <inheritdoc />
        public override string FileName => FolderName;

        /// <inheritdoc />
        public override string FullPath
        {
            get
            {
                var parentPath = Parent?.FullPath;
                if (string.IsNullOrEmpty(parentPath))
                {
                    return string.Empty;
                }
                return StorageManager?.Combine(parentPath, FolderName) ?? Path.Combine(parentPath, FolderName);
            }
        }

        /// <inheritdoc />
        public override bool CanHaveChildren => true;

        /// <inheritdoc />
        public override bool CanAddChildren => !IsLink;

        /// <inheritdoc />
        public override bool CanRename => !IsLink;

        /// <inheritdoc />
        public override bool CanDelete => !IsLink;

        /// <inheritdoc />
        public override bool CanRemoveFromProject => true;

        /// <inheritdoc />
        public override bool MightHaveChildren => ProjectItemChildren.Any();

        /// <inheritdoc />
        protected override bool ForceMarkUnsavedWhenProjectIsUnsaved => false;

        /// <summary>Gets the folder as an item.</summary>
        public ProjectItemViewModel ProjectItemViewModel => this;

        /// <summary>Gets the folder that holds the folder's links; a folder has none.</summary>
        public ProjectFolderItemViewModel LinksViewModel => null;

        /// <summary>Brings the folder's link items up to date.</summary>
        public void RegenerateLinkedItemsIfNecessary()
        {
            ProjectItemContainerHelpers.RegenerateLinkedItemsIfNecessary(this);
        }

        /// <summary>Renames the folder (the folder on disk moves with it once the project was saved).</summary>
        /// <param name="name">The new name.</param>
        /// <param name="renameComplete">Called when done.</param>
        public override void Rename(string name, System.Action renameComplete)
        {
            if (string.IsNullOrEmpty(name) || name == FolderName || !CanRename)
            {
                return;
            }
            var oldPath = FullPath;
            FolderName = name;
            var storageManager = StorageManager;
            var newPath = FullPath;
            if (storageManager != null && !string.IsNullOrEmpty(oldPath) && storageManager.DirectoryExists(oldPath))
            {
                storageManager.Move(oldPath, newPath);
            }
            RefreshDisplayName();
            UpdatePath(oldPath);
            renameComplete?.Invoke();
        }
    }

    /// <summary>
    /// The root item of the project explorer: the project itself, whose folder is the project's folder.
    /// </summary>
    public class ProjectRootItemViewModel : ProjectItemViewModel, IProjectItemContainerViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="ProjectRootItemViewModel"/> class.</summary>
        /// <param name="envoy">The envoy of the project's explorer data, or null.</param>
        /// <param name="projectExplorerViewModel">The explorer.</param>
        public ProjectRootItemViewModel(Envoy envoy, ProjectExplorerViewModel projectExplorerViewModel)
            : base(envoy, projectExplorerViewModel)
        {
            Expanded = true;
        }

        /// <inheritdoc />
        public override string DisplayName
        {
            get
            {
                var name = GetItemInfoService()?.DisplayName;
                return string.IsNullOrEmpty(name) ? ProjectExplorerViewModel.Project.ProjectFileName : name;
            }
        }

        /// <inheritdoc />
        public override string FileName => ProjectExplorerViewModel.Project.ProjectFileName;

        /// <summary>Gets the storage path of the project's file (empty while the project is new and unsaved).</summary>
        public string ProjectStoragePath => ProjectExplorerViewModel.Project.StoragePath ?? string.Empty;

        /// <inheritdoc />
        public override string FullPath
        {
            get
            {
                var project = ProjectExplorerViewModel.Project;
                return project.IsNewAndUnsaved ? string.Empty : project.RootDirectoryPath;
            }
        }

        /// <inheritdoc />
        public override bool CanHaveChildren => true;

        /// <inheritdoc />
        public override bool CanAddChildren => true;

        /// <inheritdoc />
        public override bool CanDelete => false;

        /// <inheritdoc />
        public override bool CanRemoveFromProject => false;

        /// <inheritdoc />
        internal override bool CanBeRemoved => false;

        /// <inheritdoc />
        public override bool CanRename => GetItemInfoService()?.CanRename ?? false;

        /// <summary>Gets the root as an item.</summary>
        public ProjectItemViewModel ProjectItemViewModel => this;

        /// <summary>Gets the folder that holds the root's links: the link folder under it, if any.</summary>
        public ProjectFolderItemViewModel LinksViewModel => ProjectItemChildren.OfType<ProjectFolderItemViewModel>().FirstOrDefault(folder => folder.IsLink);

        /// <summary>Brings the root's link items up to date.</summary>
        public void RegenerateLinkedItemsIfNecessary()
        {
            ProjectItemContainerHelpers.RegenerateLinkedItemsIfNecessary(this);
        }
    }

    /// <summary>The filters the explorer's items apply to themselves.</summary>
    public enum ProjectFilterOption
    {
        /// <summary>Every item passes.</summary>
        All,

        /// <summary>The items of a document type pass.</summary>
        DocumentType,

        /// <summary>The files the project does not hold pass.</summary>
        FilesNotInProject,
    }

    /// <summary>Helpers of the explorer's containers (public: 133's conversion command content asks IsRoot).</summary>
    public static class ProjectItemContainerHelpers
    {
        /// <summary>Gets whether an item is the explorer's root item (the project's).</summary>
        /// <param name="item">The item.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsRoot(ProjectItemViewModel item)
        {
            return item is ProjectRootItemViewModel;
        }

        /// <summary>
        /// Brings the link items of a container up to date: the links find their targets again, and a link folder left
        /// empty goes away.
        /// </summary>
        /// <param name="container">The container.</param>
        public static void RegenerateLinkedItemsIfNecessary(IProjectItemContainerViewModel container)
        {
            var item = container.ProjectItemViewModel;
            var holders = new[] { item, container.LinksViewModel }.Where(holder => holder != null).Distinct();
            foreach (var link in holders.SelectMany(holder => holder.ProjectItemChildren.OfType<ProjectLinkItemViewModel>()).ToList())
            {
                link.RefreshFullPath();
                link.RefreshDisplayName();
            }
            var links = container.LinksViewModel;
            if (links != null && links != item && !links.ProjectItemChildren.Any())
            {
                links.Parent?.RemoveItem(links);
            }
        }
    }

    /// <summary>The views of the visible children that the tree shows (sorted by the explorer's order).</summary>
    internal static class CollectionViewHelpers
    {
        public static object CreateVisibleItemsView(System.Collections.ObjectModel.ObservableCollection<ProjectItemViewModel> items)
        {
            return new ListCollectionView(items) { Filter = item => !((ProjectItemViewModel)item).Hidden };
        }

        public static void Refresh(object view)
        {
            (view as ICollectionView)?.Refresh();
        }
    }
}
