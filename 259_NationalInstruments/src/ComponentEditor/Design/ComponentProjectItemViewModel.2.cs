/*
 * Acts as the project explorer view model for a component item. It supplies the add-file and
 * add-namespace commands, checks that child names are unique, creates namespace folders, decides
 * whether a drag-drop into the component may proceed and performs it, and shows a busy indicator
 * while component renames run. For add-file, CreateAddFileCommand hands out the static
 * ImportFileCommand bound to the selected item; the handler resolves the owning component
 * definition and a target namespace, then starts an asynchronous browse-and-add. AttachToEnvoy
 * subscribes to linked-envoy changes and to rename notifications on the envoy and its linked
 * envoys, and RemoveInternal removes those subscriptions before the base removal. The rename start
 * and finish handlers share a counter, so overlapping renames hold a single busy token.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.ComponentEditor.Design
{
    public class ComponentProjectItemViewModel : ProjectItemContainerViewModel
    {
        public ComponentProjectItemViewModel(Envoy envoy, ProjectExplorerViewModel projectExplorerViewModel)
            : base(envoy, projectExplorerViewModel)
        {
        }

        /// <summary>
        /// This constructor should only be used by importing.
        /// </summary>
        public ComponentProjectItemViewModel()
        {
        }

        /// <summary>
        /// Returns the shared import command bound to the selected item only when that item accepts
        /// children. Both a null selection and an item that cannot take children yield null, so no
        /// add-file command is offered for them.
        /// </summary>
        protected override NationalInstruments.Core.ShellCommandInstance CreateAddFileCommand(NationalInstruments.ProjectExplorer.Design.ProjectItemViewModel selectedItemViewModel)
        {
            if (selectedItemViewModel != null)
            {
                if (selectedItemViewModel.CanAddChildren)
                {
                    return ImportFileCommand.SetParameter(selectedItemViewModel);
                }
                else
                {
                    //We can't add any files as children of this type.
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A single static command serves every component item. Its parameter carries the selected
        /// item, and CanImportFiles decides whether it is enabled from that item's component
        /// definition.
        /// </summary>
        internal static readonly ShellRelayCommand ImportFileCommand = new ShellRelayCommand(HandleImportFile, CanImportFiles)
        {
            UniqueId = "NI.ComponentEditor.FilesPane:ImportFile",
            LabelTitle = Resources.LocalizedStrings.Commands_ImportFile,
            Weight = ProjectExplorerCommands.AddFileWeight
        };

        private static bool CanImportFiles(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            // The outer parameter must be a BaseCommandParameter, or the cast throws. If its inner
            // Parameter is not a ProjectItemViewModel, the `as` cast gives null and the command
            // reports itself disabled.
            var selectedItemViewModel = ((BaseCommandParameter)parameter.Parameter).Parameter as ProjectItemViewModel;
            return selectedItemViewModel != null && ComponentCommandUtilities.CanImportFiles(selectedItemViewModel.Envoy.GetSelfOrOwningComponentDefinition());
        }

        private static void HandleImportFile(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            var selectedItemViewModel = ((BaseCommandParameter)parameter.Parameter).Parameter as ProjectItemViewModel;
            if (selectedItemViewModel != null)
            {
                var componentDefinition = selectedItemViewModel.Envoy.GetSelfOrOwningComponentDefinition();
                Envoy namespaceToAddTo = GetNamespaceToAddTo(componentDefinition, selectedItemViewModel.Envoy);
                // The browse dialog and the addition of file references run as a task that is
                // passed to IgnoreAwait instead of being awaited, so the handler returns at once.
                AsyncHelpers.IgnoreAwait(ComponentCommandUtilities.BrowseAndAddFileReferencesAsync(
                    componentDefinition, namespaceToAddTo, site));
            }
        }

        /// <summary>
        /// Picks the namespace that imported files go into. A scoping envoy is used as is; the
        /// component's own referencing envoy maps to its root namespace; any other item maps to its
        /// owning scope. For example, a file selected inside namespace N yields N's envoy. A null
        /// envoy reaches the ReferencingEnvoy comparison before the null test, so it yields
        /// RootNamespace if ReferencingEnvoy is also null, and null otherwise.
        /// </summary>
        private static Envoy GetNamespaceToAddTo(ComponentDefinition componentDefinition, Envoy envoy)
        {
            if (envoy != null && QualifiedScopeServiceHelpers.IsScopingEnvoy(envoy))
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
                return QualifiedScopeServiceHelpers.GetOwningScope(envoy).Envoy;
            }
        }

        protected override ShellCommandInstance CreateFolderCommand(ProjectItemViewModel selectedItemViewModel)
        {
            // The selected item is packed into the parameter in the same way the import command
            // expects it.
            var commandParameter = new BaseCommandParameter(ProjectExplorerCommands.NewFolderCommand)
            {
                Parameter = selectedItemViewModel,
            };

            var toolWindow = selectedItemViewModel.ProjectExplorerViewModel.ToolWindow;
            // NullVisual marks an explorer that has no real tool window; the visual service is
            // attached only when a real one exists.
            if (toolWindow != PlatformVisual.NullVisual)
            {
                commandParameter.AttachService(toolWindow.Visual);
            }

            // Reuses the standard new-folder command but relabels it and gives it namespace icons,
            // because folders created under a component become namespaces.
            return new ShellCommandInstance(ProjectExplorerCommands.NewFolderCommand, commandParameter)
            {
                Weight = ProjectExplorerCommands.AddFolderWeight,
                LabelTitle = Resources.LocalizedStrings.Commands_AddNewNamespace,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(NamespaceProjectFolderItemViewModel),
                        "Resources\\NamespaceClosed_40x40.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(NamespaceProjectFolderItemViewModel),
                        "Resources\\NamespaceClosed_16x16.png")
            };
        }

        /// <summary>
        /// Resolved again from the current Envoy on every access, and null when no envoy is
        /// attached.
        /// </summary>
        internal ComponentDefinition ComponentDefinition
        {
            get { return Envoy?.GetSelfOrOwningComponentDefinition(); }
        }

        protected override bool IsNameUniqueUnderParent(string fullPath)
        {
            return IsNameUniqueUnderParent(this, fullPath);
        }

        /// <summary>
        /// Children marked as excluded are skipped, and names are compared case-insensitively. For
        /// a saved parent, a new path "C:\a\Foo.gvi" against an existing child "c:\A\foo.GVI"
        /// compares equal, so the method returns false.
        /// </summary>
        protected internal static bool IsNameUniqueUnderParent(ProjectItemViewModel parent, string fullPath)
        {
            // The static form is also called with namespace folder items, so it accepts only the
            // two parent kinds whose children are namespace-backed.
            if (!(parent is ComponentProjectItemViewModel || parent is NamespaceProjectFolderItemViewModel))
            {
                throw new ArgumentException("Parent should be a component or namespace project item.");
            }

            if (!parent.Envoy.IsNewAndUnsaved)
            {
                //We are saved to disk so we can check full path for uniqueness.
                return parent.ProjectItemChildren.All(item => item.IsExcludedItem
                    || string.Compare(item.FullPath, fullPath, StringComparison.OrdinalIgnoreCase) != 0);
            }
            else
            {
                //We are not saved to disk yet so we can only check filename.
                string fileName = parent.StorageManager.GetFileName(fullPath);
                return parent.ProjectItemChildren.All(item => item.IsExcludedItem
                    || string.Compare(item.FileName, fileName, StringComparison.OrdinalIgnoreCase) != 0);
            }
        }

        protected override ProjectFolderItemViewModel CreateFolderUnderParent(string folderName, bool findUniqueFolderName,
            int insertionIndex, bool enlistUndoRedo)
        {
            Envoy newNonRootNamespaceEnvoy = null;
            // The platform's generic default folder name is replaced with the component's default
            // namespace name before the uniqueness search runs.
            if (folderName == PlatformFramework.Resources.LocalizedStrings.ProjectManager_NewFolderName)
            {
                folderName = Resources.LocalizedStrings.ComponentDocument_DefaultNamespaceName;
            }

            if (findUniqueFolderName)
            {
                folderName = FindUniqueFolderName(folderName);
            }

            // Without a component definition no namespace is created or reused, and the folder is
            // built with a null envoy.
            if (ComponentDefinition != null)
            {
                // Only direct children of the root namespace are searched, matched on the last
                // segment of their name; nested namespaces with the same last segment are not
                // found.
                Envoy existingNamespaceInRoot = ComponentDefinition.RootNamespace.Envoys.FirstOrDefault(
                    ns => ns.Name.Last == folderName);
                if (existingNamespaceInRoot != null)
                {
                    //Reuse existing namespace
                    newNonRootNamespaceEnvoy = existingNamespaceInRoot;
                }
                else
                {
                    //Create new namespace
                    newNonRootNamespaceEnvoy = ComponentDefinition.AddNewNamespaceUnderRootNamespace(folderName);
                }
            }

            if (newNonRootNamespaceEnvoy != null)
            {
                // adjust the name since the unique namespace name could be different than the original directory name.
                folderName = newNonRootNamespaceEnvoy.Name.Last;
            }

            // An existing folder child with the final name is returned instead of a duplicate
            // being created; otherwise a new folder bound to the namespace envoy is built. This
            // lookup is an ordinal, case-sensitive comparison, unlike IsNameUniqueUnderParent.
            return ProjectItemChildren.OfType<ProjectFolderItemViewModel>()
                                    .FirstOrDefault(x => x.FileName == folderName) ?? CreateFolderUnderParentCore(
                        folderName, false, insertionIndex, newNonRootNamespaceEnvoy, false);
        }

        protected override NationalInstruments.ProjectExplorer.Design.ProjectFolderItemViewModel NewFolder(ProjectExplorerViewModel projectExplorer,
            string folderName,
            Envoy envoy)
        {
            // Folder children of a component are always namespace folders, and each one carries
            // the component definition.
            return new NamespaceProjectFolderItemViewModel(projectExplorer, folderName, envoy, ComponentDefinition);
        }

        protected override void AttachToEnvoy(Envoy envoy)
        {
            base.AttachToEnvoy(envoy);

            if (envoy != null)
            {
                // Each subscription made here is paired with a removal in RemoveInternal, which
                // keeps a removed item from receiving later events.
                envoy.LinkedEnvoysChangedEvent += OnLinkedEnvoysChanged;
                RegisterComponentEditNotificationServices(envoy);
            }
        }

        protected override void RemoveInternal(bool prompt, bool removeFromProject,
            Action<bool> removeComplete)
        {
            // Unsubscribing is skipped when the original envoy is gone or no longer valid. In that
            // case its services are not queried.
            if (OriginalEnvoy != null && OriginalEnvoy.IsValidState())
            {
                OriginalEnvoy.LinkedEnvoysChangedEvent -= OnLinkedEnvoysChanged;
                UnregisterComponentEditNotificationServices();
            }

            base.RemoveInternal(prompt, removeFromProject, removeComplete);
        }

        private void OnLinkedEnvoysChanged(object sender, LinkedEnvoysChangedEventArgs args)
        {
            // Only a Load of linked envoys triggers re-registration; every other reason is
            // ignored.
            if (args.Reason != LinkedEnvoysChangedReason.Load)
            {
                return;
            }

            foreach (var envoy in args.LinkedEnvoys)
            {
                if (!envoy.IsDetachedOrDetaching())
                {
                    // Removing the handler first and then adding it back leaves exactly one
                    // subscription per service, even if this envoy was already registered, because
                    // removing a handler that is not attached does nothing for a C# event.
                    UnregisterComponentRenameStarted(envoy);
                    RegisterComponentRenameStarted(envoy);
                }
            }
        }

        private void RegisterComponentEditNotificationServices(Envoy envoy)
        {
            if (envoy == null)
            {
                return;
            }

            RegisterComponentRenameStarted(envoy);
            // Rename notifications can come from the item's own envoy and from each linked envoy
            // that is still attached.
            foreach (var linkedEnvoy in envoy.Project.GetLinkedEnvoys(envoy, true))
            {
                if (!linkedEnvoy.IsDetachedOrDetaching())
                {
                    RegisterComponentRenameStarted(linkedEnvoy);
                }
            }
        }

        private void RegisterComponentRenameStarted(Envoy envoy)
        {
            // Uses the first ComponentEditNotificationService the envoy exposes. An envoy with
            // none is left unsubscribed.
            var notificationService = envoy?.QueryService<ComponentEditNotificationService>()
                .FirstOrDefault();
            if (notificationService == null)
            {
                return;
            }

            notificationService.ComponentRenameStarted += HandleComponentRenameStarted;
        }

        private void UnregisterComponentEditNotificationServices()
        {
            if (OriginalEnvoy == null)
            {
                return;
            }
            UnregisterComponentRenameStarted(OriginalEnvoy);
            foreach (var linkedEnvoy in OriginalEnvoy.Project.GetLinkedEnvoys(OriginalEnvoy, true))
            {
                if (!linkedEnvoy.IsDetachedOrDetaching())
                {
                    UnregisterComponentRenameStarted(linkedEnvoy);
                }
            }
        }

        private void UnregisterComponentRenameStarted(Envoy envoy)
        {
            var notificationService = envoy?.QueryService<ComponentEditNotificationService>()
                .FirstOrDefault();
            if (notificationService == null)
            {
                return;
            }

            notificationService.ComponentRenameStarted -= HandleComponentRenameStarted;
        }

        private void HandleComponentRenameStarted(object sender, EventArgs eventArgs)
        {
            var service = (ComponentEditNotificationService)sender;
            // The busy counter and token are not synchronized, so both rename handlers must run on
            // the UI thread.
            Log.Assert(0x5EF8E56B, service.Host.CheckAccess(), "Must run on UI thread");

            // Only the first of several overlapping renames acquires the busy token. For example,
            // two renames starting give a count of 2 and one token; when both finish the count
            // returns to 0 and the token is disposed once.
            if (_busyCount == 0)
            {
                var commandSite = ToolWindowEditSite.GetEditSite(ProjectExplorerViewModel.ToolWindow);
                _busyDisposable = commandSite?.SetBusy();
            }
            _busyCount++;

            // A finish handler is attached on every start and detached on every finish, so each
            // start is matched by one finish from the same service.
            service.ComponentRenameFinished += HandleComponentRenameFinished;
        }

        private void HandleComponentRenameFinished(object sender, EventArgs eventArgs)
        {
            var service = (ComponentEditNotificationService)sender;
            Log.Assert(0x9102F1E9, service.Host.CheckAccess(), "Must run on UI thread");

            _busyCount--;
            // The busy state is released only when the last outstanding rename ends.
            if (_busyCount == 0)
            {
                _busyDisposable?.Dispose();
            }

            service.ComponentRenameFinished -= HandleComponentRenameFinished;
        }

        /// <summary>
        /// The number of component renames that have started and not yet finished.
        /// </summary>
        private int _busyCount;
        /// <summary>
        /// The token returned by SetBusy. It stays null when the tool window has no edit site.
        /// </summary>
        private IDisposable _busyDisposable;
        protected async override Task DoDropAsync(List<ProjectItemViewModel> dropItems, bool copyItem, int insertionIndex)
        {
            // Drag items that carry no envoy are dropped from the list; if none remain, nothing
            // happens.
            List<Envoy> envoysToDrop = dropItems.Where(item => item.Envoy != null)
                                                .Select(item => item.Envoy)
                                                .ToList();
            if (envoysToDrop.Any())
            {
                // Every drop onto the component item lands in the component's root namespace.
                await ComponentViewModel.HandleDropAsync(ComponentDefinition, envoysToDrop, ComponentDefinition.RootNamespace, ProjectExplorerViewModel.EditSite);
            }
        }

        /// <summary>
        /// Determines if the drop operation should be allowed.
        /// </summary>
        /// <param name="dropItemData">The data being dropped.</param>
        /// <returns><see langword="true"/> if the drop operation should proceed.
        /// <see langword="false"/> if the drop operation is not valid.</returns>
        public override bool CanDrop(IDataObject dropItemData)
        {
            // A drop is allowed only when a component definition exists, the base rules accept it
            // and the component-specific check passes.
            if (ComponentDefinition != null 
                && base.CanDrop(dropItemData))
            {
                return CanDropIntoComponent(this, ComponentDefinition?.RootNamespace, dropItemData);
            }
            return false;
        }

        private IEnumerable<IDocumentTypeInfo> _acceptedDocumentTypeInfos;
        public override IEnumerable<IDocumentTypeInfo> AcceptedDocumentTypeInfos
        {
            get
            {
                // The list is cached after its first computation. While the component definition
                // is null, the base list is returned without caching, so a definition that appears
                // later is still used. A null result from a missing host or document manager
                // leaves the cache empty, so it is recomputed on the next access.
                if (_acceptedDocumentTypeInfos == null)
                {
                    if (ComponentDefinition == null)
                    {
                        return base.AcceptedDocumentTypeInfos;
                    }
                    _acceptedDocumentTypeInfos = Envoy?.Host?.GetSharedExportedValue<IDocumentManager>()?
                        .GetDocumentTypeInfos(
                            info => ComponentDefinition.CanAddAsNewDocument(info));
                }

                return _acceptedDocumentTypeInfos;
            }
        }
        
        //internal for unit tests
        internal static bool CanDropIntoComponent(ComponentProjectItemViewModel componentItemViewModel, Envoy parentNamespace, IDataObject dropItemData)
        {
            // Starts as allowed, and each blocking condition sets it to false. Merge verification
            // signals refusal by throwing, and the catch blocks below turn that into false.
            bool verticalTarget = true;
            try
            {
                if (componentItemViewModel != null)
                {
                    IEnumerable<ProjectItemViewModel> dropItems = ProjectItemViewModel.GetDragDropData(dropItemData);

                    // if any of the items contain an envoy that is not part of same project, return false.
                    if (dropItems.Any(item => item.Envoy != null
                                              && !ReferenceEquals(item.Envoy.Project, componentItemViewModel.Envoy.Project)))
                    {
                        return false;
                    }

                    foreach (var dropItem in dropItems)
                    {
                        // source or drop target is a folder.
                        if (dropItem is ProjectFolderItemViewModel)
                        {
                            verticalTarget = false;
                            break;
                        }
                        if (dropItem.Envoy == null)
                        {
                            continue;
                        }

                        // Items already inside this component are refused when dropped on
                        // themselves, on one of their descendants, or on their current parent
                        // namespace. The model read lock is held while ownership is walked.
                        if (dropItem.IsDescendantOf(componentItemViewModel))
                        {
                            using (dropItem.Envoy.AcquireModelReadLock())
                            {
                                // dropping node directly on itself or on a child of itself
                                if (ReferenceEquals(dropItem.Envoy, parentNamespace)
                                    || dropItem.Envoy.IsAncestorOf(parentNamespace)
                                    // dropping node onto the it's parent a.k.a no change. Vertical
                                    || ReferenceEquals(dropItem.Envoy.Owner, parentNamespace))
                                {
                                    verticalTarget = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // dropping non-child into component, verify it is allowed
                            componentItemViewModel.ComponentDefinition
                                .VerifyMergeIsAllowed(dropItem.Envoy, dropItem.FullPath, dropItem.IsDirty == false);
                        }
                    }
                }
            }
            catch (UserVisibleException)
            {
                // A refusal meant for the user becomes a false answer instead of an error.
                verticalTarget = false;
            }
            catch (Exception ex)
                when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Other exceptions that ExceptionHelper judges catchable also become false; any
                // others propagate to the caller.
                verticalTarget = false;
            }

            return verticalTarget;
        }

        /// <summary>
        /// Declares if an external file or folder can be added to the component.
        /// </summary>
        /// <param name="fileName">The name of the file or folder being added.</param>
        /// <param name="isFolder">True is folder, False if file.</param>
        /// <param name="componentDefinition">The component definition.</param>
        /// <param name="canAdd">An enum with additional information whether the item can be added.</param>
        internal static CanAddItemReturnValues CanAddItemToComponent(string fileName, bool isFolder, ComponentDefinition componentDefinition, CanAddItemReturnValues canAdd)
        {
            // only make modifications if we are optimistic
            if (canAdd == CanAddItemReturnValues.Maybe)
            {
                // Only a Maybe answer is narrowed; definite answers from the base pass through
                // unchanged. Folder names are checked first for characters that are illegal in a
                // namespace.
                if (isFolder && NamespaceValidation.ContainsIllegalCharacters(fileName))
                {
                    return CanAddItemReturnValues.IllegalCharacters;
                }

                // Files and folders alike must have an extension the component accepts as an
                // existing file. For example, "notes.txt" gives No when the component does not
                // accept ".txt".
                if (!componentDefinition.CanAddAsExistingFile(LongPath.GetExtension(fileName)))
                {
                    return CanAddItemReturnValues.No;
                }
            }
            return canAdd;
        }

        protected override CanAddItemReturnValues CanAddFileToParent(string fileName, string fullFilePath, bool isFolder, bool checkDiskForFile)
        {
            // The base decision comes first, and the component rules can only narrow a Maybe from
            // it.
            var canAdd = base.CanAddFileToParent(fileName, fullFilePath, isFolder, checkDiskForFile);
            canAdd = CanAddItemToComponent(fileName, isFolder, ComponentDefinition, canAdd);
            return canAdd;
        }
    }
}
