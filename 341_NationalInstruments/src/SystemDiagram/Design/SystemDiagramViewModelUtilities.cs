using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDiagram.Compiler.Resources;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Search;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using System.Runtime.CompilerServices;

namespace NationalInstruments.SystemDiagram.Design
{
    public static class SystemDiagramViewModelUtilities
    {
        #region Model CreatePanelEnvoys Helpers

        internal static NineGridData GetDropShadowData(this ElementViewModel viewModel)
        {
            var dropShadow = new NineGridData();
            double zoomLevel = viewModel.EditControl.WindowZoom;
            // The zoom bands are: 1 and below, above 1 up to 3, and above 3. Each band picks a
            // shadow image whose nine-grid slicing suits that resolution.
            if (zoomLevel <= 1)
            {
                dropShadow.VectorSource = SystemDiagramDesignImages.DropShadow100.Value;
                dropShadow.Slicing = new Thickness(17, 17, 17, 17);
            }
            else if (zoomLevel <= 3)
            {
                dropShadow.VectorSource = SystemDiagramDesignImages.DropShadow300.Value;
                dropShadow.Slicing = new Thickness(35, 35, 35, 35);
            }
            else
            {
                dropShadow.VectorSource = SystemDiagramDesignImages.DropShadow600.Value;
                dropShadow.Slicing = new Thickness(50, 50, 50, 50);
            }
            var supportsDropShadow = viewModel as ISupportDropShadow;
            if (supportsDropShadow != null)
            {
                // View models that do not implement ISupportDropShadow keep the default margin.
                dropShadow.Margin = supportsDropShadow.GetDropShadowMargin(zoomLevel);
            }
            return dropShadow;
        }

        public static Thickness CalculateDropShadowMarginForRectangle(double zoomLevel, Thickness thicknessToGetToOpaqueArea)
        {
            // The zoom bands match GetDropShadowData. For example, at zoom 2 an opaque inset of 20
            // on all sides gives a margin of 4.5, 4.5, 2.5, 2.5. The right and bottom sides are
            // inset more because the shadow is offset toward them.
            if (zoomLevel <= 1)
            {
                return new Thickness(
                  thicknessToGetToOpaqueArea.Left - 5.5,
                  thicknessToGetToOpaqueArea.Top - 5.5,
                  thicknessToGetToOpaqueArea.Right - 7.5,
                  thicknessToGetToOpaqueArea.Bottom - 7.5);
            }
            else if (zoomLevel <= 3)
            {
                return new Thickness(
                 thicknessToGetToOpaqueArea.Left - 15.5,
                 thicknessToGetToOpaqueArea.Top - 15.5,
                 thicknessToGetToOpaqueArea.Right - 17.5,
                 thicknessToGetToOpaqueArea.Bottom - 17.5);
            }
            else
            {
                return new Thickness(
                 thicknessToGetToOpaqueArea.Left - 20.5,
                 thicknessToGetToOpaqueArea.Top - 20.5,
                 thicknessToGetToOpaqueArea.Right - 23.5,
                 thicknessToGetToOpaqueArea.Bottom - 23.5);
            }
        }

        #endregion

        #region Menu Item Helpers
        
        /// <summary>
        /// Given a seed <see cref="IViewModel"/>, return the commands that should be displayed in the context menu for
        /// that item.
        /// </summary>
        /// <param name="viewModel">View model to get the command instances for.</param>
        /// <returns>An enumerable of <see cref="ShellCommandInstance"/></returns>
        public static IEnumerable<ShellCommandInstance> GetContextMenuItems(IViewModel viewModel)
        {
            return GetContextMenuItems(viewModel.ToEnumerable());
        }

