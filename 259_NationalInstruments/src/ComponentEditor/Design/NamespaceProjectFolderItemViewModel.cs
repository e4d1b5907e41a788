/*
 * Shows a namespace inside a component document as a folder in the project explorer. The folder's
 * name is read from and written to the namespace envoy, and the base folder behavior is used only
 * when there is no envoy. The component definition comes from the constructor or is looked up from
 * the envoy on first use. A missing or locked definition blocks adding children, cut, delete and
 * rename. New subfolders reuse a child namespace of the same name or have the definition create
 * one, and edit requests are passed to the enclosing component item.
 */
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition.Restricted;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// <see cref="ProjectFolderItemViewModel"/> for SDF namespaces.
    /// </summary>
    public class NamespaceProjectFolderItemViewModel : ProjectFolderItemViewModel
    {
        /// <summary>
        /// Null until the ComponentDefinition getter resolves it from the envoy. It is never set
        /// when the parameterless deserializer constructor is used.
        /// </summary>
        private ComponentDefinition _componentDefinition;

        /// <summary>
        /// Initializes a new instance of <see cref="NamespaceProjectFolderItemViewModel"/>.  This should only be used when creating a <see cref="NamespaceProjectFolderItemViewModel"/> for an existing namespace.
        /// </summary>
        /// <param name="projectExplorerViewModel">project to which the new folder will be added.</param>
        /// <param name="folderName">The folder name.</param>
        /// <param name="envoy">The envoy.</param>
        /// <param name="componentDefinition">The component definition of the component that owns the source file represented by this item.</param>
        public NamespaceProjectFolderItemViewModel(ProjectExplorerViewModel projectExplorerViewModel, string folderName, Envoy envoy, ComponentDefinition componentDefinition) : base(projectExplorerViewModel, folderName, envoy)
        {
            _componentDefinition = componentDefinition;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="NamespaceProjectFolderItemViewModel"/>.  The only purpose for this is to create direct deserializer.  Do not call it.
        /// </summary>
        internal NamespaceProjectFolderItemViewModel()
        { }

        /// <inheritdoc />
        public override string FolderName
        {
            get
            {
                // An item without an envoy, such as one built by the parameterless constructor,
                // keeps the name stored by the base class. Otherwise the last segment of the
                // envoy's qualified name is the folder name, so renaming the namespace renames the
                // folder.
                if (Envoy == null)
                {
                    return base.FolderName;
                }

                return Envoy.Name.Last;
            }

            protected set
            {
                if (Envoy == null)
                {
                    base.FolderName = value;
                    return;
                }

                // The envoy's name is replaced with a qualified name built from the new value.
                Envoy.Name = new QualifiedName(value);
            }
        }

        // Normally we want to use the parent Envoy's path as the folder path, so using the file system functionality performs a little redundant work.
        /// <inheritdoc />
        public override string FullPathForced => CalculateFullFilePath();

        internal ComponentDefinition ComponentDefinition
        {
            get
            {
                // The lookup runs only while the cache is empty. If it yields null, for example
                // because Envoy is null, it is tried again on the next read.
                if (_componentDefinition == null)
                {
                    _componentDefinition = Envoy?.GetSelfOrOwningComponentDefinition();
                }

                return _componentDefinition;
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<ProjectItemViewModel> AllAssociatedItems => ProjectExplorerViewModel.FindProjectItemViewModels(Envoy);

        /// <inheritdoc />
        protected override IEnumerable<ProjectItemViewModel> AllOtherAssociatedItems => ProjectExplorerViewModel.FindProjectItemViewModels(Envoy, i => !i.Equals(this));

        /// <inheritdoc />
        protected override Envoy ParentEnvoyForChildItems()
        {
            return Envoy;
        }

        /// <inheritdoc/>
        protected override bool IsNameUniqueUnderParent(string fullPath)
        {
            // Name uniqueness follows the component item's rule for this folder rather than the
            // base folder's check.
            return ComponentProjectItemViewModel.IsNameUniqueUnderParent(this, fullPath);
        }

        /// <inheritdoc />
        public override void EditDocument(EditDocumentInfo info)
        {
            (this.GetParentProjectItemContainer() as ComponentProjectItemViewModel)?.EditDocument(info);
        }

        /// <inheritdoc />
        public override bool CanEdit()
        {
            // Only a folder under a component item can be edited, because EditDocument forwards
            // the request to that item.
            return this.GetParentProjectItemContainer() is ComponentProjectItemViewModel;
        }

        /// <inheritdoc />
        public override ProjectItemState Validate(IStorageManager storageManager, string fullPath)
        {
            // A folder with no envoy is marked Missing right away and the base validation is
            // skipped.
            if (Envoy == null)
            {
                State = ProjectItemState.Missing;
                return State;
            }

            return base.Validate(storageManager, fullPath);
        }

        /// <inheritdoc />
        protected override ProjectFolderItemViewModel CreateFolderUnderParent(string folderName, Boolean findUniqueFolderName, int insertionIndex, Boolean enlistUndoRedo)
        {
            Envoy newEnvoy = null;

            // The generic new-folder name is swapped for the default namespace name before the
            // uniqueness search. The generated name therefore starts from the namespace default.
            if (folderName == PlatformFramework.Resources.LocalizedStrings.ProjectManager_NewFolderName)
            {
                folderName = LocalizedStrings.ComponentDocument_DefaultNamespaceName;
            }

            if (findUniqueFolderName)
            {
                folderName = FindUniqueFolderName(folderName);
            }

            // Needs a component definition and the envoy. Without them, newEnvoy stays null and the
            // folder is created with no envoy.
            if (ComponentDefinition != null && Envoy != null)
            {
                // If a child namespace already has this last name, it is reused so that no second
                // namespace with the same name is added.
                var existingEnvoy = Envoy.Envoys.FirstOrDefault(ns => ns.Name.Last == folderName);
                if (existingEnvoy != null)
                {
                    newEnvoy = existingEnvoy;
                }
                else
                {
                    newEnvoy = ComponentDefinition.AddNewNamespace(folderName, Envoy);
                }
            }

            if (newEnvoy != null)
            {
                // The envoy's own last name becomes the folder name, so the folder and the
                // namespace show the same text.
                folderName = newEnvoy.Name.Last;
            }

            return CreateFolderUnderParentCore(folderName, false, insertionIndex, newEnvoy, false);
        }

        /// <inheritdoc />
        protected override ProjectFolderItemViewModel NewFolder(ProjectExplorerViewModel projectExplorer, string folderName, Envoy envoy)
        {
            // Child folders are given this folder's component definition so they do not have to
            // look it up again.
            return new NamespaceProjectFolderItemViewModel(projectExplorer, folderName, envoy, ComponentDefinition);
        }

        /// <inheritdoc />
        protected override void ChangeName(string newName)
        {
            if (Envoy != null)
            {
                // Without an envoy a rename changes nothing here.
                Envoy.Name = new QualifiedName(newName);
            }
        }

        /// <inheritdoc />
        protected override async Task DoDropAsync(List<ProjectItemViewModel> dropItems, bool copyItem, int insertionIndex)
        {
            // Dropped items without an envoy are skipped. If none of them has an envoy, the drop
            // does nothing.
            var envoys = dropItems.Where(item => item.Envoy != null).Select(item => item.Envoy).ToList();
            if(envoys.Any())
            {
                await ComponentViewModel.HandleDropAsync(ComponentDefinition, envoys, Envoy, ProjectExplorerViewModel.EditSite);
            }
        }

        /// <inheritdoc />
        public override bool CanDrag() { return false; }

        /// <inheritdoc />
        public override bool CanAddChildren => ComponentDefinition != null && !ComponentDefinition.IsDocumentLocked() && base.CanAddChildren;

        /// <inheritdoc />
        public override bool CanCut()
        {
            // A locked component document blocks cut, delete, removal from project and rename; a
            // missing definition blocks cut and delete.
            if (ComponentDefinition == null || ComponentDefinition.IsDocumentLocked())
            {
                return false;
            }

            return base.CanCut();
        }

        /// <inheritdoc />
        public override bool CanCopy()
        {
            // A namespace tied to a by-reference root cannot be copied.
            if (Envoy.IsAssociatedWithByReferenceRoot())
            {
                return false;
            }

            return base.CanCopy();
        }

        /// <inheritdoc />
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

        /// <inheritdoc />
        public override bool CanRemoveFromProject
        {
            get
            {
                // Removal from the project is blocked while the component document is locked.
                if (ComponentDefinition.IsDocumentLocked())
                {
                    return false;
                }

                return base.CanRemoveFromProject;
            }
        }

        /// <inheritdoc />
        public override bool CanDrop(IDataObject dropItemData)
        {
            ComponentProjectItemViewModel component = this.GetParentProjectItemContainer() as ComponentProjectItemViewModel;
            // All four conditions must hold. The parent container may be null and is passed
            // unchanged to CanDropIntoComponent.
            return
                ComponentDefinition != null &&
                Envoy != null &&
                base.CanDrop(dropItemData) &&
                ComponentProjectItemViewModel.CanDropIntoComponent(component, Envoy, dropItemData);
        }

        /// <inheritdoc />
        protected override ProjectItemViewModel AddFile(FileStreamInfo file, ProjectItemViewModel incompleteProjectItemViewModel, bool editDocument, Action<Envoy, Exception> addComplete)
        {
            ProjectItemViewModel result = base.AddFile(file, incompleteProjectItemViewModel, editDocument, addComplete);

            // By default, for components we want to set this on all exported files to "Export".
            if (result?.Envoy != null && result.Envoy.IsExternalFile())
            {
                // The definition marks the file only when the base add returned an item whose
                // envoy is an external file.
                ComponentDefinition.SetOwnedSourceFilesAsExportedAndOwnedSupportFilesAsAlwaysIncludeOnAllConfigurations(result.Envoy);
            }

            return result;
        }

        /// <inheritdoc />
        protected override CanAddItemReturnValues CanAddFileToParent(string fileName, string fullFilePath, bool isFolder, bool checkDiskForFile)
        {
            var returnValues = base.CanAddFileToParent(fileName, fullFilePath, isFolder, checkDiskForFile);
            // The base result is then refined by the component's rules, using the file name and
            // whether the item is a folder.
            returnValues = ComponentProjectItemViewModel.CanAddItemToComponent(fileName, isFolder, ComponentDefinition, returnValues);
            return returnValues;
        }

        /// <inheritdoc />
        public override PlatformImage Icon
        {
            get
            {
                // The icon follows the expand state: the open namespace image when expanded and
                // the closed image otherwise.
                if (IsExpanded)
                {
                    return ResourceHelpers.LoadBitmapImage(this, "Resources\\NamespaceOpen_16x16.png");
                }

                return ResourceHelpers.LoadBitmapImage(this, "Resources\\NamespaceClosed_16x16.png");
            }
        }

        /// <inheritdoc />
        public override void OnRename(string name, Action renameComplete)
        {
            ComponentItemRowContent.GetDisplayNameForEnvoy(Envoy, false);

            // If dependencies are locked, the rename stops here but the completion callback is
            // still invoked.
            if (ComponentViewModelHelpers.CheckForLockedDependenciesForRename(new[] { Envoy }))
            {
                renameComplete?.Invoke();
                return;
            }
            base.OnRename(name, renameComplete);
        }

        /// <inheritdoc />
        public override bool CanRename
        {
            get
            {
                // Renaming requires the item to be deletable, to have an envoy and to belong to an
                // unlocked component document.
                return IsDeletable && Envoy != null && !ComponentDefinition.IsDocumentLocked();
            }
        }
    }
}
