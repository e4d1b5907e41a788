using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using System.Windows;
using NationalInstruments.Core.Restricted;
using NationalInstruments.ProjectExplorer.ProjectFolder;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.ProjectExplorer.Modeling
{
    /// <summary>
    /// Provides methods to create and manage project trees.
    /// </summary>
    public class ProjectManager
    {
        #region Capabilities

        /// <summary>
        /// Gets or sets a value indicating whether the project subtree represented by this project manager will disable folder support. When disabled, folders will not be 
        /// added to the context menu, or behave as first class citizens. This property must be set before any actions are taken upon the project manager
        /// (for instance, before roots are added).
        /// </summary>
        public bool DisableFolderSupport { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the project subtree represented by this project manager will disable cut, copy, and paste support. When disabled,
        /// cut / copy / paste options will not appear on the right click menu.
        /// </summary>
        public bool DisableCutCopyPasteSupport { get; set; }
        #endregion Capabilities

        #region Maintaining Maps

        /// <summary>
        /// Maps each data item to the explorer item built for it. FindProjectItem looks up the name
        /// in ProjectDataManager's map first, and then looks up the result here.
        /// </summary>
        internal Dictionary<ProjectDataItem, ProjectExplorerItem> DataItemMap
        {
            get; set;
        }

        /// <summary>
        /// Items currently marked as cut. ClearCutStateList depends on clearing IsInCutState to
        /// take an item out of this list.
        /// </summary>
        internal List<ProjectExplorerItem> ProjectItemCutStateList
        {
            get; set;
        }
        #endregion Maintaining Maps

        #region Root

        /// <summary>
        /// Gets the project explorer item representing the root.
        /// </summary>
        /// <value>
        /// The project explorer item representing the root.
        /// </value>
        public ProjectExplorerItem Root { get { return Roots.FirstOrDefault(); } }

        /// <summary>
        /// Gets the hierarchy roots.
        /// </summary>
        /// <value>The hierarchy roots.</value>
        public ObservableCollection<ProjectExplorerItem> Roots { get; private set; }
        #endregion Root

        #region Project Methods

        internal Project AssociatedProject
        {
            get { return this.ProjectDataManager.AssociatedProject; }
        }

        /// <summary>
        /// Reacts only to StoragePath. The root's FullPath and DisplayName bindings are told to
        /// refresh, which also updates the root tooltip.
        /// </summary>
        private void OnProjectNameChanged(object sender, PropertyChangedEventArgs e)
        {
            // Update the project explorer item name if the project name changed
            if (e.PropertyName == "StoragePath")
            {
                Root.OnPropertyChanged("FullPath");
                Root.OnPropertyChanged("DisplayName");
            }
        }
        #endregion Project Methods

        #region Construction / Initialization

        internal ProjectDataManager ProjectDataManager { get; set; }

        /// <summary>
        /// The order matters here. The collections exist before PopulateHierarchy runs, and the
        /// initialization exports run only after every item is built, so they see the complete
        /// tree.
        /// </summary>
        internal ProjectManager(ProjectDataManager dataManager)
        {
            this.ProjectDataManager = dataManager;

            // Setup the collections
            Roots = new ObservableCollection<ProjectExplorerItem>();
            DataItemMap = new Dictionary<ProjectDataItem, ProjectExplorerItem>();
            ProjectItemCutStateList = new List<ProjectExplorerItem>();

            // Register for project name changed notification
            if (AssociatedProject != null)
            {
                AssociatedProject.PropertyChanged += OnProjectNameChanged;
            }

            // Create the hierarchy
            PopulateHierarchy(dataManager);

            // Semantic initialization
            if (AssociatedProject != null)
            {
                // Each exported IProjectExplorerInitialization is handed this manager once.
                // Without an associated project, no extension is called.
                var projectExplorerInitialization = AssociatedProject.Host.CompositionContainer.GetExports<IProjectExplorerInitialization>();
                foreach (var item in projectExplorerInitialization)
                {
                    item.Value.OnProjectExplorerCreated(this);
                }
            }
        }

        /// <summary>
        /// Breadth-first order means every parent is created before its children. Nodes that are
        /// not ProjectDataItem are skipped, and the created items are not stored here.
        /// </summary>
        private void PopulateHierarchy(ProjectDataManager dataManager)
        {
            // Create a project explorer item for every data item, breadth first from the root
            foreach (var dataItem in dataManager.Root.GetSelfAndDescendantsBreadthFirst(null).OfType<ProjectDataItem>())
            {
                CreateProjectItem(dataItem);
            }
        }
        #endregion Construction / Initialization

        #region App requested methods

        #region GetItem methods

        /// <summary>
        /// Looks for the particular project item and returns it.
        /// </summary>
        /// <param name="projectItem">Object to search for.</param>
        /// <returns>The project explorer item, or null if none is found.</returns>
        public ProjectExplorerItem FindProjectItem(Envoy projectItem)
        {
            // The lookup uses only the envoy's name, so envoys that share a qualified name resolve
            // to the same item.
            return FindProjectItem(projectItem.Name);
        }

        /// <summary>
        /// Find the project explorer item from its name.
        /// </summary>
        /// <param name="name">Name of requested item.</param>
        /// <returns>The ProjectExplorerItem requested.</returns>
        public ProjectExplorerItem FindProjectItem(QualifiedName name)
        {
            // the DataItemMap is sufficient in order to support this as it is pointing to the corresponding
            // project explorer item
            if (ProjectDataManager.DataItemMap.ContainsKey(name))
            {
                // If the name is known but its data item has no entry in DataItemMap, the indexer
                // throws KeyNotFoundException.
                return DataItemMap[ProjectDataManager.DataItemMap[name]];
            }
            return null;
        }
        #endregion GetItem methods

        #region Project Item Creation


        /// <summary>
        /// Creates a project item from the given data item
        /// </summary>
        /// <param name="dataItem">The data item to create the project item from</param>
        /// <returns>The created project item</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        internal ProjectExplorerItem CreateProjectItem(ProjectDataItem dataItem)
        {
            // Create the project explorer item
            ProjectExplorerItem projectExplorerItem = null;
            // Folder data items get a ProjectFolderItem and root data items get a ProjectRootItem.
            // Every other data item gets a plain ProjectExplorerItem.
            if (dataItem is ProjectFolderDataItem)
            {
                projectExplorerItem = new ProjectFolderItem((ProjectFolderDataItem)dataItem, this);
            }
            else if (dataItem is ProjectRootDataItem)
            {
                projectExplorerItem = new ProjectRootItem((ProjectRootDataItem)dataItem, this);
            }
            else
            {
                projectExplorerItem = new ProjectExplorerItem(dataItem, this);
            }
            return projectExplorerItem;
        }

        /// <summary>
        /// Creates a project item from the given envoy and parent
        /// </summary>
        /// <param name="projectItem">the envoy to build a project item from</param>
        /// <param name="parent">the parent to parent the newly created project item</param>
        /// <returns>The newly created project item</returns>
        internal ProjectExplorerItem CreateProjectItem(Envoy projectItem, ProjectExplorerItem parent)
        {
            // With no parent, CreateDataItem receives a null parent data item.
            ProjectDataItem dataItem = null;

            if (parent != null)
                dataItem = parent.DataItem;

            // Create the project explorer item
            ProjectDataItem outDataItem = ProjectDataManager.CreateDataItem(projectItem, dataItem);
            return CreateProjectItem(outDataItem);
        }
        #endregion Project Item Creations

        #region Folder supports

        /// <summary>
        /// Creates a new folder under the specified parent
        /// </summary>
        /// <param name="parent">The parent folder</param>
        /// <returns>Newly created folder</returns>
        public ProjectExplorerItem CreateNewFolder(ProjectExplorerItem parent)
        {
            return CreateNewFolder(parent, "New Folder");
        }

        /// <summary>
        /// Creates a new folder under the specified parent
        /// </summary>
        /// <param name="parent">The parent folder</param>
        /// <param name="folderName">The name of the new folder</param>
        /// <returns>Newly created folder</returns>
        public ProjectExplorerItem CreateNewFolder(ProjectExplorerItem parent, string folderName)
        {
            return CreateNewFolderInternal(parent, folderName, ProjectFolderContainerType.Folder);
        }

        /// <summary>
        /// A transaction is begun here only when the manager says one should begin. Otherwise the
        /// work joins the caller's transaction, and the folder item is built directly instead of
        /// being looked up.
        /// </summary>
        internal ProjectExplorerItem CreateNewFolderInternal(ProjectExplorerItem parent, string folderName, ProjectFolderContainerType folderType)
        {
            IActiveTransaction cookie = null;
            if (AssociatedProject.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.ShouldBeginTransaction)
            {
                cookie = AssociatedProject.TransactionManager.BeginTransaction("Create new folder");
            }
            QualifiedName qualifiedFolderName;
            // A null or empty name falls back to "New Folder", the same default as the public
            // overload.
            if (string.IsNullOrEmpty(folderName))
            {
                qualifiedFolderName = new QualifiedName("New Folder");
            }
            else
            {
                qualifiedFolderName = new QualifiedName(folderName);
            }

            // create data item
            ProjectExplorerItem newFolder = null;
            var newProjectFolderRef = AssociatedProject.AddNewEmbeddedProjectReference("NationalInstruments.ProjectExplorer.ProjectFolder.ProjectFolderData",
                qualifiedFolderName);

            // The commit happens before Init(folderType) runs, so listeners see the folder before
            // its container type is set.
            if (cookie != null)
            {
                // Allow a listener to update the project before other project listeners are informed
                cookie.Commit();
            }
            // When no reference is created, the method returns null, and any transaction begun
            // above has already been committed.
            if (newProjectFolderRef != null)
            {
                (newProjectFolderRef.Definition as ProjectFolderData).Init(folderType);
            
                if (cookie == null)
                {
                    ProjectFolderDataItem newFolderDataItem = ProjectDataManager.CreateDataItem(newProjectFolderRef, parent != null ? parent.DataItem : null) as ProjectFolderDataItem;
                    newFolder = new ProjectFolderItem(newFolderDataItem, this);
                }else
                {
                    // the listener already updated the project. All that is left to do it to look up our folder here and return it
                    newFolder = FindProjectItem(newProjectFolderRef);
                }
            
                // Don't (move it) to where it already is
                if (parent != null && !newFolder.IsChildOf(parent))
                {
                    // Move it to its intended location in the tree.
                    cookie = newFolder.TransactionManager.BeginTransaction("Move new folder");

                    parent.Move(newFolder, true);
                    cookie.Commit();
                }
            }
            return newFolder;
        }

        /// <summary>
        /// Create a new first class folder that will only accept the specified types.
        /// </summary>
        /// <param name="folderName">The name of the filtered folder</param>
        /// <param name="extensions">The extensions that this filtered folder should respond to</param>
        /// <returns>Newly created typed filtered folder</returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public ProjectExplorerItem CreateTypeFilteredFolder(string folderName, List<string> extensions)
        {
            // Type-filtered folders are always created under Root.
            var filteredFolder = CreateNewFolderInternal(this.Root, folderName, ProjectFolderContainerType.TypeFilteredFolder);
            foreach (var extension in extensions)
            {
                // The first folder to register an extension keeps it. Later registrations of the
                // same extension are ignored without notice.
                if (!ProjectDataManager.RegisteredExtensionsMap.ContainsKey(extension))
                {
                    ProjectDataManager.RegisteredExtensionsMap.Add(extension, filteredFolder.DataItem);
                }
            }
            return filteredFolder;
        }
        #endregion Folder supports

        /// <summary>
        /// Gets the selection from the Windows clipboard.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public ProjectExplorerItem GetItemFromClipboard()
        {
            // Only text that starts with ClipboardTextPrefix counts, compared ordinally and so
            // case-sensitively. Whatever follows the prefix is treated as the qualified name. Any
            // other clipboard content returns null.
            if (PlatformClipboard.ContainsText())
            {
                string clipboardText = PlatformClipboard.GetText();
                if (clipboardText.StartsWith(ProjectExplorerItem.ClipboardTextPrefix, StringComparison.Ordinal))
                {
                    string targetToFind = clipboardText.Substring(ProjectExplorerItem.ClipboardTextPrefix.Length);
                    return FindProjectItem(new QualifiedName(targetToFind));
                }
            }
            return null;
        }

        /// <summary>
        /// Clears the cut state from the cut list.
        /// </summary>
        public void ClearCutStateList()
        {
            // The loop always reads index 0. It ends only because setting IsInCutState to false
            // removes the item from ProjectItemCutStateList.
            while (ProjectItemCutStateList.Count > 0)
            {
                ProjectExplorerItem item = ProjectItemCutStateList[0];
                item.IsInCutState = false;
            }
        }
        #endregion App requested methods
    }
}
