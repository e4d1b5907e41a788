using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer
{
    // Written new (declared in no part of this generation): the default project item services that the item services of
    // this assembly and of the later parts derive from. 206's cache exports the default one's factory for envoys with
    // the ProjectItemInfoDefaultService keyword.

    /// <summary>
    /// Creates the <see cref="ProjectItemInfoDefaultService"/> of the envoys whose definitions ask for it.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportProjectServiceFactory(typeof(IProjectItemInfo))]
    [ProvidedInterface(typeof(IProjectItemProvideContextMenuItems))]
    [BindsToKeyword("ProjectItemInfoDefaultService")]
    public class ProjectItemInfoDefaultServiceFactory : ProjectServiceFactory
    {
        /// <inheritdoc />
        protected override IProjectService CreateService()
        {
            return new ProjectItemInfoDefaultService();
        }
    }

    /// <summary>
    /// The project item service of an envoy: its name, no icon, renaming through the envoy's name, editing through the
    /// shell's documents.
    /// </summary>
    public class ProjectItemInfoDefaultService : ProjectItemProjectService, IProjectItemInfo, IProjectItemProvideContextMenuItems
    {
        /// <inheritdoc />
        public virtual PlatformImage Icon => PlatformImage.NullImage;

        /// <inheritdoc />
        public virtual string DisplayName => AssociatedEnvoy?.Name.Last ?? string.Empty;

        /// <inheritdoc />
        public virtual bool Hidden => false;

        /// <inheritdoc />
        public virtual bool CanRename => true;

        /// <summary>Gets whether a rename of the item refactors the items that refer to it (those under it that are files
        /// of their own); a plain item's rename changes only its name.</summary>
        public virtual bool SupportsRenameRefactoring => false;

        /// <inheritdoc />
        public virtual bool CanDelete => true;

        /// <inheritdoc />
        public virtual bool CanRemoveFromProject => true;

        /// <summary>Removes the item's envoy from the project (the explorer's Remove from Project; 133's conversion report
        /// closes its window first).</summary>
        public virtual void OnRemoveFromProject() => AssociatedEnvoy?.RemoveFromProject();

        /// <inheritdoc />
        public virtual bool CanMarkFavorite => true;

        /// <inheritdoc />
        public virtual bool CanDuplicate => true;

        /// <inheritdoc />
        public virtual bool CanHaveChildren => false;

        /// <inheritdoc />
        public virtual bool CanAddChildren => false;

        /// <inheritdoc />
        public virtual IEnumerable<ShellCommandInstance> ContextMenuItems => null;

        /// <inheritdoc />
        public virtual void EditDocument(EditInfo info)
        {
            // The shell's edit info carries how to activate the editor; a bare reason gets the defaults.
            EditDocument(info as EditDocumentInfo ?? new EditDocumentInfo(info?.Reason ?? EditReason.UserRequested));
        }

        /// <summary>
        /// Opens the item's envoy in the shell's document manager.
        /// </summary>
        /// <param name="info">How.</param>
        public virtual void EditDocument(EditDocumentInfo info)
        {
            AssociatedEnvoy?.Edit(info);
        }

        /// <summary>
        /// Opens the item a project item view model shows for editing: by default as <see cref="EditDocument(EditDocumentInfo)"/>.
        /// </summary>
        /// <param name="projectItemViewModel">The project item view model the user opened.</param>
        /// <param name="info">How.</param>
        public virtual void EditDocument(Design.ProjectItemViewModel projectItemViewModel, EditDocumentInfo info)
        {
            EditDocument(info);
        }

        /// <summary>
        /// Gets whether a project item view model of the item is marked as unsaved: by default while its project was never
        /// saved (see <see cref="Design.ProjectItemViewModel.IsMarkedAsUnsaved"/>).
        /// </summary>
        /// <param name="projectItemViewModel">The project item view model.</param>
        /// <returns>True when it is marked as unsaved.</returns>
        public virtual bool IsMarkedAsUnsaved(Design.ProjectItemViewModel projectItemViewModel)
        {
            return projectItemViewModel.IsMarkedAsUnsavedWhileProjectIsUnsaved;
        }

        /// <summary>
        /// Gets the weight of the item among its siblings of the same kind: lighter items are shown first, items of one
        /// weight by name (see <see cref="Design.ProjectItemViewModel.CompareForDisplay"/>).
        /// </summary>
        public virtual double Weight => 0;

        /// <summary>
        /// Gets whether the item has changes not saved yet: by default while its envoy is new and unsaved or one of its
        /// dirty state services tells so (see <see cref="Design.ProjectItemViewModel.IsDirty"/>).
        /// </summary>
        public virtual bool IsDirty => AssociatedItem != null
            && (AssociatedItem.IsNewAndUnsaved || AssociatedItem.QueryService<IDirtyStateNotificationService>().Any(service => service.IsDirty));

        /// <summary>
        /// Gets the tool tip of a project item view model of the item; by default it has none.
        /// </summary>
        /// <param name="projectItemViewModel">The project item view model.</param>
        /// <returns>The tool tip, or null.</returns>
        public virtual string GetToolTip(Design.ProjectItemViewModel projectItemViewModel)
        {
            return null;
        }

        /// <inheritdoc />
        public virtual void OnRename(string name, Action renameComplete)
        {
            var envoy = AssociatedItem;
            if (envoy == null || string.IsNullOrEmpty(name))
            {
                return;
            }
            var newName = new QualifiedName(name);
            if (newName != envoy.Name)
            {
                envoy.Project.TransactionManager.Transact("Rename " + envoy.Name.Last, TransactionPurpose.User, () => envoy.Name = newName);
            }
            renameComplete?.Invoke();
        }
    }

    /// <summary>
    /// The project item service of an envoy that stands for a file: its name is the file's, and renaming it renames
    /// the file too once the project was saved.
    /// </summary>
    public class ProjectItemInfoSourceFileReferenceDefaultService : ProjectItemInfoDefaultService
    {
        /// <inheritdoc />
        public override string DisplayName
        {
            get
            {
                var path = AssociatedEnvoy?.GetFilePath();
                return string.IsNullOrEmpty(path) ? base.DisplayName : Path.GetFileName(path);
            }
        }

        /// <inheritdoc />
        public override void OnRename(string name, Action renameComplete)
        {
            var envoy = AssociatedItem;
            var storageManager = envoy?.Project?.StorageManager;
            var path = envoy?.GetFilePath();
            if (storageManager == null || string.IsNullOrEmpty(path) || envoy.Project.IsNewAndUnsaved)
            {
                base.OnRename(name, renameComplete);
                return;
            }
            // The file keeps its extension when the new name gives none.
            if (string.IsNullOrEmpty(Path.GetExtension(name)))
            {
                name += Path.GetExtension(path);
            }
            var fullPath = System.IO.Path.IsPathRooted(path) ? storageManager.MakeFullStoragePath(path) : storageManager.MakeFullStoragePath(path, envoy.GetBaseDirectory());
            var newPath = storageManager.Combine(storageManager.GetDirectory(fullPath), name);
            if (string.Equals(fullPath, newPath, StringComparison.Ordinal))
            {
                renameComplete?.Invoke();
                return;
            }
            if (storageManager.FileExists(fullPath))
            {
                storageManager.Move(fullPath, newPath);
            }
            base.OnRename(name, () =>
            {
                var fileReference = envoy as SourceFileReference;
                if (fileReference != null)
                {
                    // The reference keeps its path's form: full, or relative to its base directory.
                    fileReference.StoragePath = System.IO.Path.IsPathRooted(path) ? newPath : storageManager.CreateRelativeStoragePath(newPath, envoy.GetBaseDirectory());
                }
                renameComplete?.Invoke();
            });
        }
    }
}