        /// <summary>
        /// Given a seed <see cref="IViewModel"/>, return the commands that should be displayed in the context menu for
        /// that item.
        /// </summary>
        /// <param name="viewModels">View models to get the command instances for.</param>
        /// <returns>An enumerable of <see cref="ShellCommandInstance"/></returns>
        public static IEnumerable<ShellCommandInstance> GetContextMenuItems(this IEnumerable<IViewModel> viewModels)
        {
            var systemDiagramContents = viewModels
                .OfType<ISystemDocumentContentViewModel>()
                .Where(vm => ContextMenuItemsService.ShouldGenerateMenuForContent(vm, vm.SystemModelContent));

            return ContextMenuItemsService.GetCommonItems(systemDiagramContents);
        }

        #endregion

        #region Launching dialogs
        
        /// <summary>
        /// Launches the <see cref="AddHardwareDialog"/> with no simulation tab.
        /// </summary>
        /// <param name="host">Host in which to get services for the dialog.</param>
        public static void LaunchAddHardwareDialogWithoutSimulation(ICompositionHost host)
        {
            // The add hardware dialog built here shows only the discovered and network hardware tabs: it has no simulation tab to hide.
            LaunchAddHardwareDialog(host);
        }
        
        internal static AddHardwareDialog LaunchAddHardwareDialog(ICompositionHost host)
        {
            var pluginLoadInformation = host.GetSharedExportedValue<IncompleteKernelModuleInstallChecker>();
            if (pluginLoadInformation.IsOnLinuxWithInvalidPalState)
            {
                NIMessageBox.Show(SystemDiagramCompilerErrors.PalInstalledButNotRunning,
                    LocalizedStrings.PalInstalledButNotRunningErrorCaption);
                // Callers must handle a null return, which is produced when the plug-in state is
                // invalid and only the message box is shown.
                return null;
            }

            var addHardwareModel = new AddHardwareDialogModel(host, GetCanSetupHardwarePredicate(host));
            var addHardwareDialog = new AddHardwareDialog(addHardwareModel)
            {
                Owner = Application.Current.MainWindow
            };

            // The launch is not awaited, so this method returns as soon as the dialog is built.
            // Failures in the launch task are not propagated to the caller.
            AsyncHelpers.IgnoreAwait(LaunchAndFocusHardware(), "LaunchAddHardwareDialog");

            return addHardwareDialog;

            async Task LaunchAndFocusHardware()
            {
                // Yielding first lets LaunchAddHardwareDialog return the dialog before ShowModal
                // runs, so the caller can adjust the view model, such as hiding the simulation
                // tab, before the dialog is shown.
                await Task.Yield();

                // The close callback runs after the dialog is dismissed and flashes whatever
                // hardware was added. If nothing was added, FocusHardwareAsync returns early on
                // the empty sequence.
                addHardwareDialog.ShowModal(addHardwareDialog.Owner, delegate
                {
                    AsyncHelpers.IgnoreAwait(FocusHardwareAsync(addHardwareDialog.Model.NewlyAddedHardware), "LaunchAddHardwareDialog");
                }, null);
            }
        }

        internal static Func<AvailableHardwareInfo, bool> GetCanSetupHardwarePredicate(ICompositionHost host)
        {
            var stateQuery = host.GetSharedExportedValueOrDefault<IRemoteSystemOperationStateQuery>();
            // The predicate ignores its hardware argument. It re-queries in-progress operations on
            // every call, so the result tracks dialogs that open or close after the predicate was
            // created.
            return (a) => CanSetupHardware();

            bool CanSetupHardware()
            {
                IEnumerable<IRemoteSystemDialogStateProvider> inProgressManageSoftware = null;
                if (stateQuery != null)
                {
                    stateQuery.TryGetInProgressOperations(out inProgressManageSoftware);
                }

                // A null service or a failed query leaves the list null. ToSafeEnumerable treats
                // that as empty, so setup is then allowed. Setup is blocked only while a Manage
                // Software dialog is in progress.
                return !inProgressManageSoftware
                    .ToSafeEnumerable()
                    .Any(p => p.DialogType == RemoteSystemDialogTypes.ManageSoftware);
            }
        }


