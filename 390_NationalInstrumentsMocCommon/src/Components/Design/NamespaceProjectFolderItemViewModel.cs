/*
 * A project explorer folder node that stands for a namespace inside a component definition, with
 * its envoy being that namespace. The displayed name is read from OriginalEnvoy, and a new name is
 * written through to the envoy, so renaming the node renames the namespace itself. Most edits
 * (cut, delete, remove, rename, adding children, dropping) are refused unless an owning
 * ComponentDefinition is reachable through the envoy and that document is not locked. Edit and
 * drop requests are handed on to the parent ComponentProjectItemViewModel or to
 * ComponentViewModel. New child folders reuse or create child namespaces, and NewFolder builds
 * them as this same type, so nested namespaces behave the same way.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.Shell;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core.IO;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Namespace ProjectItemViewModel
    /// </summary>
    internal class NamespaceProjectFolderItemViewModel : ProjectFolderItemViewModel
    {
        #region Constructors

        public NamespaceProjectFolderItemViewModel(ProjectExplorerViewModel projectExplorerViewModel, string folderName, Envoy envoy)
            :
            base(projectExplorerViewModel, folderName, envoy)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NamespaceProjectFolderItemViewModel"/> class for the ShellDesignService.
        /// </summary>
        internal NamespaceProjectFolderItemViewModel() 
        {   
        }

        #endregion

        public override string FolderName
        {
            get
            {
                // The getter prefers the last segment of OriginalEnvoy's name and falls back to
                // the stored base name only when there is no original envoy, while the setter
                // below decides by Envoy instead.
                return OriginalEnvoy == null ? base.FolderName : OriginalEnvoy.Name.Last;
            }

            protected set
            {
                if (Envoy == null)
                {
                    base.FolderName = value;
                }
                else
                {
                    // With an envoy present, the value is not stored on the view model; it
                    // replaces the envoy's qualified name with one built from the value alone.
                    Envoy.Name = new QualifiedName(value);
                }
            }
        }

        /// <summary>
        /// Recomputed on every read, so the path follows renames without any cached state.
        /// </summary>
        public override string FullPathForced => CalculateFullFilePath();

        /// <summary>
        /// Null whenever there is no envoy or no owning definition is found; every permission check
        /// below treats null as "not allowed".
        /// </summary>
        internal ComponentDefinition ComponentDefinition => Envoy?.GetSelfOrOwningComponentDefinition();
    
        protected override IEnumerable<ProjectItemViewModel> AllAssociatedItems
        {
            get
            {
                // A null filter returns every view model for this envoy, this one included;
                // AllOtherAssociatedItems uses a filter to leave this instance out.
                return ProjectExplorerViewModel.FindProjectItemViewModels(Envoy, null);
            }
        }

        protected override IEnumerable<ProjectItemViewModel> AllOtherAssociatedItems
        {
            get { return ProjectExplorerViewModel.FindProjectItemViewModels(Envoy, i => !i.Equals(this)); }
        }

        protected override Envoy ParentEnvoyForChildItems()
        {
            // Child items are parented to this namespace's own envoy, so they land inside the
            // namespace.
            return Envoy;
        }

        protected override bool IsNameUniqueUnderParent(string fullPath)
        {
            return ComponentProjectItemViewModel.IsNameUniqueUnderParent(this, fullPath);
        }

        public override void EditDocument(EditDocumentInfo info)
        {
            var owningComponent = this.GetParentProjectItemContainer() as ComponentProjectItemViewModel;
            owningComponent?.EditDocument(info);
        }

        public override bool CanEdit()
        {
            return this.GetParentProjectItemContainer() is ComponentProjectItemViewModel;
        }

        public override ProjectItemState Validate(IStorageManager storageManager, string fullPath)
        {
            // Returning early skips base validation, which would otherwise run against an item
            // with no envoy.
            if (Envoy == null)
            {
                // This means the name was changed to something illegal and we need to delete the
                // ProjectItemViewModel. Don't even continue, and let the ProjectItemViewModel that
                // called us handle the reset.
                State = ProjectItemState.Refresh;
                return State;
            }

            return base.Validate(storageManager, fullPath);
        }

        protected override ProjectFolderItemViewModel CreateFolderUnderParent(string folderName, bool findUniqueFolderName, int insertionIndex, bool enlistUndoRedo)
        {
            Envoy newNamespace = null;
            // The generic "new folder" name is swapped for the component's default namespace name
            // before any uniqueness step runs, so a plain New Folder command yields a
            // namespace-style name.
            if (folderName == NationalInstruments.PlatformFramework.Resources.LocalizedStrings.ProjectManager_NewFolderName)
            {
                folderName = NationalInstruments.MocCommon.Components.Resources.LocalizedStrings.ComponentDocument_DefaultNamespaceName;
            }

            if (findUniqueFolderName)
            {
                folderName = FindUniqueFolderName(folderName);
            }

            if (ComponentDefinition != null)
            {
                // Only direct child envoys are searched, by last name segment; a match is reused
                // so the same name never produces a second namespace. ComponentDefinition being
                // non-null already implies Envoy is non-null here.
                var found = Envoy.Envoys.FirstOrDefault(ns => ns.Name.Last == folderName);
                if (found != null)
                {
                    newNamespace = found;
                }
                else
                {
                    newNamespace = ComponentDefinitionExtensions.AddNewNamespace(ComponentDefinition, folderName, Envoy);
                }
            }

            // The folder takes the namespace envoy's own last name segment; when no definition
            // exists, newNamespace stays null and the folder is created with no envoy.
            if (newNamespace != null)
            {
                folderName = newNamespace.Name.Last;
            }

            // Uniqueness was already handled above, so false is passed to avoid searching for a
            // unique name a second time.
            return CreateFolderUnderParentCore(folderName, false, insertionIndex, newNamespace, false);
        }

        protected override ProjectFolderItemViewModel NewFolder(ProjectExplorerViewModel projectExplorer, string folderName, Envoy envoy)
        {
            return new NamespaceProjectFolderItemViewModel(projectExplorer, folderName, envoy);
        }

        protected override void ChangeName(string newName)
        {
            if (Envoy != null)
            {
                Envoy.Name = new QualifiedName(newName);
            }
        }

        protected override async Task DoDropAsync(List<ProjectItemViewModel> dropItems, bool copyItem,
            int insertionIndex)
        {
            // Items without an envoy are skipped; if none remain, the drop does nothing.
            var envoys = dropItems.Where(item => item.Envoy != null).Select(item => item.Envoy).ToList();
            if (envoys.Any())
            {
                // The drop targets this namespace's envoy within the owning component definition,
                // using the explorer's edit site.
                await ComponentViewModel.HandleDropAsync(ComponentDefinition, envoys, Envoy, ProjectExplorerViewModel.EditSite);
            }
        }

        #region Drag and Drop

        // Can not drag Namespaces.
        public override bool CanDrag()
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Gets namespace merge script data.
        /// </summary>
        public override IEnumerable<MergeScriptData> MergeScriptData
        {
            get
            {
                // Evaluated on every read; nothing is cached on this view model.
                return GetMergeScriptDataFromServices();
            }
        }

        /// <summary>
        /// Gets whether or not children can be added to this namespace.
        /// </summary>
        public override bool CanAddChildren
        {
            get
            {
                if (ComponentDefinition == null || ComponentDefinition.IsDocumentLocked())
                {
                    return false;
                }
                return base.CanAddChildren;
            }
        }

        /// <summary>
        /// Returns whether or not the item can cut.
        /// </summary>
        /// <returns>True if it is possible to cut.</returns>
        public override bool CanCut()
        {
            if (ComponentDefinition == null || ComponentDefinition.IsDocumentLocked())
            {
                return false;
            }
            return base.CanCut();
        }

        /// <summary>
        /// Returns whether or not the item can be copied.
        /// </summary>
        /// <returns>True if it is possible to copy.</returns>
        public override bool CanCopy()
        {
            // Unlike the other checks, copying does not consult the lock state; it is refused only
            // for namespaces tied to a by-reference root.
            if (Envoy.IsAssociatedWithByReferenceRoot())
            {
                return false;
            }
            return base.CanCopy();
        }

        public override bool CanDelete
        {
            get
            {
                if (ComponentDefinition == null || ComponentDefinition.IsDocumentLocked())
                {
                    return false;
                }
                return base.CanDelete;
            }
        }

        public override bool CanRemoveFromProject
        {
            get
            {
                if (ComponentDefinition == null || ComponentDefinition.IsDocumentLocked())
                {
                    return false;
                }
                return base.CanRemoveFromProject;
            }
        }

        #region Overrides of ProjectItemViewModel

        /// <summary>
        /// Try to drop one or more files/folders into this folder. 
        /// </summary>
        /// <param name="dropItemData">Drag-and-drop data</param>
        /// <returns>True if the drop is allowed</returns>
        public override bool CanDrop(IDataObject dropItemData)
        {
            var owningComponent = this.GetParentProjectItemContainer() as ComponentProjectItemViewModel;
            // The component and envoy checks come first, so base and component drop rules run only
            // for a namespace with a definition; owningComponent may still be null when passed on.
            return ComponentDefinition != null && Envoy != null && base.CanDrop(dropItemData) && ComponentProjectItemViewModel.CanDropIntoComponent(owningComponent, Envoy, dropItemData);
        }

        protected override ProjectItemViewModel AddExcludedFile(FileStreamInfo file, ProjectItemViewModel incompleteProjectItemViewModel)
        {
            var projectItemViewModel = base.AddExcludedFile(file, incompleteProjectItemViewModel);
            // Only a newly added item that has an envoy gets its component item properties set up,
            // on every configuration of the owning definition.
            if (projectItemViewModel?.Envoy != null)
            {
                ComponentDefinition.InitializeComponentItemPropertiesOnAllConfigurations(projectItemViewModel.Envoy.ToEnumerable());
            }
            return projectItemViewModel;
        }

        protected override CanAddItemReturnValues CanAddFileToParent(string fileName, string fullFilePath, bool isFolder, bool checkDiskForFile)
        {
            var results = base.CanAddFileToParent(fileName, fullFilePath, isFolder, checkDiskForFile);

            // The base result is fed into the component-specific check, whose return value is the
            // final answer.
            results = ComponentProjectItemViewModel.CanAddItemToComponent(fileName, isFolder, ComponentDefinition, results);

            return results;
        }
        #endregion

        #region Icon

        public override PlatformImage Icon
        {
            get
            {
                // The open or closed namespace image follows the node's expanded state and is
                // loaded on each read.
                if (Expanded)
                {
                    return ResourceHelpers.LoadImage(this, "Resources\\NamespaceOpen_16x16.png");
                }
                return ResourceHelpers.LoadImage(this, "Resources\\NamespaceClosed_16x16.png");
            }
        }

        #endregion

        #region Rename

        public override Task RenameAsync(string name)
        {
            // When locked dependencies are found, the rename is abandoned and an already completed
            // task is returned, so callers still await normally.
            if (ComponentViewModelHelpers.CheckForLockedDependenciesForRename(new[] {Envoy}))
            {
                return Task.CompletedTask;
            }
            return base.RenameAsync(name);
        }

        /// <summary>
        /// CanDelete already requires an unlocked definition; the extra checks also require an
        /// envoy, because ChangeName and the FolderName setter write through it.
        /// </summary>
        public override bool CanRename => CanDelete && Envoy != null && ComponentDefinition != null && !ComponentDefinition.IsDocumentLocked();

        #endregion
    }
}
