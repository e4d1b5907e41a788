/*
 * Acts as the view model for the root of a system diagram: it handles node placement, the effects
 * of committed transactions, context menus and Select All. Drags and drops pass through
 * UpdatePositions, GetBoundsChangeAdorners and FinishPlacement. These attach transaction tags
 * (drag-lock status, revert, reparent-to-root) that HandleStateChanged reads once the transaction
 * commits. At that point the view model either rolls the reparent back, possibly after asking to
 * close dirty documents, or goes on to deploy hardware updates, refresh layout and apply selection
 * or rename requests from creation tags. Model change callbacks are ignored once the edit control
 * is gone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class SystemDiagramRootDiagramViewModel : RootDiagramViewModel
    {
        /// <summary>
        /// Longest time, in milliseconds, that a rename waits for the newly created node's text to
        /// become non-empty before giving up on starting the edit.
        /// </summary>
        private const int RenameTimeoutMilliseconds = 3000;

        /// <summary>
        /// Resolved on first access by casting DocumentEditor to SystemDiagramEditControl, so it
        /// must not be read before the editor of that type is attached; after that the same policy
        /// instance is reused.
        /// </summary>
        private readonly Lazy<MetaDiagram.Design.IDiagramPolicy> _diagramPolicy;
        /// <summary>
        /// Starts true, so the highlight rectangle shows until SetShowHighlightRect turns it off.
        /// </summary>
        private bool _showHighlightRect = true;

        public SystemDiagramRootDiagramViewModel(RootDiagram diagram) : base(diagram)
        {
            _diagramPolicy = new Lazy<MetaDiagram.Design.IDiagramPolicy>(() => MetaDiagram.Design.DiagramPolicy.GetAttachedPolicy<MetaDiagram.Design.IDiagramPolicy>((SystemDiagramEditControl)DocumentEditor));
            // The layout updater holds this view model, and the public layout and width refresh
            // methods forward to it.
            StackedTreeLayoutUpdater = new StackedTreeLayoutUpdater(this);
        }
        
        public override bool ShowHighlightRect => _showHighlightRect;

        public void SetShowHighlightRect(bool value) => _showHighlightRect = value;

        public MetaDiagram.Design.IDiagramPolicy DiagramPolicy => _diagramPolicy.Value;

        private StackedTreeLayoutUpdater StackedTreeLayoutUpdater { get; }

        public Task RefreshDiagramLayoutAsync() => StackedTreeLayoutUpdater.RefreshDiagramLayoutAsync();

        public void RefreshNodeWidths() => StackedTreeLayoutUpdater.RefreshNodeWidths();

        /// <summary>
        /// Returns true only when the user agrees to discard edits. If any file is new and has
        /// never been saved, discarding is not offered: an OK-only notice is shown and false is
        /// returned. Otherwise an OK/Cancel prompt is shown, and only OK counts as consent. With
        /// exactly one file, the prompt names that file by the last segment of its envoy name; with
        /// several, a generic plural message and caption are used.
        /// </summary>
        private bool PromptUserToDiscardEdits(IReadOnlyList<IReferencedFileService> dirtyFiles)
        {
            if (dirtyFiles.Any(envoy => envoy.Envoy.IsNewAndUnsaved))
            {
                var messageBox = new NIMessageBox();
                if (dirtyFiles.Count == 1)
                {
                    messageBox.MessageBoxText = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.UnableToCompleteOperationDueToUnsavedEdits_MessageFormat,
                        dirtyFiles.First().Envoy.Name.Last);
                    messageBox.Caption = LocalizedStrings.CloseDocument_DialogTitle;
                }
                else
                {
                    messageBox.MessageBoxText = LocalizedStrings.UnableToCompleteOpreationDueToUnsavedEdits_Message;
                    messageBox.Caption = LocalizedStrings.CloseDocuments_DialogTitle;
                }
                messageBox.Button = NIMessageBoxButton.OK;
                messageBox.Show();

                return false;
            }

            var questionBox = new NIMessageBox();
            if (dirtyFiles.Count == 1)
            {
                questionBox.MessageBoxText = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DiscardUnsavedChangesPrompt_MessageFormat, dirtyFiles[0].Envoy.Name.Last);
                questionBox.Caption = LocalizedStrings.CloseDocument_DialogTitle;
            }
            else
            {
                questionBox.MessageBoxText = LocalizedStrings.DiscardChangesAndContinue_Message;
                questionBox.Caption = LocalizedStrings.CloseDocuments_DialogTitle;
            }
            questionBox.Button = NIMessageBoxButton.OKCancel;
            questionBox.OkayButtonText = LocalizedStrings.DiscardChangesAndContinue_ButtonText;

            return questionBox.Show() == MessageBoxResult.OK;
        }

        #region Placement overrides
        /// <summary>
        /// Accepts every placement without checking, so whether a drop is refused depends on the
        /// lock tag and revert logic rather than on this check.
        /// </summary>
        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            return true;
        }

        /// <summary>
        /// Shows the "cannot drag, locked" message at most once per composite transaction. It
        /// appears only when UpdatePositions has already tagged the transaction as locked, no
        /// adorner has been shown yet, and every dragged item would change parent. A plain move
        /// inside the same parent shows no message. Setting HasAdorner keeps later calls in the
        /// same drag from returning another adorner.
        /// </summary>
        public override IEnumerable<Adorner> GetBoundsChangeAdorners(IEnumerable<ReparentingInformation> infos)
        {
            if (!infos.Any())
            {
                return Enumerable.Empty<Adorner>();
            }
            bool allParentingChanged = infos.All(IsReparent);
            DragLockStatusTransactionTag dragLockedTag = TagCollectionHelpers.GetFirstTag<DragLockStatusTransactionTag>(TransactionManager.ActiveCompositeTransaction);
            if (dragLockedTag != null && dragLockedTag.IsLocked && !dragLockedTag.HasAdorner && allParentingChanged)
            {
                var adorner = new RepositionableTextMessageAdorner(View)
                {
                    Message = LocalizedStrings.CannotDrag_LockedMessage,
                    Position = infos.First().NewPoint.GetPosition(View)
                };
                dragLockedTag.HasAdorner = true;
                return new[] { adorner };
            }
            return Enumerable.Empty<Adorner>();
        }

        /// <summary>
        /// Walks up from the item's parent view model, skipping the item itself, to the first
        /// ancestor that is an IDesignerParent, and reports a reparent when that ancestor is not
        /// the same object as the new designer parent. If no such ancestor exists, the current
        /// parent is null, so the result is true unless the new parent is null as well.
        /// </summary>
        private bool IsReparent(ReparentingInformation info)
        {
            IDesignerParent parentDesigner = null;
            IViewModel currentParentViewModel = info.ViewModel;
            while (parentDesigner == null && currentParentViewModel != null)
            {
                currentParentViewModel = currentParentViewModel.ParentViewModel;
                parentDesigner = currentParentViewModel as IDesignerParent;
            }

            return !ReferenceEquals(parentDesigner, info.NewDesignerParent.Interface);
        }

        /// <summary>
        /// Moves the elements first, then records the drag-lock status only on the first call
        /// within a composite transaction. The lock state is read from the dragged view models that
        /// provide system document content, at the start of the drag, and later calls reuse the
        /// same tag.
        /// </summary>
        public override void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
            DesignerSurfaceProperties.MoveElementsOnPanel(infos);
            if (!TransactionManager.ActiveCompositeTransaction.HasTag(nameof(DragLockStatusTransactionTag)))
            {
                var dragLockedTag = new DragLockStatusTransactionTag(LockStatus.Query(infos.Select(x => x.ViewModel).OfType<IProvideSystemDocumentContent>()).IsLocked);
                TransactionManager.ActiveCompositeTransaction.AddTag(dragLockedTag);
            }
        }

        /// <summary>
        /// Applies the base placement first, then decides per item whether the move must be
        /// reverted, deferred until dirty documents are closed, or carried out and deployed. Tags
        /// added here are acted on in HandleStateChanged once the transaction commits. HandleDrop
        /// runs after the loop in every case.
        /// </summary>
        public override void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
            base.FinishPlacement(infos);

            foreach (var reparentingInfo in infos)
            {
                // If we moved a software node, fire off warning messages in case its corresponding processor has been
                // moved/copied/removed.
                if (reparentingInfo.ViewModel is ISystemDocumentContentViewModel viewModel &&
                    viewModel.SystemModelContent is ISystemModelContent movedContent &&
                    movedContent.IsKind<SoftwareKind>())
                {
                    // The revert tag covers the view model of every dragged item, not only the
                    // software node. Breaking out of the loop stops processing of the remaining
                    // items, although items handled before the software node have already been
                    // processed.
                    var systemDocumentContentViewModels =
                        infos.Select(x => x.ViewModel as ISystemDocumentContentViewModel).ToArray();
                    TransactionManager.ActiveCompositeTransaction.AddTag(new RevertTransactionTag(systemDocumentContentViewModels));
                    break;
                }

                if (reparentingInfo.ViewModel is ISystemDocumentContentViewModel systemDocumentContentVM && systemDocumentContentVM.CanMove())
                {
                    // Where we are reparenting to, we need to reparent the hardware node which is represented by this view model.
                    if (systemDocumentContentVM.SystemModelContent.Parent != null)
                    {
                        // The associated envoy is only used when the drag is not locked; a locked
                        // drag adds a revert tag for all dragged content. That tag can be added
                        // again for later items, and rollback only uses the first revert tag it
                        // finds.
                        Envoy associatedEnvoy = systemDocumentContentVM.SystemModelContent.GetAssociatedEnvoy();
                        DragLockStatusTransactionTag dragLockedTag = TagCollectionHelpers.GetFirstTag<DragLockStatusTransactionTag>(TransactionManager.ActiveCompositeTransaction);
                        if (dragLockedTag != null && dragLockedTag.IsLocked)
                        {
                            var systemDiagramContentVM = infos.Select(x => x.ViewModel).OfType<ISystemDocumentContentViewModel>();
                            TransactionManager.ActiveCompositeTransaction.AddTag(new RevertTransactionTag(systemDiagramContentVM));
                        }
                        else if (associatedEnvoy != null)
                        {
                            // If moving this node touches definition references whose files are
                            // dirty, the move is finished visually but not deployed. The tag makes
                            // HandleStateChanged ask to close those documents, and the continue
                            // skips the deployment step below for this item.
                            List<Envoy> dirtyEnvoys = associatedEnvoy.QueryService<IReferencedFileService>().FindDirtyDefinitionReferences().ToList();
                            if (dirtyEnvoys.Any())
                            {
                                (systemDocumentContentVM as ISystemHardwareViewModel)?.FinishMove();
                                TransactionManager.ActiveCompositeTransaction.AddTag(new ReparentEnvoyToRootTag(dirtyEnvoys, systemDocumentContentVM));
                                continue;
                            }
                        }
                    }

                    // Certain diagram content needs the parent update diagram tag queued and to move the implementing
                    // device.
                    if (reparentingInfo.Element is ISystemDiagramContent diagramContent)
                    {
                        // Moves the implementing content and queues a deployment if one is needed,
                        // then lets hardware view models finish their move.
                        SystemDiagramUpdateDeploymentUtilities.MoveContentAndEnqueueDeploymentIfNeeded(
                            diagramContent, null);
                        (systemDocumentContentVM as ISystemHardwareViewModel)?.FinishMove();
                    }
                }
            }

            SystemDiagramViewModelUtilities.HandleDrop(this);
        }
        #endregion

        #region Context menu overrides
        /// <summary>
        /// Uses the source view model palette only when the diagram policy supports a context
        /// palette; otherwise no palette is offered.
        /// </summary>
        public override ContextPaletteType PaletteType =>
            SupportsContextPalette ? ContextPaletteType.SourceViewModelPalette : ContextPaletteType.None;
        #endregion

        #region Semantic overrides
        /// <summary>
        /// Acts only on committed transactions. The three rollback checks are evaluated in order
        /// with short-circuiting, so the first one that rolls back stops the rest of the handling:
        /// no deployment, layout refresh or selection follows a rollback. Deployment starts only
        /// for top-level transactions, not for nested ones. Layout refresh applies only when the
        /// policy fits nodes to the edit control and the transaction carries a layout tag.
        /// </summary>
        protected override void HandleStateChanged(object sender, TransactionEventArgs e)
        {
            base.HandleStateChanged(sender, e);
            if (e.Reason == TransactionChangeReason.Committed)
            {
                var transactionInfo = (ICompletedTransaction)e.TransactionInfo;

                // Rollback the completed reparent transaction if it changed any dirty definition references
                if (RollbackTransactionWithRevertTransactionTag(transactionInfo) ||
                    RollbackEnvoyReparentWithTagIfDocumentsNotClosed(transactionInfo, e.Reason) ||
                    RollbackDirtyDefinitionReferenceReparentIfDocumentsNotClosed(transactionInfo, e.Transactions))
                {
                    return;
                }

                // If the transaction is complete and we aren't within some other larger transaction,
                // manage that system diagram model changes should be immediately pushed to the
                // hardware device.
                if (e.Scope == TransactionScope.None)
                {
                    BeginDeployingHardwareUpdatesFromDiagram(transactionInfo, EditSite);
                }

                if (DocumentEditor != null && DiagramPolicy.FitNodesToEditControl)
                {
                    if (transactionInfo.HasTag(typeof(AutoLayoutTag)) || transactionInfo.HasTag(typeof(PerformedStackTreeLayoutTag)))
                    {
                        RefreshNodeWidths();

                        var renameProcessTag = transactionInfo.Tags.OfType<RenamedProcessesTag>().FirstOrDefault();
                        if (renameProcessTag != null)
                        {
                            RefreshRenamedChildProcessLayout(renameProcessTag.Processes);
                            // When no stacked tree layout tag is present, an already completed
                            // task is used, so the renamed content is shown without waiting.
                            Task layoutTask = transactionInfo.Tags.OfType<PerformedStackTreeLayoutTag>().FirstOrDefault()?.LayoutTask ?? Task.CompletedTask;

                            SelectionToolViewModel selectionTool = EditControl.FindTool<SelectionToolViewModel>();
                            // Keeps only renamed processes that match the system model content of
                            // a currently selected item. Selected items that are not system
                            // document content view models give null and match nothing, so only
                            // selected renamed nodes are brought into view.
                            IEnumerable<IProcess> renamedSelectionItems = renameProcessTag.Processes.Where(renamedProcess => selectionTool.SelectedItems.Any(selectedItem => ((IProvideSystemDocumentContent)(selectedItem as ISystemDocumentContentViewModel))?.SystemModelContent == renamedProcess));
                            // Started fire-and-forget, so the commit handler returns before the
                            // layout task and the show step finish.
                            AsyncHelpers.IgnoreAwait(ShowContentAfterLayoutAsync(layoutTask, renamedSelectionItems), nameof(HandleStateChanged), "C:\\dev\\_r\\2\\Source\\SystemDesign\\SystemDesign\\SystemDiagram\\Design\\SystemDiagramRootDiagramViewModel.cs", 279);
                        }
                    }
                }

                HandleNewProcessSelection((ITagCollectionOwner)transactionInfo);
            }
        }

        /// <summary>
        /// Runs a bounds-changed layout pass for every diagram content that belongs to a renamed
        /// process with a parent and that has a layout manager. Content without a layout manager is
        /// skipped. Each pass is queued through TransactWhenPossible as a recording transaction
        /// instead of running inside the commit handler.
        /// </summary>
        private void RefreshRenamedChildProcessLayout(IEnumerable<IProcess> renamedProcesses)
        {
            // If this rename came from opening a file, then the associated process diagram may not yet have been
            // opened. In that case we don't want to do a layout for the renamed process, because the process
            // diagram may have pre-configured bounds (which by default will be the (0, 0) starting position).
            IEnumerable<ISystemDiagramContent> systemDiagrams = renamedProcesses.Where(p => p.Parent != null).SelectMany(c =>
                DocumentModelUtilities.FindSystemDocumentContentManager(c).TryGetSystemDocumentContent(c, out var systemDocumentContents) ? systemDocumentContents : Enumerable.Empty<ISystemDocumentContent>()).
                OfType<ISystemDiagramContent>().
                Where(c => c.LayoutManager != null);
            foreach (var content in systemDiagrams)
            {
                TransactionManager.TransactWhenPossible("Refresh renamed child hardware", TransactionPurpose.Recording, content.LayoutManager.OnBoundsChanged);
            }
        }

        private async Task ShowContentAfterLayoutAsync(Task layoutTask, IEnumerable<ISystemModelContent> content)
        {
            // Waits for the layout to finish first, so the content is shown at its final position.
            await layoutTask;
            // Since the document edit site isn't going to be linked to the diagram if the diagram is not in the active
            // tab in the editor, check that the document is visible. This will unfortunately not work at all in the
            // dedicated mode graph, but mode graphs that have all hardware and software on a single diagram (eg the
            // project hardware diagram) will properly focus on the new node.
            if (DocumentEditor.IsVisible && SystemModelCoreUtilities.FindSystemModelFacade<IFacade>(Element) != null)
            {
                Envoy envoy = Element.ElementServices.ReferencingEnvoy;
                await SystemDiagramViewModelUtilities.ShowMatchingContentsOnDocumentAsync(content, envoy);
            }
        }

        /// <summary>
        /// Rolls back using the view models of the first revert tag only, and returns whether a
        /// revert tag was present at all.
        /// </summary>
        private bool RollbackTransactionWithRevertTransactionTag(ICompletedTransaction transactionInfo)
        {
            var tag = transactionInfo.Tags.OfType<RevertTransactionTag>().FirstOrDefault();
            bool retVal = tag != null;
            if (tag != null)
            {
                SystemDiagramViewModelUtilities.RollbackCompletedReparentTransaction(transactionInfo, tag.ViewModels, this);
            }
            return retVal;
        }

        /// <summary>
        /// Collects the dirty envoys from reparent-to-root tags that have not yet prompted, and
        /// tries to close their documents. When closing succeeds, the reparent to the root is
        /// reapplied inside the closing transaction. With no such tags the list is empty,
        /// TryCloseDocuments returns true without prompting, and nothing is undone unless the
        /// reason is Redone. When undoing, every tag is marked as prompted so its envoys are not
        /// offered for closing again, and the tagged view models are rolled back.
        /// </summary>
        private bool RollbackEnvoyReparentWithTagIfDocumentsNotClosed(ICompletedTransaction transactionInfo,
            TransactionChangeReason reason)
        {
            var tags = transactionInfo.Tags.OfType<ReparentEnvoyToRootTag>().ToList();
            var filesToClose = tags.Where(t => !t.Prompted).SelectMany(x => x.DirtyEnvoys).ToList();

            bool undo = reason == TransactionChangeReason.Redone ||
                !TryCloseDocuments(filesToClose,
                    filesToClose,
                    () => { ReapplyReparentFromTagOnDocumentsClosed(tags); });

            if (undo)
            {
                foreach (ReparentEnvoyToRootTag tag in tags)
                {
                    tag.Prompted = true;
                }

                IEnumerable<ISystemDocumentContentViewModel> systemDocumentContentsViewModels = tags.Select(t => t.ViewModel);
                SystemDiagramViewModelUtilities.RollbackCompletedReparentTransaction(transactionInfo,
                    systemDocumentContentsViewModels, this);
            }

            return undo;
        }

        /// <summary>
        /// Records which dirty envoys blocked a reparent and which view model moved. It stays out
        /// of undo and redo, and the Prompted flag is the only state that changes after
        /// construction.
        /// </summary>
        private sealed class ReparentEnvoyToRootTag : ITag
        {
            public ReparentEnvoyToRootTag(IEnumerable<Envoy> dirtyEnvoys, ISystemDocumentContentViewModel viewModel)
            {
                DirtyEnvoys = dirtyEnvoys;
                Prompted = false;
                ViewModel = viewModel;
            }

            public bool ParticipatesInUndoRedo => false;
            public IEnumerable<Envoy> DirtyEnvoys { get; }
            public bool Prompted { get; set; }
            public string TagName => "ReparentEnvoyToRootTag";
            public ISystemDocumentContentViewModel ViewModel { get; }
        }

        /// <summary>
        /// Reparents the first tag's content to a null parent through its facade. This runs only
        /// after documents were closed; the list of files to close is built from the tags, so a
        /// non-empty list means at least one tag exists.
        /// </summary>
        private void ReapplyReparentFromTagOnDocumentsClosed(IEnumerable<ReparentEnvoyToRootTag> tags)
        {
            var content = tags.First().ViewModel.SystemModelContent;
            content.FindSystemModelFacade().Reparent(content, null);
        }

        /// <summary>
        /// Applies only to undo or redo of a process reparent: the kind must equal UndoingOperation
        /// or contain the RedoingOperation flag, and a ProcessReparentTag must be present. If the
        /// reparent touched dirty definition references and the project is not closing, the user is
        /// asked to close their documents. Declining rolls back all child view models of this
        /// diagram and returns true.
        /// </summary>
        private bool RollbackDirtyDefinitionReferenceReparentIfDocumentsNotClosed(ICompletedTransaction transactionInfo,
            IEnumerable<TransactionItem> transactions)
        {
            InteractiveOperationKind kind = transactionInfo.Tags.OfType<InteractiveOperationTag>().FirstOrDefault()?.Kind ?? InteractiveOperationKind.None;
            ProcessReparentTag processReparentTag = transactionInfo.Tags.OfType<ProcessReparentTag>().FirstOrDefault();

            if ((kind == InteractiveOperationKind.UndoingOperation || kind.HasFlag(InteractiveOperationKind.RedoingOperation)) && processReparentTag != null)
            {
                var dirtyDefinitionReferences = CheckForValidOperationAndFindDirtyDefinitionReferences(transactionInfo, transactions).ToList();
                if (dirtyDefinitionReferences.Any() && !dirtyDefinitionReferences.First().Project.IsClosing)
                {
                    // The definition references themselves are the documents to close, and the
                    // dirty files found through their referenced file services are the ones the
                    // user is prompted about. This is why the two lists are passed in that order.
                    var filesToClose = dirtyDefinitionReferences.Select(x => x.QueryService<IReferencedFileService>().First())
                        .FindDirtyDefinitionReferences().ToList();

                    if (!TryCloseDocuments(dirtyDefinitionReferences, filesToClose))
                    {
                        SystemDiagramViewModelUtilities.RollbackCompletedReparentTransaction(transactionInfo, ChildViewModels, this);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true at once when there is nothing to close. Otherwise it prompts about the
        /// dirty envoys and returns false if the user declines. It then closes every document
        /// already bound to a file in the list and runs the optional extra change, all inside one
        /// recording transaction. Files with no open document are skipped.
        /// </summary>
        private bool TryCloseDocuments(IReadOnlyList<Envoy> filesToClose, IReadOnlyList<Envoy> dirtyEnvoys, Action additionalChangesToMakeOnClose = null)
        {
            if (!filesToClose.Any())
            {
                return true;
            }

            var dirtyFiles = dirtyEnvoys.Select(envoy => envoy.QueryService<IReferencedFileService>().First()).ToList();
            if (dirtyFiles.Any() && !PromptUserToDiscardEdits(dirtyFiles))
            {
                return false;
            }

            // A new transaction is begun only if necessary, so the null-conditional Commit covers
            // the case where none is returned.
            using (IActiveTransaction transaction = TransactionManager.BeginTransactionIfNecessary("Close down documents", TransactionPurpose.Recording))
            {
                var documentManager = Host.GetSharedExportedValue<IDocumentManager>();
                foreach (Envoy currentFile in filesToClose)
                {
                    Document document = documentManager.GetAlreadyBoundDocument(currentFile);
                    if (document != null)
                    {
                        documentManager.CloseDocument(document, false, null);
                    }
                }
                additionalChangesToMakeOnClose?.Invoke();
                transaction?.Commit();
            }

            return true;
        }

        #region Hardware Device Deployment

        /// <summary>
        /// Starts deploying any hardware changes the completed transaction implies. Progress is
        /// shown only when the deployment task is still running on return; a task that completed
        /// synchronously shows no progress or result.
        /// </summary>
        private void BeginDeployingHardwareUpdatesFromDiagram(ICompletedTransaction transaction, DocumentEditSite site)
        {
            Task<DeploymentResult> deploymentTask = SystemDiagramUpdateDeploymentUtilities.DeployUpdatesFromCompletedTransactionIfNeededAsync(transaction, TransactionManager);
            if (!deploymentTask.IsCompleted)
            {
                DiagramUpdateDeploymentDescriptorTag updateTag = transaction.Tags.OfType<DiagramUpdateDeploymentDescriptorTag>().FirstOrDefault();
                AsyncHelpers.IgnoreAwait(ShowSpinningProgressAndResultForDeploymentAsync(deploymentTask, updateTag, site), nameof(BeginDeployingHardwareUpdatesFromDiagram), "C:\\dev\\_r\\2\\Source\\SystemDesign\\SystemDesign\\SystemDiagram\\Design\\SystemDiagramRootDiagramViewModel.cs", 429);
            }
        }

        /// <summary>
        /// Picks progress, success and failure message formats by deployment type and fills each
        /// with the joined hardware names. The spinning progress is shown until the task ends, then
        /// the result is shown if needed. Any type other than the four listed throws
        /// InvalidOperationException inside the returned task.
        /// </summary>
        private static async Task ShowSpinningProgressAndResultForDeploymentAsync(Task<DeploymentResult> deploymentTask, DiagramUpdateDeploymentDescriptorTag tag, DocumentEditSite site)
        {
            // Yield so that we exit out of the transaction so that the operation doesn't get attached to the current
            // transaction and change the message that gets presented when undo/redo is called.
            await Task.Yield();
            string progressMessageFormat;
            string successMessageFormat;
            string failureMessageFormat;
            switch (tag.DeploymentType)
            {
                case DiagramUpdateDeploymentType.Move:
                    progressMessageFormat = LocalizedStrings.SystemDiagramCommands_MovingInProgressMessage;
                    successMessageFormat = LocalizedStrings.SystemDiagramCommands_MovingSuccessMessage;
                    failureMessageFormat = LocalizedStrings.SystemDiagramCommands_MovingFailureMessage;
                    break;
                case DiagramUpdateDeploymentType.Remove:
                    progressMessageFormat = LocalizedStrings.SystemDiagramCommands_RemovingInProgressMessage;
                    successMessageFormat = LocalizedStrings.SystemDiagramCommands_RemovingSuccessMessage;
                    failureMessageFormat = LocalizedStrings.SystemDiagramCommands_RemovingFailureMessage;
                    break;
                case DiagramUpdateDeploymentType.Add:
                    progressMessageFormat = LocalizedStrings.SystemDiagramCommands_AddingInProgressMessage;
                    successMessageFormat = LocalizedStrings.SystemDiagramCommands_AddingSuccessMessage;
                    failureMessageFormat = LocalizedStrings.SystemDiagramCommands_AddingFailureMessage;
                    break;
                case DiagramUpdateDeploymentType.Replace:
                    progressMessageFormat = LocalizedStrings.SystemDiagramCommands_ReplacingInProgressMessage;
                    successMessageFormat = LocalizedStrings.SystemDiagramCommands_ReplacingSuccessMessage;
                    failureMessageFormat = LocalizedStrings.SystemDiagramCommands_ReplacingFailureMessage;
                    break;
                default:
                    throw new InvalidOperationException();
            }
            // Joins the names with the culture's list separator plus a space; for example, names A
            // and B with a separator of "; " give "A; B".
            string hardwareString = string.Join(LocalizationHelpers.GetListSeparatorWithSpace(CultureInfo.CurrentCulture), tag.HardwareNames);
            // When no edit site is given, the selected system id passed to tracking is null.
            var operationTrackingInfo = new OperationTrackingInfo(null, deploymentTask, null, site?.ActiveDocument.GetSelectedSystemId());
            using (var progressInfo = new OperationProgressInfo(operationTrackingInfo))
            {
                progressInfo.ProgressCaption = LocalizedStrings.SystemDiagramCommands_UpdatingHardwareCaption;
                progressInfo.ProgressMessage = string.Format(CultureInfo.CurrentCulture, progressMessageFormat, hardwareString);

                progressInfo.SuccessCaption = LocalizedStrings.SystemDiagramCommands_UpdatingHardwareCaption;
                progressInfo.SuccessMessage = string.Format(CultureInfo.CurrentCulture, successMessageFormat, hardwareString);

                progressInfo.FailureCaption = LocalizedStrings.SystemDiagramCommands_UpdatingHardwareCaption;
                progressInfo.FailureMessage = string.Format(CultureInfo.CurrentCulture, failureMessageFormat, hardwareString);
                progressInfo.EditSite = site;

                await OperationProgressUtilities.ShowSpinningProgressAsync(progressInfo);
                OperationProgressUtilities.ShowOperationResultIfNeeded(progressInfo);
            }
        }
        #endregion

        /// <summary>
        /// Lazily yields the envoys touched by owner-change items that target an envoy, where the
        /// chosen owner is a null target or lies under one. A target that offers a target scope
        /// contributes each of its qualified targets that passes the dirty-definition check. Any
        /// other target contributes itself if it passes. Nothing is computed until the caller
        /// enumerates the result.
        /// </summary>
        private static IEnumerable<Envoy> DirtyDefinitionReferences(IEnumerable<TransactionItem> transactions, Func<OwnerComponentTransactionItem, Element> selectOwner)
        {
            foreach (OwnerComponentTransactionItem ownerComponentTransaction in transactions.OfType<OwnerComponentTransactionItem>()
                .Where(x => x.TargetElement is Envoy && IsTransactionReparentingForDefinitionReferenceAdditionOrRemoval(x)))
            {

                if (ownerComponentTransaction.TargetElement is ITargetScopeService targetScopeService)
                {
                    foreach (Envoy targetEnvoy in targetScopeService.Scope.AllQualifiedTargets)
                    {
                        if (IsDefinitionReferenceWithDirtyFile(targetEnvoy))
                        {
                            yield return targetEnvoy;
                        }
                    }
                }
                else if (IsDefinitionReferenceWithDirtyFile((Envoy)ownerComponentTransaction.TargetElement))
                {
                    yield return (Envoy)ownerComponentTransaction.TargetElement;
                }
            }

            bool IsTransactionReparentingForDefinitionReferenceAdditionOrRemoval(OwnerComponentTransactionItem transaction)
            {
                var parentEnvoy = (Envoy)selectOwner(transaction);
                return parentEnvoy != null && parentEnvoy.IsNullTargetOrUnderNullTarget();
            }
        }

        /// <summary>
        /// Chooses which owner to test from the transaction state. Rolled back and undo states test
        /// each item's NewOwner, rolled forward tests its OldOwner, and every other state yields no
        /// envoys.
        /// </summary>
        private static IEnumerable<Envoy> CheckForValidOperationAndFindDirtyDefinitionReferences(
            ITransactionInfo transactionInfo, IEnumerable<TransactionItem> transactions)
        {
            switch (transactionInfo.State)
            {
                case TransactionState.RolledBack:
                case TransactionState.UndoIncomplete:
                case TransactionState.UndoCompletedWithErrors:
                    return DirtyDefinitionReferences(transactions, (OwnerComponentTransactionItem t) => t.NewOwner);
                case TransactionState.RolledForward:
                    return DirtyDefinitionReferences(transactions, (OwnerComponentTransactionItem t) => t.OldOwner);
                default:
                    return Enumerable.Empty<Envoy>();
            }
        }

        /// <summary>
        /// Returns without acting when a transaction is in progress. Otherwise it handles
        /// select-after-creation tags that request selection, and rename-after-creation tags that
        /// request renaming, skipping tags with no added content. A rename tag drives both the
        /// text-edit and the parts-leaf rename paths.
        /// </summary>
        private void HandleNewProcessSelection(ITagCollectionOwner transaction)
        {
            // If group editing or some other transacting operation is in progress, defer selection until that completes
            if(TransactionManager.IsTransacting)
            {
                return;
            }
            foreach (var tag in transaction.GetTag<ProcessSelectAfterCreationTag>().Where(tag => tag.SelectAddedDocumentModel))
            {
                if (tag.AddedSystemDocumentContent != null)
                {
                    HandleProcessSelectTag(tag);
                }
            }

            foreach (var tag in transaction.GetTag<ProcessRenameAfterCreationTag>().Where(tag => tag.RenameAddedDocumentModel))
            {
                if (tag.AddedSystemDocumentContent != null)
                {
                    HandleProcessRenameTagForEditText(tag);
                    HandleProcessRenameTagForPartsLeaf(tag);
                }
            }
        }

        /// <summary>
        /// Copies the content to an array, then queues one selection per item on the view's
        /// dispatcher, so selection happens after the current commit handling and once the view
        /// models exist.
        /// </summary>
        private void HandleProcessSelectTag(ProcessSelectAfterCreationTag tag)
        {
            foreach (var documentModelContent in tag.AddedSystemDocumentContent.ToArray())
            {
                EditControl.View.Dispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid,
                    () => EditControl.FindTool<SelectionToolViewModel>()?.SelectItem((Element)documentModelContent, true), nameof(HandleProcessSelectTag));
            }
        }

        /// <summary>
        /// For each added item, queued on the dispatcher, finds the view model of the model
        /// element. If it is a hardware view model, waits up to the timeout for its text to become
        /// non-empty, then starts text editing with the text tool. Items with other view models, or
        /// whose text stays empty, are not edited.
        /// </summary>
        private void HandleProcessRenameTagForEditText(ProcessRenameAfterCreationTag tag)
        {
            foreach (var documentModelContent in tag.AddedSystemDocumentContent.ToArray())
            {
                EditControl.View.Dispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, async () =>
                {
                    IElementViewModel elementViewModel = EditControl
                        .FindTool<SelectionToolViewModel>()?.Designer.TryGetViewModelForModel((Element)documentModelContent);
                    if (elementViewModel is ISystemHardwareViewModel editTextViewModel)
                    {
                        bool readyToRename = await tag.WaitUntilCanRenameAsync(RenameTimeoutMilliseconds,
                            () => !string.IsNullOrEmpty(editTextViewModel.Text));
                        if (readyToRename)
                        {
                            editTextViewModel.EditText(TextToolViewModel.GetTextTool(editTextViewModel));
                        }
                    }
                }, nameof(HandleProcessRenameTagForEditText));
            }
        }

        /// <summary>
        /// Makes the content visible first, synchronously, so the parts leaf view can exist by the
        /// time the queued action looks it up. It then waits for the text box to have text, focuses
        /// it and selects the file name without its extension. For example, "Main.gvi" gives a
        /// length of 4, so only "Main" is selected.
        /// </summary>
        private void HandleProcessRenameTagForPartsLeaf(ProcessRenameAfterCreationTag tag)
        {
            foreach (var documentModelContent in tag.AddedSystemDocumentContent.ToArray())
            {
                DocumentModelUtilities.EnsureVisible(documentModelContent);
                EditControl.View.Dispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, async () =>
                {
                    if (EditControl.FindTool<SelectionToolViewModel>()?.Designer
                        .TryGetViewModelForModel((Element)documentModelContent) is SystemHardwarePartsLeafViewModel partLeafViewModel
                        && partLeafViewModel.Content is TextBox textBox)
                    {

                        bool readyToRename = await tag.WaitUntilCanRenameAsync(RenameTimeoutMilliseconds,
                            () => !string.IsNullOrEmpty(textBox.Text));

                        if (readyToRename)
                        {
                            int selectionLength = LongPath.GetFileNameWithoutExtension(textBox.Text).Length;

                            if (selectionLength >= 0)
                            {
                                textBox.Focus();
                                textBox.SelectionStart = 0;
                                textBox.SelectionLength = selectionLength;
                            }
                        }
                    }
                }, nameof(HandleProcessRenameTagForPartsLeaf));
            }
        }

        /// <summary>
        /// Calls the base only while an edit control is attached; the same guard is used for
        /// component removal and property changes below.
        /// </summary>
        protected override void HandleAtomicActionComplete(object sender, AtomicActionCompleteEventArgs args)
        {
            //This model still exists on the EditControl but we've changed Views and are no longer connected
            if (EditControl != null)
            {
                base.HandleAtomicActionComplete(sender, args);
            }
        }

        /// <summary>
        /// Ignores additions once the edit control is gone. Otherwise it applies the base handling
        /// and then reassigns Z order for every child, not only the added one.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            if (EditControl == null)
            {
                //Do not propagate changes for model elements if the edit control has been closed - CR 285071
                return;
            }
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            UpdateZOrder();
        }

        /// <summary>
        /// Gives each child whose view qualifies a Z index based on its element's position in the
        /// diagram's components.
        /// </summary>
        private void UpdateZOrder()
        {
            foreach (var childViewModel in ChildViewModels)
            {
                if (ShouldUpdateZIndex(childViewModel.View))
                {
                    SetZIndex(childViewModel);
                }
            }
        }

        /// <summary>
        /// Skips null visuals, views at the topmost value and views below -1, so only views from -1
        /// up to just below the topmost value are renumbered.
        /// </summary>
        private bool ShouldUpdateZIndex(PlatformVisual view)
        {
            if (view == PlatformVisual.NullVisual)
            {
                return false;
            }

            return !IsTopmost(view) && !IsUnaffectedByZOrder(view);
        }

        private bool IsTopmost(PlatformVisual view) => System.Windows.Controls.Panel.GetZIndex((FrameworkElement)view) == 1073741823;

        private bool IsUnaffectedByZOrder(PlatformVisual view) => System.Windows.Controls.Panel.GetZIndex((FrameworkElement)view) < -1;

        /// <summary>
        /// Uses the element's index in Components. For example, the third component gets index 2,
        /// and an element not found gets -1.
        /// </summary>
        private void SetZIndex(IViewElementViewModel viewModel)
        {
            int insertionIndex = Element.Components.IndexOf(x => x == viewModel.Element);
            SystemDiagramZIndexHelper.SetZIndex(viewModel.View, insertionIndex);
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            //This model still exists on the EditControl but we've changed Views and are no longer connected
            if (EditControl != null)
            {
                base.ComponentRemoved(owner, oldComponent, transactionItem);
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            //This model still exists on the EditControl but we've changed Views and are no longer connected
            if (EditControl != null)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        /// <summary>
        /// Builds the menu only when this view model is the source and the policy supports design
        /// commands. A right-click on a hardware arrow shows only the arrow's own commands.
        /// Everywhere else the general diagram menu is built: an optional comment command, Show
        /// Errors, gridlines, hardware matching for system design definitions, Add Hardware and
        /// document properties, with separators between groups.
        /// </summary>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            if (args.ViewModelSource != this || !DiagramPolicy.SupportsDesignCommands)
            {
                return;
            }

            DesignerHitTest hitTest = EditControl.GetCurrentHitTest(args.Position);
            if (hitTest.ClosestSelectableView != null)
            {
                if (hitTest.ClosestSelectable is SystemHardwareArrowViewModel hardwareArrowViewModel)
                {
                    // The mouse position is taken relative to the arrow's view and then offset by
                    // the arrow's Left and Top, so it can be compared with the arrow's bounds. For
                    // example, Left 100, Top 50, width 40, height 20 and a point of (10, 5) in the
                    // view give (110, 55), which lies inside.
                    SMRect hitBounds = new SMRect(hardwareArrowViewModel.Left, hardwareArrowViewModel.Top,
                        hardwareArrowViewModel.Width, hardwareArrowViewModel.Height);
                    SMPoint mousePositionInHitBounds = args.Position.GetPosition(hitTest.ClosestSelectableView);
                    SMPoint actual = new SMPoint(mousePositionInHitBounds.X + hitBounds.Left,
                        mousePositionInHitBounds.Y + hitBounds.Top);
                    if (hitBounds.Contains(actual))
                    {
                        hardwareArrowViewModel.BuildArrowContextMenuCommands(ref args);
                        return;
                    }
                }
            }

            if (SupportsDecorations)
            {
                args.Add(CommonContextMenuCommands.AddCommentToSpecificDiagram.SetParameter(args.Position));
            }

            args.Add(CommandHelpers.SeparatorItem);
            // Wraps the Show Errors command to give it this diagram's label while keeping its
            // execute logic, images and unique id.
            args.Add(new ShellRelayCommand((p, host, site) => DocumentCommands.ShowErrors.Execute(p),
                        (p, host, site) => DocumentCommands.ShowErrors.CanExecute(p))
            {
                LabelTitle = LocalizedStrings.SystemDiagramCommands_ShowErrorsLabelTitle,
                LargeImageSource = DocumentCommands.ShowErrors.LargeImageSource,
                SmallImageSource = DocumentCommands.ShowErrors.SmallImageSource,
                UniqueId = DocumentCommands.ShowErrors.UniqueId
            });
            args.Add(DocumentCommands.ShowGridlines);
            if (this.Element.Definition is SystemDesignDefinition)
            {
                args.Add(CommandHelpers.SeparatorItem);
                args.Add(CommonContextMenuCommands.EnableHardwareMatching);
                args.Add(CommonContextMenuCommands.DisableHardwareMatching);
            }
            args.Add(CommandHelpers.SeparatorItem);
            args.Add(CommonContextMenuCommands.ShowAddHardwareDialog);
            args.Add(CommandHelpers.SeparatorItem);
            args.Add(DocumentCommands.ShowDocumentPropertiesCommand);
        }

        /// <summary>
        /// Replaces Select All: routing starts from the first active selection or, failing that,
        /// the first child view model. The command is marked handled only when one of these exists.
        /// </summary>
        protected override IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                return new CommandBinding[]
                {
                    new CommandBinding(DocumentCommands.SelectAll, (sender, args) =>
                    {
                        IViewModel selectAllViewModel = EditSite?.ActiveSelection?.FirstOrDefault() ?? ChildViewModels.FirstOrDefault();
                        if (selectAllViewModel != null)
                        {
                            RouteSelectAllCommandStartingAt(((ElementViewModel)selectAllViewModel).Element);
                            args.Handled = true;
                        }
                    })
                };
            }
        }

        /// <summary>
        /// A null element falls back to the root model. Otherwise the loop climbs the owner chain
        /// until it reaches an element that participates in Select All, and that element's
        /// selectable content is selected.
        /// </summary>
        public void RouteSelectAllCommandStartingAt(Element initiallySelectedElement)
        {
            // It is possible that the initiallySelectedElement is null if there are no selections or there are viewmodels
            // but none of their underlying models could be found. In that case we should default to the root diagram's
            // selection logic
            IParticipatesInSelectAll target = initiallySelectedElement == null
                ? (IParticipatesInSelectAll)Model
                : initiallySelectedElement as IParticipatesInSelectAll;

            while (target == null)
            {
                initiallySelectedElement = initiallySelectedElement.Owner;
                target = initiallySelectedElement as IParticipatesInSelectAll;
            }

            EditControl.FindTool<SelectionToolViewModel>()?.SelectItems(target.SelectableContent);
        }

        /// <summary>
        /// These capability flags come from the diagram policy, so the first read triggers the lazy
        /// policy lookup.
        /// </summary>
        public bool SupportsWireEditing => DiagramPolicy.SupportsWireEditing;
        public bool SupportsDecorations => DiagramPolicy.SupportsDecorations;
        private bool SupportsContextPalette => DiagramPolicy.SupportsContextPalette;
        #endregion

        /// <summary>
        /// True only for a definition-reference envoy that is not detached or detaching and that
        /// has at least one referenced file service; non-envoy elements return false.
        /// </summary>
        internal static bool IsDefinitionReferenceWithDirtyFile(Element element) => (element as Envoy)?.IsDefinitionReferenceEnvoy() == true && !element.IsDetachedOrDetaching() &&
            element.QueryService<IReferencedFileService>().Any();

        /// <summary>
        /// Marks a committed transaction for rollback and stays out of undo and redo. The view
        /// models are copied into a list at construction, so later changes to the source sequence
        /// do not affect the rollback.
        /// </summary>
        private sealed class RevertTransactionTag : ITag
        {
            public RevertTransactionTag(IEnumerable<ISystemDocumentContentViewModel> viewModel)
            {
                ViewModels = viewModel.ToList();
            }

            public IReadOnlyList<ISystemDocumentContentViewModel> ViewModels { get; }
            public bool ParticipatesInUndoRedo => false;
            public string TagName => nameof(RevertTransactionTag);
        }
    }
}