        internal static async Task FocusHardwareAsync(IEnumerable<ISystemModelContent> contents)
        {
            // Flash the selected hardware.
            var content = contents.FirstOrDefault();
            if (content == null)
            {
                return;
            }

            var definition = LiveSystemUtilities.FindLiveSystemDefinition(content.Curator.Host);
            var persistentUid = DiscoveryUtilities.GetPersistentSystemIdForContentOrAncestor(content);

            // The owning system must be selected first, and its layout must finish, before
            // flashing. Otherwise view models for the content may not exist yet.
            await LiveSystemUtilities.EnsureSystemSelectedAsync(definition, persistentUid);

            await definition.RootDiagram.CurrentLayoutTask;

            await FlashMatchingContentsOnDocumentAsync(contents, ((Definition)definition).ReferencingEnvoy);
        }

        internal static async Task SelectHardwareInCurrentSystemAsync(ISystemModelContent content, Document activeDocument, bool flashSelection, [CallerMemberName]string description = null)
        {
            await activeDocument.Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync(AsyncTaskPriorityToken.WorkerNormal,
                description,
                activeDocument.Envoy.IsValidState,
                async () =>
                {
                    using (activeDocument.SetBusy())
                    {
                        await (flashSelection ?
                            SystemDiagramViewModelUtilities.FlashMatchingContentsOnDocumentAsync(content.ToEnumerable(), activeDocument.Envoy) :
                            SystemDiagramViewModelUtilities.ShowMatchingContentsOnDocumentAsync(content.ToEnumerable(), activeDocument.Envoy, true));
                        CommandExtensions.InvalidateRequerySuggested();
                    }
                });
        }

        /// <summary>
        /// Highlight (flashes temporarily) the <see cref="ViewElement"/>s on the system diagram that
        /// correspond to the <see cref="ISystemModelContent"/>s down the content ancestry of <paramref name="contents"/>.
        /// </summary>
        /// <param name="contents">The <see cref="ISystemModelContent"/>s to find the matching view elements for.</param>
        /// <param name="documentEnvoy">The <see cref="Envoy"/> related to the <see cref="DocumentView"/> to highlight within.</param>
        public static Task FlashMatchingContentsOnDocumentAsync(IEnumerable<ISystemModelContent> contents, Envoy documentEnvoy)
        {
            return FindMatchingContentsOnDocumentAsync(contents, documentEnvoy, true, true);
        }

        /// <summary>
        /// Shows the <see cref="ViewElement"/>s on the system diagram (if it hasn't been shown yet) that
        /// correspond to the <see cref="ISystemModelContent"/>s down the content ancestry of <paramref name="contents"/>.
        /// </summary>
        /// <param name="contents">The <see cref="ISystemModelContent"/>s to find the matching view elements for.</param>
        /// <param name="documentEnvoy">The <see cref="Envoy"/> related to the <see cref="DocumentView"/> to highlight within.</param>
        public static Task ShowMatchingContentsOnDocumentAsync(IEnumerable<ISystemModelContent> contents, Envoy documentEnvoy)
        {
            return ShowMatchingContentsOnDocumentAsync(contents, documentEnvoy, false);
        }
        /// <summary>
        /// Shows the <see cref="ViewElement"/>s on the system diagram (if it hasn't been shown yet) that
        /// correspond to the <see cref="ISystemModelContent"/>s down the content ancestry of <paramref name="contents"/>.
        /// </summary>
        /// <param name="contents">The <see cref="ISystemModelContent"/>s to find the matching view elements for.</param>
        /// <param name="documentEnvoy">The <see cref="Envoy"/> related to the <see cref="DocumentView"/> to highlight within.</param>
        /// <param name="clearSelectionFirst">If true, any previously selected view models will be unselected.</param>
        public static Task ShowMatchingContentsOnDocumentAsync(IEnumerable<ISystemModelContent> contents, Envoy documentEnvoy, bool clearSelectionFirst)
        {
            return FindMatchingContentsOnDocumentAsync(contents, documentEnvoy, false, clearSelectionFirst);
        }

