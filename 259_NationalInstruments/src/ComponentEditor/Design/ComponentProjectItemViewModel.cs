using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// View model for Component item in Project Explorer.
    /// </summary>
    public class ComponentProjectItemViewModel : ProjectItemContainerViewModel
    {
        /// <summary>
        /// Implements ImportFile Command.
        /// </summary>
        internal static readonly ShellRelayCommand ImportFileCommand = new ShellRelayCommand(HandleImportFile, CanImportFiles) { UniqueId = "NI.ComponentEditor.FilesPane:ImportFile", LabelTitle = LocalizedStrings.Commands_ImportFile, Weight = ProjectExplorerCommands.AddFileWeight };

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentProjectItemViewModel"/> class.
        /// </summary>
        public ComponentProjectItemViewModel(Envoy envoy, ProjectExplorerViewModel projectExplorerViewModel)
            : base(envoy, projectExplorerViewModel)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentProjectItemViewModel"/> class.
        /// </summary>
        /// <remarks>Development time only.</remarks>
        public ComponentProjectItemViewModel()
        {
        }

        /// <summary>
        /// Factory method to create a new command instance for adding files to this component.
        /// </summary>
        /// <param name="selectedItemViewModel">The project item to which to add files. May be null.</param>
        /// <returns>A new command instance, or null if creating a command is not valid.</returns>
        protected override ShellCommandInstance CreateAddFileCommand(ProjectItemViewModel selectedItemViewModel)
        {
            // No import command is offered for a missing selection or for an item that cannot take
            // children.
            return selectedItemViewModel != null && selectedItemViewModel.CanAddChildren
                ? ImportFileCommand.SetParameter(selectedItemViewModel)
                : null;
        }

        #region ImportFileCommand

        /// <summary>
        /// Call back to determine if the import file command can be executed.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="site">Site passed in by CommandService. No default edit site on ProjectExplorer so this will be null.</param>
        /// <param name="host">Composition host service provider.</param>
        /// <returns>True if the command can be executed.</returns>
        private static bool CanImportFiles(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Throws InvalidCastException when the outer parameter is not a BaseCommandParameter.
            // An inner value that is not a ProjectItemViewModel only yields null and false.
            var param = ((BaseCommandParameter)parameter.Parameter).Parameter as ProjectItemViewModel;
            return param != null && ComponentCommandUtilities.CanImportFiles(param.Envoy.GetSelfOrOwningComponentDefinition());
        }

        /// <summary>
        /// Import selected item as a component member.
        /// </summary>
        /// <param name="parameter">command parameter</param>
        /// <param name="host">the composition host</param>
        /// <param name="site">edit site</param>
        private static void HandleImportFile(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var param = ((BaseCommandParameter)parameter.Parameter).Parameter as ProjectItemViewModel;
            if (param != null)
            {
                ComponentDefinition componentDefinition = param.Envoy.GetSelfOrOwningComponentDefinition();
                Envoy namespaceToAddTo = GetNamespaceToAddTo(componentDefinition, param.Envoy);
                // Not awaited: the command returns while the browse dialog and the add are still
                // pending, and their failures do not reach this handler.
                AsyncHelpers.IgnoreAwait(ComponentCommandUtilities.BrowseAndAddFileReferencesAsync(componentDefinition, namespaceToAddTo, site));
            }
        }

        /// <summary>
        /// Determines which namespace to make the target of the add member operation.
        /// </summary>
        /// <param name="componentDefinition">The component definition.</param>
        /// <param name="envoy">Currently targeted envoy.</param>
        /// <returns>The best namespace to target.</returns>
        private static Envoy GetNamespaceToAddTo(ComponentDefinition componentDefinition, Envoy envoy)
        {
            // A namespace, or other scoping envoy, is itself the target. Selecting the component
            // maps to its root namespace, and any other item maps to the scope that owns it.
            if (envoy != null && envoy.IsScopingEnvoy())
            {
                return envoy;
            }
            else if (envoy == componentDefinition.ReferencingEnvoy)
            {
                return componentDefinition.RootNamespace;
            }
            else if (envoy == null)
            {
                return null;
            }
            else
            {
                // This places a new file beside the selected item rather than inside it.
                return envoy.GetOwningScope().Envoy;
            }
        }

        #endregion

        #region AddFolder

        /// <summary>
        /// Factory method to create a new command instance for creating folders under this item.
        /// </summary>
        /// <param name="selectedItemViewModel">The project item under which to add the folder. May be null.</param>
        /// <returns>Return the new folder command instance.</returns>
        protected override ShellCommandInstance CreateFolderCommand(ProjectItemViewModel selectedItemViewModel)
        {
            var newCommand = new BaseCommandParameter(ProjectExplorerCommands.NewFolderCommand) { Parameter = selectedItemViewModel };

            var window = (selectedItemViewModel ?? this).ProjectExplorerViewModel.ToolWindow;
            if (window != PlatformVisual.NullVisual)
            {
                newCommand.AttachService(window.Visual);
            }

            return new ShellCommandInstance(ProjectExplorerCommands.NewFolderCommand, newCommand)
                {
                    Weight = ProjectExplorerCommands.AddFolderWeight,
                    LabelTitle = LocalizedStrings.Commands_AddNewNamespace,
                    LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(NamespaceProjectFolderItemViewModel), "Resources\\NamespaceClosed_40x40.png"),
                    SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(NamespaceProjectFolderItemViewModel), "Resources\\NamespaceClosed_16x16.png"),
                };
        }

        /// <summary>
        /// Gets the <see cref="ComponentDefinition"/> contained in this view model.
        /// </summary>
        internal ComponentDefinition ComponentDefinition
        {
            get
            {
                Envoy envoy = Envoy;
                // Null when no envoy is attached, as with the development-time constructor.
                if (envoy == null)
                {
                    return null;
                }

                return envoy.GetSelfOrOwningComponentDefinition();
            }
        }

        /// <summary>
        /// Determines whether the specified folder path is unique under this view model's path.
        /// </summary>
        /// <param name="fullPath">FolderPath to check for uniqueness.</param>
        /// <returns>True if unique, otherwise false.</returns>
        protected override bool IsNameUniqueUnderParent(string fullPath)
        {
            return IsNameUniqueUnderParent(this, fullPath);
        }

        /// <summary>
        /// Determines whether the specified folder path is unique under this view model's path.
        /// </summary>
        /// <param name="parent">The project item for which this verification is supposed to be performed.</param>
        /// <param name="fullPath">FolderPath to check for uniqueness.</param>
        /// <returns>True if unique, otherwise false.</returns>
        protected internal static bool IsNameUniqueUnderParent(ProjectItemViewModel parent, string fullPath)
        {
            // Throws ArgumentException for any parent that is neither a component nor a namespace
            // item.
            if (!(parent is ComponentProjectItemViewModel) && !(parent is NamespaceProjectFolderItemViewModel))
            {
                throw new ArgumentException("Parent should be a component or namespace project item.");
            }

            //If parent item is disconnected, validation should relay on Namespace/FileName, since FullPath property will return only FileName.
            if (!parent.Envoy.IsNewAndUnsaved)
            {
                // Excluded items never cause a clash, and the comparison ignores case, so "Shapes"
                // and "shapes" collide.
                return parent.ProjectItemChildren.All(item => item.IsExcludedItem || string.Compare(item.FullPath, fullPath, StringComparison.OrdinalIgnoreCase) != 0);
            }
            else
            {
                // Only the file-name part of fullPath is compared, matching what unsaved children
                // report.
                var fileName = parent.StorageManager.GetFileName(fullPath);
                return parent.ProjectItemChildren.All(item => item.IsExcludedItem || string.Compare(item.FileName, fileName, StringComparison.OrdinalIgnoreCase) != 0);
            }
        }

        /// <summary>
        /// Creates a new folder under this item.
        /// </summary>
        /// <param name="folderName">Name of folder to create.</param>
        /// <param name="findUniqueFolderName">Indicates whether a new folder should scan the existing folders and generate a unique folder name.</param>
        /// <param name="insertionIndex">Index at which to insert child item. If -1, insert new item at the end of the list.</param>
        /// <param name="enlistUndoRedo">If True, undo redo command will be enlisted.</param>
        /// <returns>CommandResult of the creation.</returns>
        protected override ProjectFolderItemViewModel CreateFolderUnderParent(string folderName, bool findUniqueFolderName, int insertionIndex, bool enlistUndoRedo)
        {
            Envoy namespaceForView = null;
            // The platform's generic new-folder name is swapped for the component's default
            // namespace name. This happens before the uniqueness search, so generated names derive
            // from the namespace default.
            if (folderName == NationalInstruments.PlatformFramework.Resources.LocalizedStrings.ProjectManager_NewFolderName)
            {
                folderName = LocalizedStrings.ComponentDocument_DefaultNamespaceName;
            }

            if (findUniqueFolderName)
            {
                folderName = FindUniqueFolderName(folderName);
            }

            if (ComponentDefinition != null)
            {
                // An existing namespace whose last name segment matches is reused instead of
                // adding a second one with the same name.
                var namespaceEnvoy = ComponentDefinition.RootNamespace.Envoys.FirstOrDefault(ns => ns.Name.Last == folderName);
                if (namespaceEnvoy != null)
                {
                    namespaceForView = namespaceEnvoy;
                }
                else
                {
                    namespaceForView = ComponentDefinition.AddNewNamespaceUnderRootNamespace(folderName);
                }
            }

            if (namespaceForView != null)
            {
                // The namespace may carry a different name from the one requested, and the folder
                // view must match it for the lookup below.
                folderName = namespaceForView.Name.Last;   // Retrieve name of the Scoping element that was added by the namespaceEnvoy.
            }

            var pivm = ProjectItemChildren.OfType<ProjectFolderItemViewModel>().FirstOrDefault(x => x.FileName == folderName);
            // An existing folder view with that name is returned as is. The uniqueness search is
            // off in the core call because the name was settled above.
            return pivm ?? CreateFolderUnderParentCore(folderName, false, insertionIndex, namespaceForView, false);
        }

        /// <summary>
        /// Makes a new folder.
        /// </summary>
        /// <param name="projectExplorer">ArchiveProjectExplorerViewModel for the folder.</param>
        /// <param name="folderName">Name of folder to create.</param>
        /// <param name="envoy">The envoy of the folder, this should be <paramref name="folderName"/> for physical folders and Namespace for logical/virtual folders.</param>
        /// <returns>The new folder.</returns>
        protected override ProjectFolderItemViewModel NewFolder(ProjectExplorerViewModel projectExplorer, string folderName, Envoy envoy)
        {
            return new NamespaceProjectFolderItemViewModel(projectExplorer, folderName, envoy, ComponentDefinition);
        }

        #endregion

        #region Attach and Detach

        /// <summary>
        /// Attach to the specified envoy.
        /// </summary>
        /// <param name="envoy">Envoy to attach.</param>
        protected override void AttachToEnvoy(Envoy envoy)
        {
            base.AttachToEnvoy(envoy);
            // Registration runs after the base attach, so the envoy is already attached when its
            // services and linked envoys are queried.
            RegisterComponentEditNotificationServices(envoy);
        }

        /// <summary>
        /// Detach from the envoy.
        /// </summary>
        protected override void DetachFromEnvoy()
        {
            // This is the reverse of AttachToEnvoy: handlers come off before the base detach runs.
            UnregisterComponentEditNotificationServices();
            base.DetachFromEnvoy();
        }

        /// <summary>
        /// Handler for LinkedEnvoysChanged event on this item's <see cref=" ProjectItemViewModel.Envoy"/>.
        /// </summary>
        /// <param name="sender">Originator of the event.</param>
        /// <param name="args">Event arguments.</param>
        protected override void HandleLinkedEnvoyChanged(object sender, LinkedEnvoysChangedEventArgs args)
        {
            base.HandleLinkedEnvoyChanged(sender, args);

            // Only newly linked envoys need rename handlers here; other reasons are left to the
            // base handler.
            if (args.Reason != LinkedEnvoysChangedReason.EnvoysAdded)
            {
                return;
            }

            foreach (var linkedEnvoy in args.LinkedEnvoys)
            {
                // Linked envoys are refcounted; it is possible for a linked envoy to exist more than once in the list.
                // We want to ignore partially detached (includes teardown) envoys.
                // Register for rename events on envoys that are not being detached and unregister for rename events on envoys being detached
                // before registering to guard against multiple registrations of envoys that are not torn down and are in the list more than once.
                if (linkedEnvoy.IsDetachedOrDetaching())
                {
                    continue;
                }

                // Removing a handler that was never added is a no-op for a C# event, so this is
                // harmless on first sight of an envoy. A duplicate in the list still ends with
                // exactly one subscription.
                UnregisterComponentRenameStarted(linkedEnvoy);
                RegisterComponentRenameStarted(linkedEnvoy);
            }
        }

        /// <summary>
        /// Registers for events from component services. Registers for this component's envoy and all linked envoys.
        /// </summary>
        /// <param name="envoy">Envoy for which to register services.</param>
        private void RegisterComponentEditNotificationServices(Envoy envoy)
        {
            if (envoy == null)
            {
                return;
            }

            RegisterComponentRenameStarted(envoy);

            foreach (var linkedEnvoy in envoy.Project.GetLinkedEnvoys(envoy, true))
            {
                if (linkedEnvoy.IsDetachedOrDetaching())
                {
                    continue;
                }

                RegisterComponentRenameStarted(linkedEnvoy);
            }
        }

        /// <summary>
        /// Registers for events from component edit notification service <see cref="ComponentEditNotificationService"/>.
        /// </summary>
        /// <param name="envoy">Envoy to register with edit notification service.</param>
        private void RegisterComponentRenameStarted(Envoy envoy)
        {
            // An envoy without this service, or a null envoy, is skipped silently, so registration
            // never throws for those.
            var notificationSvc = envoy?.QueryService<ComponentEditNotificationService>().FirstOrDefault();
            if (notificationSvc == null)
            {
                return;
            }

            notificationSvc.ComponentRenameStarted += HandleComponentRenameStarted;
        }

        /// <summary>
        /// Unregisters for events from component services.
        /// </summary>
        private void UnregisterComponentEditNotificationServices()
        {
            UnregisterComponentRenameStarted(OriginalEnvoy);

            foreach (var linkedEnvoy in OriginalEnvoy.Project.GetLinkedEnvoys(OriginalEnvoy, true))
            {
                if (linkedEnvoy.IsDetachedOrDetaching())
                {
                    continue;
                }

                UnregisterComponentRenameStarted(linkedEnvoy);
            }
        }

        /// <summary>
        /// Unregisters for events from component edit notification service <see cref="ComponentEditNotificationService"/>.
        /// </summary>
        /// <param name="envoy">Envoy to unregister with edit notification service.</param>
        private void UnregisterComponentRenameStarted(Envoy envoy)
        {
            var notificationSvc = envoy?.QueryService<ComponentEditNotificationService>().FirstOrDefault();
            if (notificationSvc == null)
            {
                return;
            }

            notificationSvc.ComponentRenameStarted -= HandleComponentRenameStarted;
        }

        /// <summary>
        /// Event handler for rename start event.
        /// </summary>
        /// <param name="sender">Notification service.</param>
        /// <param name="eventArgs">Event Args.</param>
        private void HandleComponentRenameStarted(object sender, EventArgs eventArgs)
        {
            var notificationSvc = (ComponentEditNotificationService)sender;
            // _busyCount and _busyDisposable are not synchronized, so both handlers rely on
            // running on the UI thread.
            Log.Assert(1593369963u, notificationSvc.Host.CheckAccess(), "Must run on UI thread");
            // The busy indicator is reference counted across every notification service this item
            // listens to. Only the first rename start turns it on, and only the last matching
            // finish turns it off. For example, two overlapping renames raise the count to 2; the
            // first finish drops it to 1 and the view stays busy, and the second finish drops it
            // to 0 and disposes the indicator.
            if (_busyCount == 0)
            {
                // When no edit site is found, nothing is shown, but the count still rises so the
                // later finishes stay balanced.
                var editSite = ToolWindowEditSite.GetEditSite(ProjectExplorerViewModel.ToolWindow);
                _busyDisposable = editSite?.SetBusy();
            }

            _busyCount++;
            // Each start adds one Finished handler on the service that raised it, and each finish
            // removes one. This keeps starts and finishes paired per service, so the count cannot
            // drift even when one service reports several renames.
            notificationSvc.ComponentRenameFinished += HandleComponentRenameFinished;
        }

        /// <summary>
        /// Event handler kicked off by Rename completion.
        /// </summary>
        /// <param name="sender">Notification service.</param>
        /// <param name="eventArgs">Event Args.</param>
        private void HandleComponentRenameFinished(object sender, EventArgs eventArgs)
        {
            var notificationSvc = (ComponentEditNotificationService)sender;
            Log.Assert(2432889321u, notificationSvc.Host.CheckAccess(), "Must run on UI thread");

            // This must balance exactly one earlier increment from HandleComponentRenameStarted. A
            // finish without a start would take the count below zero and the indicator would never
            // be released again.
            _busyCount--;
            if (_busyCount == 0)
            {
                _busyDisposable?.Dispose();
            }

            notificationSvc.ComponentRenameFinished -= HandleComponentRenameFinished;
        }

        /// <summary>
        /// Number of renames that have started but not finished, summed over this envoy and all its
        /// linked envoys.
        /// </summary>
        private int _busyCount;
        /// <summary>
        /// Handle returned by SetBusy on the first start; disposing it ends the busy state.
        /// </summary>
        private IDisposable _busyDisposable;

        #endregion

        #region Drag and Drop

        /// <summary>
        /// Performs the drop operation. Does nothing if item is not allowed to be added to this folder.
        /// </summary>
        /// <param name="dropItems">Items that are being dragged.</param>
        /// <param name="copyItem">If true , item is being dragged while ctrl key is pressed.</param>
        /// <param name="insertionIndex">Index of the item.</param>
        protected override async Task DoDropAsync(List<ProjectItemViewModel> dropItems, bool copyItem, int insertionIndex)
        {
            // Items without an envoy are skipped. Every drop goes to the root namespace; copyItem
            // and insertionIndex do not change the target.
            var filesToAdd = dropItems.Where(item => item.Envoy != null).Select(item => item.Envoy).ToList();

            if (filesToAdd.Any())
            {
                // Resumes on the captured context so the follow-up work stays on the UI thread.
                await ComponentViewModel.HandleDropAsync(ComponentDefinition, filesToAdd, ComponentDefinition.RootNamespace, ProjectExplorerViewModel.EditSite).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Determines whether the data object can be dropped on this folder.
        /// </summary>
        /// <param name="dropItemData">Data to be dropped.</param>
        /// <returns>True if data can be dropped on this folder, otherwise false.</returns>
        public override bool CanDrop(IDataObject dropItemData)
        {
            // The null check comes first, so a missing definition short-circuits before the base
            // and component checks run.
            return ComponentDefinition != null
                   && base.CanDrop(dropItemData)
                   && CanDropIntoComponent(
                        this,
                        ComponentDefinition?.RootNamespace,
                        dropItemData);
        }

        /// <summary>
        /// Returns true if the type information is allowed on the component.
        /// </summary>
        /// <param name="documentTypeInfo">Document type information to test.</param>
        /// <returns>True if document type information is allowed on the component.</returns>
        public override bool AllowDocumentTypeInfo(IDocumentTypeInfo documentTypeInfo)
        {
            return ComponentMemberFileTypeSupport.IsDocumentTypeAllowedOnComponent(documentTypeInfo, Envoy.Host);
        }

        /// <summary>
        /// Determines if <paramref name="dropItemData"/> can be dropped into <paramref name="componentItemViewModel"/>
        /// </summary>
        /// <param name="componentItemViewModel">ComponentProjectItemViewModel.</param>
        /// <param name="parentNamespace">Parent Namespace where items are to be dropped.</param>
        /// <param name="dropItemData">Data to be dropped.</param>
        /// <returns>True if data can be dropped into the given component, false otherwise.</returns>
        internal static bool CanDropIntoComponent(ComponentProjectItemViewModel componentItemViewModel, Envoy parentNamespace, IDataObject dropItemData)
        {
            // Starts true, so empty drag data or a null component view model allows the drop.
            var canDrop = true;

            try
            {
                if (componentItemViewModel != null)
                {
                    // Check if the item is being dragged from another project.
                    var dragDropData = GetDragDropData(dropItemData);
                    // One item from a different project rejects the whole drop, even if the other
                    // items would be fine.
                    if (dragDropData.Any(item => item.Envoy != null && !ReferenceEquals(item.Envoy.Project, componentItemViewModel.Envoy.Project)))
                    {
                        return false;
                    }

                    foreach (var viewModel in dragDropData)
                    {
                        // Don't allow adding a folder because we won't know what envoy was selected to add it too.
                        if (viewModel is ProjectFolderItemViewModel)
                        {
                            canDrop = false;
                            break;
                        }

                        if (viewModel.Envoy != null)
                        {
                            // Items already inside this component are checked for self or ancestor
                            // drops. Items from outside are checked for name collisions instead.
                            if (viewModel.IsDescendantOf(componentItemViewModel))
                            {
                                // Don't allow dragging and dropping in the same place.
                                // Don't allow dragging and dropping descendants into ancestors.
                                using (viewModel.Envoy.AcquireModelReadLock())
                                {
                                    // Three cases are rejected: dropping onto itself, dropping
                                    // into one of its own descendants, and dropping where it
                                    // already sits. The read lock is held while ownership and
                                    // ancestry are walked.
                                    if (ReferenceEquals(viewModel.Envoy, parentNamespace) ||
                                        viewModel.Envoy.IsAncestorOf(parentNamespace) ||
                                        ReferenceEquals(viewModel.Envoy.Owner, parentNamespace))
                                    {
                                        canDrop = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Don't allow items with the same name in the same component.
                                componentItemViewModel.ComponentDefinition.VerifyMergeIsAllowed(viewModel.Envoy, viewModel.FullPath, !viewModel.IsDirty);
                            }
                        }
                    }
                }
            }
            catch (UserVisibleException)
            {
                canDrop = false;
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                canDrop = false;
            }

            return canDrop;
        }

        /// <summary>
        /// Determines if the given file is allowed to be added to the component definition.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="isFolder">If True <paramref name="fileName"/> is the folder's name.</param>
        /// <param name="componentDefinition">Component definition.</param>
        /// <param name="canAdd">Enum specifying whether it's allowed to be added.</param>
        /// <returns>Returns enum specifying whether this item can be added.</returns>
        internal static CanAddItemReturnValues CanAddItemToComponent(string fileName, bool isFolder, ComponentDefinition componentDefinition, CanAddItemReturnValues canAdd)
        {
            // Only a CanAdd result is refined; any rejection from the base is returned unchanged.
            if (canAdd == CanAddItemReturnValues.CanAdd)
            {
                // Folders become namespaces, so their names must pass namespace character rules.
                if (isFolder && NationalInstruments.ComponentEditor.SourceModel.NamespaceValidation.ContainsIllegalCharacters(fileName))
                {
                    return CanAddItemReturnValues.IllegalCharacters;
                }
                else if (!componentDefinition.CanAddAsExistingFile(LongPath.GetExtension(fileName)))
                {
                    return CanAddItemReturnValues.IllegalFileType;
                }
            }

            return canAdd;
        }

        /// <summary>
        /// Adds the file and then adds the dependencies on the file (ie callees, source files, etc if it is a VI)
        /// </summary>
        /// <param name="file">File to add.</param>
        /// <param name="incompleteProjectItemViewModel">View model for an incompletely added item in edit in name mode.</param>
        /// <param name="editDocument">If true , the document is opened for editing.</param>
        /// <param name="addComplete">Action done when add is complete.</param>
        /// <returns>Project item for the added item.</returns>
        protected override ProjectItemViewModel AddFile(FileStreamInfo file, ProjectItemViewModel incompleteProjectItemViewModel, bool editDocument, Action<Envoy, Exception> addComplete)
        {
            var pivm = base.AddFile(file, incompleteProjectItemViewModel, editDocument, addComplete);

            if (pivm != null && pivm.Envoy != null && pivm.Envoy.IsExternalFile())
            {
                // External files should be always include on all configurations as exported file by default
                // This is required for such files to be considered while creation of a component
                ComponentDefinition.SetOwnedSourceFilesAsExportedAndOwnedSupportFilesAsAlwaysIncludeOnAllConfigurations(pivm.Envoy);
            }

            return pivm;
        }

        /// <summary>
        /// Determines if the given file can be added along with the described requirements.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="fullFilePath">Path to the given file.</param>
        /// <param name="isFolder">If True <paramref name="fileName"/> is the folder's name.</param>
        /// <param name="checkDiskForFile">If True check if the file exists.</param>
        /// <returns>Returns enum specifying whether this item can be added.</returns>
        protected override CanAddItemReturnValues CanAddFileToParent(string fileName, string fullFilePath, bool isFolder, bool checkDiskForFile)
        {
            // Base class first check ensure file doesn't exist and return a change workspace message
            var canAdd = base.CanAddFileToParent(fileName, fullFilePath, isFolder, checkDiskForFile);

            // Component rules apply on top of the base result and can only narrow a CanAdd.
            canAdd = CanAddItemToComponent(fileName, isFolder, ComponentDefinition, canAdd);

            return canAdd;
        }
        #endregion
    }
}
