using System;
using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer.Design
{
    /// <summary>
    /// ViewModel implementation that represents a linked file shown in the Project Explorer.
    /// </summary>
    public class ProjectLinkItemViewModel : ProjectItemViewModel
    {
        private ProjectLinkItemHelper _helper;

        /// <summary>
        /// Creates an incomplete ProjectLinkItemViewModel with FullStoragePath set to the passed in path.
        /// </summary>
        /// <param name="parent"> The parent project pack for the project link.</param> <param name="fullPath">The full path for the project link.</param>
        /// <returns> The created project link.</returns>
        public static ProjectLinkItemViewModel CreateIncompleteProjectLinkItem(ProjectItemViewModel parent, string fullPath)
        {
            var pevm = parent.ProjectExplorerViewModel;
            
            // The path-based constructor leaves the envoy null, so FullPath and FileName come from
            // the helper.
            var fileItem = new ProjectLinkItemViewModel(fullPath, pevm);
            fileItem.IsLink = true;
            // Marked resolved up front since the caller supplies a full path.
            fileItem._helper.PathIsResolved = true;
            // Must run after the path is set, as the relative path is computed from it.
            fileItem.RelativeStoragePath = fileItem.CalculateRelativeProjectPath();

            parent.InsertItem(-1, fileItem, true, true);
            // Registered as incomplete so the explorer can finish it later.
            pevm.IncompleteItems.Add(fileItem);
            return fileItem;
        }

        internal ProjectLinkItemViewModel(string fullPath, ProjectExplorerViewModel projectExplorerViewModel) :
        base(fullPath, projectExplorerViewModel)
        {
            Init();
            this.FullStoragePath = fullPath;
        }

        internal ProjectLinkItemViewModel(Envoy envoy, ProjectExplorerViewModel projectExplorerViewModel) :
            base(envoy, projectExplorerViewModel)
        {
            Init();
        }

        private void Init()
        {
            // The helper must exist before any path property is read; both constructors call Init
            // first.
            _helper = new ProjectLinkItemHelper(this);
            ProjectItemChildren.CollectionChanged += OnChildrenCollectionChanged;
        }

        /// <summary>
        /// Allows overriding of the DisplayName property get.
        /// </summary>
        public string DisplayNameOverride { get; set; }
        
        /// <inheritdoc/>
        public override string DisplayName
        {
            get
            {
                /*
                 * The ProjectLinkItem ViewModel was designed to serve multiple purposes in code such as when actually hosting
                 * a model in the project explorer or requiring a drag drop location to establish a project. Some workflows 
                 * require the ViewModel of the linked item to be drag-dropped but the DisplayName of the model should remain as the filename.
                 * The drag drop handler traverses the shadow root until a ProjectLinkItemViewModel is found and uses that as the parent
                 * to the linked file. 
                 */
                if (!string.IsNullOrEmpty(DisplayNameOverride))
                {
                    return DisplayNameOverride;
                }
                return base.DisplayName;
            }
        }

        /// <inheritdoc/>
        public override string FileName
        {
            get
            {
                if (Envoy == null)
                {
                    // Without an envoy the name comes from the helper's path through the project
                    // storage manager.
                    return ProjectExplorerViewModel.Project.StorageManager.GetFileName(_helper.FullPath);
                }
                return Envoy.FileName();
            }
        }

        /// <summary>
        /// Resolves the full file path for the linked folder relative to the project.
        /// </summary>
        /// <returns>Resolved full file path for the linked item.</returns>
        public string ResolveFullFilePath()
        {
            return FullPath;
        }

        /// <inheritdoc/>
        public override string FullPath
        {
            get
            {
                if (Envoy == null)
                {
                    return _helper.FullPath;
                }               
                
                // A cached path is preferred; an empty cache falls back to the associated item.
                string fullPath = CachedFullPath;
                if (string.IsNullOrEmpty(fullPath))
                {
                    fullPath = GetFullPathFromAssociatedItem(false);
                }
                return fullPath;
            }
        }

        /// <inheritdoc/>
        protected override bool ForceMarkUnsavedWhenProjectIsUnsaved
        {
            get { return false; }
        }

        internal override string CalculateRelativeParentPath()
        {
            return _helper.CalculateRelativeParentPath();
        }

        internal override string CalculateRelativeProjectPath()
        {
            return _helper.CalculateRelativeProjectPath();
        }

        /// <inheritdoc/>
        public override void UpdatePath(string oldPath)
        {
            // Links items do not need to update anything after they move because there is nothing in the project or the file system that refers to them.
        }

        /// <inheritdoc/>
        internal override void RemoveInternal(bool prompt, bool removeFromProject, Action<bool> removeComplete)
        {
            base.RemoveInternal(prompt, removeFromProject, removeComplete);
            // Removing a link can leave a linked folder empty, so such folders are cleared after
            // removal.
            ProjectExplorerViewModel.RemoveEmptyLinkedFolders();
        }

        /// <inheritdoc/>
        public override bool CanHaveChildren
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public override bool CanAddChildren
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public override PlatformImage BottomLeftOverlay
        {
            get { return _helper.BottomLeftOverlay; }
        }

        /// <inheritdoc/>
        public override bool CanRemoveFromProject
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public override bool CanDelete
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public override void Delete(bool prompt, bool sendToRecycleBin, bool restoreFileOnUndo, Action<bool> deleteComplete)
        {
            // Deleting a link goes through the helper and does not send the file to the recycle
            // bin.
            _helper.Delete(prompt, deleteComplete);
        }

        /// <inheritdoc/>
        public override bool CanRename
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public override bool CanDrag()
        {
            return false;
        }

        /// <inheritdoc/>
        protected override bool IsPathStale
        {
            get { return false; }
        }

        /// <inheritdoc/>
        internal override bool SynchronizeDisk(string oldPath, string newPath)
        {
            return false;
        }

        /// <summary>
        /// Changes linked item target path based on provided path
        /// </summary>
        /// <param name="fullStoragePath">Path to new target on disk.</param>
        internal void ChangeLinkedItemPath(string fullStoragePath)
        {
            _helper.ChangeLinkedItemPath(fullStoragePath);
        }

        internal override void RefreshExcludedItemsRecursively()
        {
            // linked items do not support exclusion
        }

        /// <inheritdoc />
        protected override void BreakSelf()
        {
            // Realigns the link's storage path with the resolved path before the item breaks.
            if (FullStoragePath != FullPath)
            {
                _helper.ChangeLinkedItemPath(FullPath);
            }
            // Set before base.BreakSelf so the base sees the link as resolved.
            _helper.PathIsResolved = true;            
            base.BreakSelf();
        }

        internal override bool CanBeRemoved
        {
            get { return true; }
        }
    }
}