        private static async Task FindMatchingContentsOnDocumentAsync(IEnumerable<ISystemModelContent> contents, Envoy documentEnvoy, bool highlight, bool clearSelectionFirst)
        {
            var documentActivator =
                new SystemDiagramActivator(documentEnvoy.Host.GetSharedExportedValue<IDocumentManager>());
            var editor = await documentActivator.OpenExistingOrNewEditorForDocumentAsync(documentEnvoy);
            if (editor == null)
            {
                return;
            }

            var targetDefinition = (SystemDiagramDefinition)documentEnvoy.ReferenceDefinition;
            var systemModelContents = FindMatchingContentsOnDiagram(contents, targetDefinition);
            var showTheView = true;
            // For each content, walk from itself up through its ancestors and take the document
            // contents of the first one that appears on the diagram. Contents with no represented
            // ancestor contribute nothing.
            var systemDocumentContents = from systemModelContent in systemModelContents
                                         let matchingDocumentContent =
                                             systemModelContent.SelfAndAncestorContent.Select(c =>
                                                 {
                                                     IEnumerable<ISystemDocumentContent> content;
                                                     if (!targetDefinition.TryGetSystemDocumentContent(c, out content))
                                                     {
                                                         return null;
                                                     }
                                                     return content;
                                                 })
                                             .FirstOrDefault(d => d != null)
                                         from systemDocumentContent in matchingDocumentContent.ToSafeEnumerable()
                                         select systemDocumentContent;
            // Only the first match is shown, and clearing the selection is tied to that same first
            // iteration. Later matches are then added to the existing selection rather than
            // replacing it.
            foreach (var content in systemDocumentContents.Cast<Element>())
            {
                editor.FindViewModelForModelElement(
                    content,
                    new FindViewModelOptions
                    {
                        // Show the root of the model, which will have the side effect of showing all children
                        Show = showTheView,
                        Highlight = highlight,
                        SelectItem = true,
                        ClearSelectionFirst = showTheView && clearSelectionFirst
                    }, null);
                // Showing the first element reveals the root and, with it, all children, so later
                // elements need not be shown again.
                showTheView = false;
            }
        }

        /// <summary>
        /// Returns a ISystemModelContent that matches the input content on the input system definition.
        /// </summary>
        /// <param name="contents">Input contents to find a match for.</param>
        /// <param name="targetDefinition">Query all contents in this system and pass to matchmaker.</param>
        public static IEnumerable<ISystemModelContent> FindMatchingContentsOnDiagram(IEnumerable<ISystemModelContent> contents, SystemDiagramDefinition targetDefinition)
        {
            if (targetDefinition == null)
            {
                return Enumerable.Empty<ISystemModelContent>();
            }

            var rootedContents = contents.Where(c => c.IsRooted()).ToList();
            // When every rooted content already belongs to the target definition, it is returned
            // as is with no matchmaking. This also holds when the list is empty, because All is
            // true on an empty sequence.
            if (rootedContents.All(x => ((Element)x).Definition == targetDefinition))
            {
                return rootedContents;
            }

            var matchmaker = targetDefinition.Matchmaker;

            if (matchmaker == null)
            {
                return Enumerable.Empty<ISystemModelContent>();
            }

            // Each content is mapped to its discovery counterpart, and contents without one are
            // dropped. Partial matches are included, so one input may yield several diagram
            // contents.
            return rootedContents
                .Select(DiagramDiscoveryUtilities.FindMatchingDiscoveryContent)
                .WhereNotNull()
                .SelectMany(content =>
                    matchmaker.GetMatchingSystemDiagramContents<ISystemModelContent>(content, HardwareMatchStates.PartiallyOrExactlyMatched));
        }

        #endregion
        #region Target Element Flow
        
