using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExecutionFramework.ViewModels;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Modeling;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MocCommon.Structures;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Structures;
using NationalInstruments.Utility;
using NationalInstruments.Verification;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Represents a Namespace folder under a component in the Project Explorer.
    /// </summary>
    public class NamespaceProjectFolderItemViewModel : ProjectFolderItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NamespaceProjectFolderItemViewModel"/> class.
        /// </summary>
        /// <param name="projectExplorerViewModel">The parent project explorer.</param>
        /// <param name="folderName">Display name of the folder.</param>
        /// <param name="envoy">Project hierarchy item associated with this folder.</param>
        /// <param name="componentDefinition">The component definition the envoy belongs to</param>
        public NamespaceProjectFolderItemViewModel(
            ProjectExplorerViewModel projectExplorerViewModel,
            string folderName,
            Envoy envoy,
            ComponentDefinition componentDefinition)
            : base(projectExplorerViewModel, folderName, envoy)
        {
            // The definition may be null here; the ComponentDefinition getter then resolves it
            // lazily from the envoy.
            _componentDefinition = componentDefinition;
        }

        /// <summary>
        /// Leaves every field unset, so Envoy is null until the base class assigns its weak
        /// reference.
        /// </summary>
        internal NamespaceProjectFolderItemViewModel()
        {
        }

        /// <summary>
        /// Gets or sets the name of the folder.
        /// </summary>
        public override string FolderName
        {
            get
            {
                // When an envoy is attached, the displayed name is only the last segment of its
                // qualified name, so the envoy, not the base field, owns the name.
                return  Envoy == null ? base.FolderName : Envoy.Name.Last;
            }
            protected set
            {
                if (Envoy == null)
                {
                    base.FolderName = value;
                }
                else
                {
                    // Renaming replaces the envoy's whole qualified name with a single-segment
                    // name built from the new value.
                    Envoy.Name = new QualifiedName(value);
                }
            }
        }

        /// <summary>
        /// Gets the full path of the folder ignoring the validate state.
        /// </summary>
        /// <value>The full path.</value>
        public override string FullPathForced
        {
            get
            {
                // Computed on every read, without checking the validate state that other path
                // properties may depend on.
                return CalculateFullFilePath();
            }
        }

        /// <summary>
        /// Gets the associated <see cref="Envoy"/>, if any.
        /// </summary>
        /// <value>The envoy.</value>
        public override Envoy Envoy
        {
            get
            {
                Envoy envoy;
                // The envoy is held weakly; once it has been collected this returns null, and
                // every caller below must handle that.
                return (EnvoyWeakReference != null && EnvoyWeakReference.TryGetTarget(out envoy)) ? envoy : null;
            }
        }

        internal ComponentDefinition ComponentDefinition
        {
            get
            {
                // Caches the first non-null result; while the envoy is missing or has no owning
                // definition, every read looks it up again.
                return _componentDefinition ?? (_componentDefinition = Envoy?.GetSelfOrOwningComponentDefinition());
            }
        }

        /// <summary>
        /// Gets all associated view-model items.
        /// </summary>
        /// <value>The associated items.</value>
        protected override IEnumerable<ProjectItemViewModel> AllAssociatedItems
        {
            get
            {
                // All view models bound to the same envoy, this one included.
                return ProjectExplorerViewModel.FindProjectItemViewModels(Envoy, null);
            }
        }

        /// <summary>
        /// Gets the associated event item view models, if any.
        /// </summary>
        /// <value>The other associated event item view models.</value>
        protected override IEnumerable<ProjectItemViewModel> AllOtherAssociatedItems
        {
            get
            {
                // The same set as above, minus this instance.
                return ProjectExplorerViewModel.FindProjectItemViewModels(Envoy, i => !i.Equals(this));
            }
        }

        /// <summary>
        /// Gets the parent envoy for child items.
        /// </summary>
        /// <returns>The parent envoy.</returns>
        protected override Envoy ParentEnvoyForChildItems()
        {
            // Children are parented to the namespace envoy itself rather than to a file-system
            // folder.
            return Envoy;
        }

        /// <summary>
        /// Checks that the new name this item will have if it is added to the project does not already exist on disk.
        /// </summary>
        /// <param name="fullPath">New full path of the node.</param>
        /// <returns><c>True</c> if it does not already exist; else, <c>false</c>.</returns>
        protected override bool IsNameUniqueUnderParent(string fullPath)
        {
            // Uniqueness is judged against the owning component, not against the disk.
            return ComponentProjectItemViewModel.IsNameUniqueUnderParent(this, fullPath);
        }

        /// <summary>
        /// Edits this document.
        /// </summary>
        /// <param name="info">The edit document info.</param>
        public override void EditDocument(EditDocumentInfo info)
        {
            (this.GetParentProjectItemContainer() as ComponentProjectItemViewModel)?.EditDocument(info);
        }

        /// <summary>
        /// Can this item be edited?
        /// </summary>
        public override bool CanEdit()
        {
            // Editing is delegated to the enclosing component, so it is only possible when that
            // parent exists.
            return this.GetParentProjectItemContainer() is ComponentProjectItemViewModel;
        }

        /// <summary>
        /// Checks existance of the item.
        /// </summary>
        /// <param name="storageManager">The storage manager.</param>
        /// <param name="fullPath">Full path to check.</param>
        /// <returns>The item state.</returns>
        public override ProjectItemState Validate(IStorageManager storageManager, string fullPath)
        {
            if (Envoy == null)
            {
                // A collected or detached envoy marks the node removed without consulting storage.
                State = ProjectItemState.Removed;
                return State;
            }
            return base.Validate(storageManager, fullPath);
        }

        /// <summary>
        /// Creates a new folder in Project Explorer as a child of this node.
        /// </summary>
        /// <param name="folderName">Name of folder to create.</param>
        /// <param name="findUniqueFolderName">Is this a default folder (e.g. New Folder).</param>
        /// <param name="insertionIndex">Index of new item.</param>
        /// <param name="enlistUndoRedo">Enables the undo redo for this operation. Should be false when loading a project or if undo redo is done as a batch in a wrapping method.</param>
        /// <returns>The item created.</returns>
        protected override ProjectFolderItemViewModel CreateFolderUnderParent(
            string folderName,
            bool findUniqueFolderName,
            int insertionIndex,
            bool enlistUndoRedo)
        {
            Envoy envoy = null;
            // The generic new-folder name contains a space, which an XNamespace URI cannot hold,
            // so it is swapped for a namespace-safe default before any uniqueness check.
            if (folderName == NationalInstruments.PlatformFramework.Resources.LocalizedStrings.ProjectManager_NewFolderName)
            {
                //This namespace name is not localized because XNamespace doesn't like spaces in URIs - creating a namespace that way throws an exception.
                //A dummy namespace name is used so new namespace works.
                folderName = NationalInstruments.ComponentEditor.Resources.LocalizedStrings.ComponentDocument_DefaultNamespaceName;
            }
            // The name is made unique before checking for an existing namespace, so a match below
            // reuses a namespace that was not yet shown in the tree.
            if (findUniqueFolderName)
            {
                folderName = FindUniqueFolderName(folderName);
            }

            // Needs both the definition and the envoy, which is held weakly and may have been
            // collected while the definition stays cached.
            if (ComponentDefinition != null && Envoy != null)
            {
                // The folder name may exist as a namespace under this folder and may not have been added to the project explorer view model yet
                var existingNamespace = Envoy.Envoys.FirstOrDefault(ns => ns.Name.Last == folderName);
                // Reusing the existing namespace avoids adding a duplicate with the same last name
                // segment.
                if (existingNamespace != null)
                {
                    envoy = existingNamespace;
                }
                else
                {
                    envoy = ComponentDefinition.AddNewNamespace(folderName, Envoy);
                }
            }

            //AddNewNamespace may make the name unique, so we need to update it
            if (envoy != null)
            {
                // The envoy's name wins, because creating the namespace may have altered the
                // requested name.
                folderName = envoy.Name.Last;
            }
            // Uniqueness has already been resolved above, so it is not requested again here.
            return CreateFolderUnderParentCore(folderName, false, insertionIndex, envoy, false);
        }

        /// <summary>
        /// Creates a new project folder item view-model.
        /// </summary>
        /// <param name="projectExplorer">Parent project explorer.</param>
        /// <param name="folderName">Folder name.</param>
        /// <param name="envoy">Envoy to represent.</param>
        /// <returns>The new item view-model.</returns>
        protected override ProjectFolderItemViewModel NewFolder(
            NationalInstruments.ProjectExplorer.Design.ProjectExplorerViewModel projectExplorer,
            string folderName,
            Envoy envoy)
        {
            // Child folders share this folder's component definition instead of looking it up
            // again.
            return new NamespaceProjectFolderItemViewModel(projectExplorer, folderName, envoy, ComponentDefinition);
        }

        /// <summary>
        /// Performs the same function as FolderName_set but required by BaseProjectItem.Name_set so that undo/redo stacks can update
        /// </summary>
        /// <param name="newName"></param>
        protected override void ChangeName(string newName)
        {
            // With no envoy, the rename is silently dropped.
            if (Envoy != null)
            {
                // This must stay in step with the FolderName setter, because undo and redo use
                // this path.
                Envoy.Name = new QualifiedName(newName);
            }
        }

        /// <summary>
        /// Dropped items in module project export this function handles dropping items into a folder within a module project export.
        /// </summary>
        /// <param name="dropItems">The items being dragged.</param>
        /// <param name="copyItem">Should the item be copied or moved. Passed in from the shell. By default we use a heuristic to determine this.</param>
        /// <param name="insertionIndex">the position the item should be inserted.</param>
        /// <returns>Asynchronous task.</returns>
        protected override async Task DoDropAsync(List<ProjectItemViewModel> dropItems, bool copyItem, int insertionIndex)
        {
            // Drop items without an envoy are ignored; if none remain, the drop does nothing.
            var envoys = dropItems.Where(item => item.Envoy != null).Select(item => item.Envoy).ToList();
            if (envoys.Any())
            {
                await ComponentViewModel.HandleDropAsync(ComponentDefinition, envoys, this.Envoy, ProjectExplorerViewModel.EditSite);
            }
        }

        /// <summary>
        /// Indicates whether this item can begin a drag-drop.
        /// </summary>
        /// <returns>Can the drag start.</returns>
        public override bool CanDrag()
        {
            // Namespace folders can never be dragged; they can only receive drops.
            return false;
        }

        /// <summary>
        /// Can this item recieve drops? 
        /// </summary>
        /// <param name="dropItemData">The item being dragged.</param>
        /// <returns>Whether the item can recieve drops.</returns>
        public override bool CanDrop(IDataObject dropItemData)
        {
            var container = this.GetParentProjectItemContainer() as ComponentProjectItemViewModel;
            // The null checks come first, so the component-specific check only runs with a valid
            // envoy and definition.
            return ComponentDefinition != null
                && Envoy != null
                && base.CanDrop(dropItemData)
                && ComponentProjectItemViewModel.CanDropIntoComponent(container, Envoy, dropItemData);
        }

        /// <summary>
        /// Can this item be added to its parent container
        /// </summary>
        /// <param name="fileName">The name of the file to be checked</param>
        /// <param name="fullFilePath">The full file path</param>
        /// <param name="isFolder">Is the file a folder or not</param>
        /// <param name="checkDiskForFile">Should we check the disk for the file?</param>
        /// <returns>A container for CanAddFileToParent()'s return values.</returns>
        protected override CanAddItemReturnValues CanAddFileToParent(
            string fileName,
            string fullFilePath,
            bool isFolder,
            bool checkDiskForFile)
        {
            var returnValues = base.CanAddFileToParent(fileName, fullFilePath, isFolder, checkDiskForFile);
            // The component rules are applied on top of the base result and may override it.
            returnValues = ComponentProjectItemViewModel.CanAddItemToComponent(fileName, isFolder, ComponentDefinition, returnValues);
            return returnValues;
        }

        /// <summary>
        /// Can I had child items?
        /// </summary>
        public override bool CanAddChildren
        {
            get
            {
                // A locked component document blocks adding any children.
                if (ComponentDefinition == null || ComponentDefinition.IsDocumentLocked())
                {
                    return false;
                }
                return base.CanAddChildren;
            }
        }

        /// <summary>
        /// Can this ProjectItemViewModel be cut.
        /// </summary>
        /// <returns>True if it can be cut and false if not.</returns>
        public override bool CanCut()
        {
            // A missing ComponentDefinition refuses the cut.
            if (ComponentDefinition == null || ComponentDefinition.IsDocumentLocked())
                return false;
            return base.CanCut();
        }

        /// <summary>
        /// Gets a value indicating whether can copy.
        /// </summary>
        public override bool CanCopy()
        {
            // Copying is refused for envoys associated with a by-reference root.
            if (Envoy.IsAssociatedWithByReferenceRoot()) return false;
            return base.CanCopy();
        }

        /// <summary>
        /// Can this item be deleted?
        /// NOTE: this cannot can the same functions as Delete. Delete cannot query the family for Deletability since doing so would cause
        /// an InvalidOperationException. As such, this function is provided for the family to discriminate for determining Deletability.
        /// </summary>
        public override bool CanDelete
        {
            get
            {
                if (ComponentDefinition == null || ComponentDefinition.IsDocumentLocked())
                    return false;
                return base.CanDelete;
            }
        }

        /// <summary>
        /// Can this item be removed from the project explorer
        /// </summary>
        public override bool CanRemoveFromProject
        {
            get
            {
                if (ComponentDefinition.IsDocumentLocked())
                    return false;
                return base.CanRemoveFromProject;
            }
        }

        /// <summary>
        /// Gets the icon for the project item
        /// </summary>
        public override PlatformImage Icon
        {
            get
            {
                // The open or closed icon follows the expansion state, so the icon changes when
                // the node expands or collapses.
                return IsExpanded ? ResourceHelpers.LoadBitmapImage(this, @"Resources\NamespaceOpen_16x16.png") : ResourceHelpers.LoadBitmapImage(this, @"Resources\NamespaceClosed_16x16.png");
            }
        }

        /// <summary>
        /// Callend when rename is executed.
        /// </summary>
        public override void OnRename(string name, Action renameComplete)
        {
            var displayName = ComponentItemRowContent.GetDisplayNameForEnvoy(Envoy, false);
            // If locked dependencies block the rename, the callback is still invoked so the
            // caller's rename flow can finish.
            if (ComponentViewModelHelpers.CheckForLockedDependenciesForRename(new[] { Envoy }))
            {
                renameComplete?.Invoke();
                return;
            }
            base.OnRename(name, renameComplete);
        }

        /// <summary>
        /// Gets a value indicating whether can rename.
        /// </summary>
        public override bool CanRename
        {
            get
            {
                // Renaming needs a live envoy and an unlocked document in addition to
                // deletability.
                return IsDeletable && Envoy != null && !ComponentDefinition.IsDocumentLocked();
            }
        }

        private ComponentDefinition _componentDefinition;
    }
}