        internal static void HandleDrop(this IElementViewModel viewModel)
        {
            var reparentTag = viewModel.Element
                .TransactionManager
                .ActiveCompositeTransaction
                .GetTag<ProcessReparentTag>();
            // Every inherited drop handler is notified with the reparent tag of the active
            // transaction. The tag may be absent.
            var handlers = viewModel.Element.Definition.ServiceScope.QueryInheritedService<ISystemDiagramDropHandler>();
            foreach (var handler in handlers)
            {
                handler.OnDrop(reparentTag, viewModel.EditSite);
            }
        }

        internal static void HandleAddChild(Func<ReparentingInformation, bool> canAddChild, IEnumerable<ReparentingInformation> infos, ISystemDocumentContentViewModel targetViewModel)
        {
            // When the target has no system model content, its parent view model supplies the
            // document content. That parent must implement IProvideSystemDocumentContent, or the
            // cast throws.
            var targetDocumentContent = (ISystemDocumentContent)targetViewModel.Element;
            if (targetDocumentContent.SystemModelContent == null)
            {
                // If this is a graph canvas element, then the content won't exist (yet)
                targetDocumentContent = ((IProvideSystemDocumentContent)targetViewModel.ParentViewModel).SystemDocumentContent;
            }

            // find the actual hardware element that will be the parent
            var newParent = targetDocumentContent.SystemModelContent.GetInternalsIfDefined() as IProcess;

            // Dropping onto a target whose internals are not a process does nothing. Elements stay
            // wherever the drag left them.
            if (newParent == null)
                return;

            // The items that may need to be refactored will be forwarded to the
            // software workflow to determine how to handle everything.
            var refactorableSoftware = infos.Where(i => IsReparentableSoftware(i, newParent, canAddChild)).ToList();

            // Reparent all things not requiring refactor
            var elementsPotentiallyOnRoot = ReparentElementsNotRequiringRefactor(canAddChild, infos, refactorableSoftware, newParent, targetViewModel, targetDocumentContent as ISystemDocumentContentContainer).ToList();

            // Get the SWE from-to for the refactorable software
            var envoys = refactorableSoftware
                .Select(i => ((ISystemDiagramContent)i.Element).SystemModelContent.GetAssociatedEnvoy())
                .WhereNotNull()
                .ToList();

            // With refactorable software, the drop handlers are not invoked here. Any failure
            // instead rolls back the whole move transaction asynchronously.
            if (envoys.Any())
            {
                AsyncHelpers.IgnoreAwait(ReparentAndRefactorAsync(infos, elementsPotentiallyOnRoot, targetViewModel, envoys, newParent),
                                         "HandleAddChild");

            }
            else
            {
                HandleDrop(targetViewModel);
            }
        }

        private static bool IsReparentableSoftware(ReparentingInformation info, IProcess newParent, Func<ReparentingInformation, bool> canAddChild)
        {
            var sdContent = info.Element as ISystemDiagramContent;
            return canAddChild(info)
                && sdContent != null // don't worry about refactoring just annotation/doc contents, only ISDC for now
                && sdContent.SystemModelContent.Parent != newParent // don't need to refactor if there's no actual reparent happening
                && sdContent.SystemModelContent.IsKind<SoftwareKind>() // is software, so we care
                && MayRequireRefactor(sdContent); // Don't try to refactor things that are regularly reparented. Eg, if a renameable plugin is scoped inside a chassis, don't refactor when it is reparented into a tool group.
        }

        private static bool MayRequireRefactor(ISystemDiagramContent content)
        {
            var currentParent = content.SystemModelContent.Parent;
            if (currentParent == null)
            {
                // Content with no parent is never refactored.
                return false;
            }

            var policy = currentParent.GetInternalsIfDefinedOrDesktopHost().QueryService<IScopeRefactorPolicy>().FirstOrDefault();
            return policy != null && policy.ShouldRefactorForDescendantRenameOrReparent(currentParent, content.SystemModelContent);
        }

        private static IEnumerable<ISystemDiagramContent> ReparentElementsNotRequiringRefactor(Func<ReparentingInformation, bool> canAddChild,
            IEnumerable<ReparentingInformation> infos, IReadOnlyList<ReparentingInformation> elementsRequiringRefactor, IProcess newParent,
            ISystemDocumentContentViewModel targetViewModel, ISystemDocumentContentContainer originalContainer)
        {
            foreach (var info in infos)
            {
                if (elementsRequiringRefactor.Contains(info))
                {
                    continue;
                }

                if (canAddChild(info))
                {
                    var sdContent = info.Element as ISystemDiagramContent;

                    if (sdContent == null)
                    {
                        // Non-diagram contents, such as annotations, are never reparented in the
                        // model. They are only returned to their original parent if they ended up
                        // on the root.
                        ReturnChildToOriginalParentIfOnRoot(info.Element);
                        continue;
                    }
                    else if (sdContent.SystemModelContent.Parent != newParent)
                    {  // This element is being reparented
                        SystemDiagramUpdateDeploymentUtilities.MoveContentAndEnqueueDeploymentIfNeeded(sdContent, newParent);
                        yield return sdContent;
                    }
                    else
                    {
                        if (((Element)sdContent).Owner != targetViewModel.Element)
                        {
                            // The parent is unchanged but the document owner differs. The content
                            // is re-added to the container that was found for the target; this is
                            // null when the target is not a container, and nothing is added then.
                            originalContainer?.AddSystemDocumentContent(sdContent);
                        }
                    }
                }

                // This runs for every non-refactored element, including ones canAddChild rejected,
                // so a rejected element left on the root goes back to its original container.
                ReturnChildToOriginalParentIfOnRoot(info.Element);
            }

            // This runs only once the sequence is fully enumerated, so callers must enumerate the
            // sequence completely.
            FinishMove(infos, targetViewModel);
        }

        private static void ReturnChildToOriginalParentIfOnRoot(Element element)
        {
            // Only elements whose owner is the root diagram are returned. Everything else is left
            // where it is.
            if (!(element.Owner is RootDiagram))
            {
                return;
            }

            var documentContent = (ISystemDocumentContent)element;
            var systemModelContent = documentContent.SystemModelContent;
            if (!(systemModelContent.IsRooted()))
            {
                return;
            }

            var originalContainer = DocumentModelUtilities.FindFirstDocumentContentContainer(DocumentModelUtilities.FindSystemDocumentContentManager(systemModelContent), systemModelContent.Parent);

            // This code covers the case where the target/container is canvas, and needs to be removed.
            // It accounts for a condition where the element&parent are both rooted, but never added to the tree
            if (originalContainer == null)
            {
                // Normal behavior is to return the element being moved to its original parent, but this
                // doesn't work for palette drops: the transaction tag holds actual content references that
                // are being modified by the tree operations we are looking for. Fix up these tags so that 
                // the palette drop works as expected.
                var transaction = element.TransactionManager.ActiveCompositeTransaction;
                if (transaction.HasTag(typeof(PaletteDropTag)))
                {
                    // Retagging with a null target treats the palette drop as a removal, and the
                    // content is then removed from the model.
                    transaction.AddTag(new ProcessReparentTag(systemModelContent, null));
                    SystemDiagramUpdateDeploymentUtilities.RemoveContentAndEnqueueDeploymentIfNeeded(systemModelContent);
                }
            }

            // When no original container exists, the element is left on the root. The palette-drop
            // tag adjustment above has already been applied at this point.
            if (originalContainer == null)
            {
                return;
            }

            originalContainer.AddSystemDocumentContent(documentContent);
        }

        private static async Task ReparentAndRefactorAsync(IEnumerable<ReparentingInformation> infos, IEnumerable<ISystemDiagramContent> reparentedContents, ISystemDocumentContentViewModel targetViewModel, IEnumerable<Envoy> softwareEnvoys, IProcess newParent)
        {
            // Refactor Software
            var reparentService = newParent.QueryService<IReparentAndRefactorSoftwareService>().FirstOrDefault();

            if (reparentService != null)
            {
                var success = await reparentService.ReparentAndRefactorSoftwareAsync(softwareEnvoys, reparentedContents, targetViewModel, newParent);
                // When the refactor is reported as failed, the last user transaction is rolled
                // back, which is assumed to be the move. If it is not a move-and-reparent, an
                // error is logged, but the rollback still proceeds.
                if (!success)
                {
                    var viewModelsPossiblyReparented = infos.Select(i => i.ViewModel);
                    var moveTransaction = targetViewModel.Element.TransactionManager.UndoStackLastUserTransaction;
                    var interactiveMoveTag = moveTransaction.Tags.OfType<InteractiveOperationTag>().FirstOrDefault();
                    if (interactiveMoveTag?.Kind != InteractiveOperationKind.MoveAndReparent)
                    {
                        Log.ReportErrorInternal(1357793978u, "The last user transaction should have been a move and reparent");
                    }

                    RollbackCompletedReparentTransaction(
                        moveTransaction,
                        viewModelsPossiblyReparented,
                        targetViewModel);
                }
            }
        }

        internal static void RollbackCompletedReparentTransaction(ICompletedTransaction transactionInfo, IEnumerable<IElementViewModel> viewModelsToRestore, IElementViewModel parentViewModel)
        {
            var manager = parentViewModel.Element.TransactionManager;
            manager.RollbackThroughTransaction(transactionInfo);
            // The redo stack is cleared so the rolled-back move cannot be redone without the
            // refactor it depended on.
            manager.ClearRedoStack();
            // Hardware view models are re-finished after the rollback, and the add buttons are
            // re-enabled as they are after a normal move.
            FinishMove(viewModelsToRestore, parentViewModel);
        }

        /// <summary>
        /// Run through the move finish operation on the given view models and their parent
        /// </summary>
        private static void FinishMove(IEnumerable<ReparentingInformation> infos, IElementViewModel parentViewModel)
        {
            FinishMove(infos.Select(i => i.ViewModel), parentViewModel);
        }

        /// <summary>
        /// Run through the move finish operation on the given view models and their parent
        /// </summary>
        private static void FinishMove(IEnumerable<IElementViewModel> viewModels, IElementViewModel parentViewModel)
        {
            foreach (ISystemHardwareViewModel vm in viewModels.OfType<ISystemHardwareViewModel>())
            {
                if (vm.CanMove())
                {
                    vm.FinishMove();
                }
            }

            MakeAllAddButtonsHitTestVisible(parentViewModel as ViewElementViewModel);
        }

        internal static void MakeAllAddButtonsHitTestVisible(ViewElementViewModel viewModel)
        {
            // The add buttons of every hardware view model under the root diagram are re-enabled.
            // A null or non-ViewElement parent does nothing.
            var rootDiagramVm = viewModel?.GetSelfAndAncestors().OfType<SystemDiagramRootDiagramViewModel>().FirstOrDefault();
            foreach (SystemHardwareViewModel vm in rootDiagramVm?.ChildViewModels.OfType<SystemHardwareViewModel>()
                                                    ?? Enumerable.Empty<SystemHardwareViewModel>())
            {
                vm.AddButtonsHitTestVisible = true;
            }
        }

        #endregion

        public static string GetDisplayNameOrDefault(string hardwareAlias, string aliasName)
        {
            // An empty alias, or one equal to the not-available text, falls back to aliasName, and
            // then to the no-alias text.
            if (string.IsNullOrEmpty(hardwareAlias) || hardwareAlias == LocalizedStrings.SystemDiagramCommands_NotAvailable)
            {
                return !string.IsNullOrEmpty(aliasName) ? aliasName : LocalizedStrings.Distribution_AddDialog_NoHardwareAlias;
            }
            return hardwareAlias;
        }
    }
}
