/*
 * Runs the root canvas of a system diagram editor: it handles drag and drop, undoes drops that are
 * not allowed, starts hardware deployment after commits, and builds the canvas context menu.
 * During a drag, UpdatePositions moves the elements and records the lock state once per composite
 * transaction. FinishPlacement then adds tags to that same transaction: a revert tag for locked or
 * software content, or a reparent tag when dirty definition files are involved. When the
 * transaction manager raises HandleStateChanged, three rollback checks run in a fixed order and
 * read those tags. Only when none of them rolls back does a commit start deployment and the select
 * or rename of newly added content. The diagram policy is resolved lazily and backs the
 * SupportsWireEditing, ShowGraphicalBackground and SupportsDecorations properties.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.Design.ToolsPalette;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram;
using NationalInstruments.SCT;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel.Envoys;


namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class SystemDiagramRootDiagramViewModel : RootDiagramViewModel
    {
        public SystemDiagramRootDiagramViewModel(RootDiagram diagram)
            : base(diagram)
        {
            // The lambda runs on the first read of _diagramPolicy.Value, so DocumentEditor is read
            // at that point and not during construction; the cast requires the editor to be a
            // SystemDiagramEditControl.
            _diagramPolicy = new Lazy<IDiagramPolicy>(() => DiagramPolicy.GetAttachedPolicy<IDiagramPolicy>((SystemDiagramEditControl)DocumentEditor));
        }

        #region Document Close

        /// <summary>
        /// Returns whether the caller may go on closing the documents behind dirtyFiles. If any
        /// file is new and unsaved, the user gets an OK-only notice and the result is false.
        /// Otherwise the user is asked to discard the changes, and the result is true only when
        /// they press the discard (OK) button.
        /// </summary>
        private bool PromptUserToDiscardEdits(IReadOnlyList<IReferencedFileService> dirtyFiles)
        {
            if (dirtyFiles.Any(envoy => envoy.Envoy.IsNewAndUnsaved))
            {
                var message = new NIMessageBox();
                // Exactly one dirty file gets a singular message that names it by the last part of
                // its envoy name; two or more files get generic plural text and a plural caption.
                if (dirtyFiles.Count == 1)
                {
                    message.MessageBoxText = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.UnableToCompleteOperationDueToUnsavedEdits_MessageFormat, dirtyFiles.First().Envoy.Name.Last);
                    message.Caption = LocalizedStrings.CloseDocument_DialogTitle;
                }
                else
                {
                    message.MessageBoxText = LocalizedStrings.UnableToCompleteOpreationDueToUnsavedEdits_Message;
                    message.Caption = LocalizedStrings.CloseDocuments_DialogTitle;
                }
                message.Button = NIMessageBoxButton.OK;
                message.Show();
                // The OK-only box offers no way to continue, so the result is false whichever way
                // the box is dismissed.
                return false;
            }
            else
            {
                var message = new NIMessageBox();
                if (dirtyFiles.Count == 1)
                {
                    message.MessageBoxText = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DiscardUnsavedChangesPrompt_MessageFormat, dirtyFiles.First().Envoy.Name.Last);
                    message.Caption = LocalizedStrings.CloseDocument_DialogTitle;
                }
                else
                {
                    message.MessageBoxText = LocalizedStrings.DiscardChangesAndContinue_Message;
                    message.Caption = LocalizedStrings.CloseDocuments_DialogTitle;
                }
                message.Button = NIMessageBoxButton.OKCancel;
                message.OkayButtonText = LocalizedStrings.DiscardChangesAndContinue_ButtonText;
                // Cancel, or closing the box any other way, yields a result other than OK, so only
                // an explicit discard returns true.
                var response = (MessageBoxResult)message.Show();
                return response == MessageBoxResult.OK;
            }
        }
        #endregion Document Close

        #region Drag/Drop Operations

        /// <summary>
        /// Returns true if the root diagram can be a destination for the given infos.
        /// Determines whether the root diagram can be a valid drag-drop target.
        /// </summary>
        /// <param name="infos">The collection of ReparentingInformation of types that must be supported by the destination.</param>
        /// <returns>True if all ReparentingInformation in infos can be a child of a root diagram; otherwise, false.</returns>
        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Every drop target request is accepted, including an empty one. Locked or software
            // content is not refused here; FinishPlacement tags such drops and HandleStateChanged
            // rolls them back afterwards.
            return true;
        }

        /// <summary>
        /// Returns the location of any adorner that's to be drawn in response to a potential drag-drop operation over this diagram.
        /// </summary>
        /// <param name="infos">The information about the element(s) that is (are) dragging over the destination.</param>
        /// <returns>Adorner Collection of the various adorners</returns>
        [SuppressMessage(FxCop.RuleCategories.Reliability, FxCop.RuleIdentifiers.AvoidExcessiveComplexity, Justification = "Once any of the elements are null, we want to stop -- it doesn't make sense to provide any of the adorners.")]
        public override IEnumerable<Adorner> GetBoundsChangeAdorners(IEnumerable<ReparentingInformation> infos)
        {
            // UpdatePositions adds this tag on the first position update of the active composite
            // transaction. Before that the tag is null and no adorner is produced.
            var dragLockTag = TagCollectionHelpers.GetFirstTag<DragLockStatusTransactionTag>(TransactionManager.ActiveCompositeTransaction);
            // HasAdorner is set before the yield, so the locked message is produced at most once
            // per transaction, however often the drag queries for adorners. Because this is an
            // iterator, the flag changes only when the caller actually enumerates the result.
            if (dragLockTag != null && dragLockTag.IsLocked && !dragLockTag.HasAdorner && infos.Any())
            {
                // The message is placed at the new point of the first dragged element, converted
                // into this diagram's view coordinates.
                var topMost = infos.First();
                var adorner = new RepositionableTextMessageAdorner(View)
                {
                    Message = LocalizedStrings.CannotDrag_LockedMessage,
                    Position = topMost.NewPoint.GetPosition(View)
                };
                dragLockTag.HasAdorner = true;
                yield return adorner;
            }
        }

        /// <summary>
        /// Implementation actually performs the operation necessary to update the positions of elements that are being dropped on the diagram.
        /// </summary>
        /// <param name="infos">An list of reparenting informations to be updated.</param>
        public override void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
            // The elements move first. The lock query then runs only if the transaction has no tag
            // of this name yet, so later position updates in the same drag reuse the lock state
            // found on the first update.
            DesignerSurfaceProperties.MoveElementsOnPanel(infos);
            if (!TransactionManager.ActiveCompositeTransaction.HasTag("DragLockStatusTransactionTag"))
            {
                // Only view models that provide system document content take part in the lock
                // query; other dragged elements are ignored.
                var tag = new DragLockStatusTransactionTag(LockStatus.Query(infos.Select(x => x.ViewModel).OfType<IProvideSystemDocumentContent>()).IsLocked);
                TransactionManager.ActiveCompositeTransaction.AddTag(tag);
            }
        }


        /// <summary>
        /// Do any final cleanup work after an element has been dropped on the diagram.
        /// Called before any drag-drop event has had its event handling sign-off called.
        /// </summary>
        /// <param name="infos">The collection of ReparentingInformation objects for the drop.</param>
        [SuppressMessage(FxCop.RuleCategories.Reliability, FxCop.RuleIdentifiers.AvoidExcessiveComplexity, Justification = "Looking only at the dropped panel hardware, we need to handle the scenario when we are completing a specific underlying operation.")]
        public override void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
            // The base placement runs before the checks below, so each check sees the drop after
            // the base class has completed it.
            base.FinishPlacement(infos);

            foreach (var reparentInfo in infos)
            {
                // do this after the drop has completed
                var viewModel = reparentInfo.ViewModel as ISystemDocumentContentViewModel;
                var element = viewModel?.SystemModelContent;
                // A dropped software item reverts the whole drop. Every dragged view model is
                // tagged for rollback, and the early return also skips HandleDrop.
                if (element != null && element.IsKind<SoftwareKind>())
                {
                    var toTrack = infos.Select(x => x.ViewModel as ISystemDocumentContentViewModel).ToArray();
                    TransactionManager.ActiveCompositeTransaction.AddTag(new RevertTransactionTag(toTrack));
                    return;
                }

                // The null-coalescing default means a null view model counts as not movable.
                if (viewModel?.CanMove() ?? false)
                {
                    // Only content that already has a parent goes through the lock and
                    // dirty-definition checks; content with no parent goes straight to the move
                    // step below.
                    if (((IProvideSystemDocumentContent)viewModel).SystemModelContent?.Parent != null)
                    {
                        var envoy = ((IProvideSystemDocumentContent)viewModel).SystemModelContent.GetAssociatedEnvoy();
                        var tag = TransactionManager.ActiveCompositeTransaction.GetFirstTag<DragLockStatusTransactionTag>();
                        // The lock state recorded by UpdatePositions stops the move. All dragged
                        // system content is tagged for rollback, and the loop ends before
                        // HandleDrop runs.
                        if (tag != null && tag.IsLocked)
                        {
                            var vms = infos.Select(x => x.ViewModel).OfType<ISystemDocumentContentViewModel>();
                            TransactionManager.ActiveCompositeTransaction.AddTag(new RevertTransactionTag(vms));
                            return;
                        }
                        else if (envoy != null)
                        {
                            // If the moved content references definition files with unsaved edits,
                            // the move is not applied here. The envoys and the view model go into
                            // a tag instead. HandleStateChanged later asks the user to close those
                            // documents and then either reapplies the reparent to the root or
                            // rolls the drop back. The continue skips the move for this element
                            // only.
                            var dirtyDefinitionReferences = envoy.QueryService<IReferencedFileService>().FindDirtyDefinitionReferences().ToList();
                            if (dirtyDefinitionReferences.Any())
                            {
                                (viewModel as ISystemHardwareViewModel)?.FinishMove();
                                TransactionManager.ActiveCompositeTransaction.AddTag(new ReparentEnvoyToRootTag(dirtyDefinitionReferences, viewModel));
                                continue;
                            }
                        }
                    }

                    // Elements that are not ISystemDiagramContent are not moved at this step.
                    var systemDiagramContent = reparentInfo.Element as ISystemDiagramContent;
                    if (systemDiagramContent != null)
                    {
                        // The content move, plus any deployment it needs, happens first;
                        // FinishMove then ends the view model's move state.
                        systemDiagramContent.MoveContentAndEnqueueDeploymentIfNeeded();
                        (viewModel as ISystemHardwareViewModel)?.FinishMove();
                    }
                }
            }

            // Runs only when no element caused an early return above.
            SystemDiagramViewModelUtilities.HandleDrop(this);
        }

        #endregion Drag/Drop Operations

        /// <summary>
        /// Each read creates a new image data object with the system explorer background vector.
        /// </summary>
        public NineGridData GraphicalBackground => new ViewModelImageData(this)
        {
            VectorSource = SystemDiagramDesignImages.SystemExplorerBackground.Value
        };

        #region Reverting Transaction For Denied Reparenting

        /// <summary>
        /// Carries dirty definition envoys from FinishPlacement to
        /// RollBackEnvoyReparentWithTagIfDocumentsNotClosed. Prompted starts false and is set to
        /// true once a rollback happens, so the envoys of that tag are not offered for closing
        /// again.
        /// </summary>
        private class ReparentEnvoyToRootTag : ITag
        {
            public ReparentEnvoyToRootTag(IEnumerable<Envoy> dirtyEnvoys, ISystemDocumentContentViewModel viewModel)
            {
                DirtyEnvoys = dirtyEnvoys;
                Prompted = false;
                ViewModel = viewModel;
            }

            public IEnumerable<Envoy> DirtyEnvoys { get; }

            public bool Prompted { get; set; }

            public ISystemDocumentContentViewModel ViewModel { get; }

            public bool ParticipatesInUndoRedo => false;

            public string TagName => LocalizationHelpers.NotLocalized("ReparentEnvoyToRootTag");
        }

        /// <summary>
        /// The view models are copied with ToList when the tag is built, so
        /// RollBackCompletedTransaction later works on a fixed list no matter what happens to the
        /// source sequence.
        /// </summary>
        private class RevertTransactionTag : ITag
        {
            public RevertTransactionTag(IEnumerable<ISystemDocumentContentViewModel> viewModel)
            {
                ViewModels = viewModel.ToList();
            }

            public IReadOnlyList<ISystemDocumentContentViewModel> ViewModels { get; }

            public bool ParticipatesInUndoRedo => false;

            public string TagName => LocalizationHelpers.NotLocalized("RevertTransactionTag");
        }

        #endregion Reverting Transaction For Denied Reparenting

        #region Transaction Changed Handling
        /// <summary>
        /// The order is significant. Each rollback check returns as soon as it rolls back, so a
        /// reverted transaction never reaches the deployment or selection handling below. The base
        /// handler runs first in every case.
        /// </summary>
        protected override void HandleStateChanged(object sender, TransactionEventArgs e)
        {
            base.HandleStateChanged(sender, e);
           
            // by this point all transactions have been executed / rolled back
            // if the reason is pop from redo stack, then that stack is empty
            if(RollBackTransactionWithRevertTransactionTag(e.TransactionInfo))
            {
                return;
            }

            if(RollBackEnvoyReparentWithTagIfDocumentsNotClosed(e.TransactionInfo, e.Reason))
            {
                return;
            }

            if(RollBackDirtyDefinitionReferenceReparentIfDocumentsNotClosed(e.TransactionInfo, e.Transactions))
            {
                // we rolled back so don't want to execute more logic
                return;
            }

            // Only commits get further handling. Deployment starts only for top-level
            // transactions, while the process selection runs at any scope but returns early of its
            // own accord while a transaction is still open.
            if (e.Reason == TransactionChangeReason.TransactionCommit)
            {
                var committed = (ICompletedTransaction)e.TransactionInfo;
                if (e.Scope == TransactionScope.TopLevel)
                {
                    BeginDeployingHardwareUpdatesFromDiagram(committed, EditSite);
                }

#pragma warning disable 618
                HandleNewProcessSelection(committed);
#pragma warning restore 618
            }
        }

        /// <summary>
        /// Returns whether a RevertTransactionTag was present; when one is present, the rollback
        /// has already been done by the time this returns.
        /// </summary>
        private bool RollBackTransactionWithRevertTransactionTag(ITransactionInfo transactionInfo)
        {
            var tag = transactionInfo.GetFirstTag<RevertTransactionTag>();
            var hasTag = tag != null;
            if (tag != null)
            {
                RollBackCompletedTransaction(transactionInfo, tag.ViewModels);
            }
            return hasTag;
        }

        /// <summary>
        /// Rolls back through the given transaction and clears the redo stack, so the reverted
        /// change cannot be redone. Afterwards the move state of the affected hardware view models
        /// is restored.
        /// </summary>
        private void RollBackCompletedTransaction(ITransactionInfo transactionInfo, IEnumerable<IElementViewModel> viewModelsToRestore)
        {
            var completedTransaction = transactionInfo as ICompletedTransaction;
            TransactionManager.RollbackThroughTransaction(completedTransaction);
            TransactionManager.ClearRedoStack();
            var viewModels = viewModelsToRestore.OfType<ISystemHardwareViewModel>().ToList();
            // All() is true for an empty list. For example, a revert tag holding no hardware view
            // models still makes every top-level hardware item's add buttons hit-testable again.
            if (viewModels.All(x => x.ParentViewModel == null))
            {
                // rolling a move back to top-level; we need to show some adorners
                EnableRootHardwareAddButtons();
            }
            // Each restored hardware view model gets FinishMove, whether or not it ended up at the
            // top level.
            foreach (var viewModel in viewModels)
            {
                viewModel.FinishMove();
            }
        }

        private void EnableRootHardwareAddButtons()
        {
            foreach (var topLevelModel in ChildViewModels.OfType<SystemHardwareViewModel>())
            {
                topLevelModel.AddButtonsHitTestVisible = true;
            }
        }

        /// <summary>
        /// Returns true when it rolled the transaction back. Only tags that have not been prompted
        /// yet supply envoys to close, so the user is not asked twice about the same reparent.
        /// </summary>
        private bool RollBackEnvoyReparentWithTagIfDocumentsNotClosed(ITransactionInfo transactionInfo, TransactionChangeReason reason)
        {
            var tags = transactionInfo.Tags.OfType<ReparentEnvoyToRootTag>().ToList();
            var allEnvoysInTags = tags.Where(t => !t.Prompted).SelectMany(x => x.DirtyEnvoys).ToList();

            // A redo pop of a tagged transaction always rolls back, with no prompt. Otherwise the
            // rollback happens only when the user refuses to close the documents. If they agree,
            // the reparent is reapplied inside the close transaction.
            var resultToReturn = tags.Any() && (reason == TransactionChangeReason.TransactionRedoPopped
                || !TryCloseDocuments(allEnvoysInTags, allEnvoysInTags, () => ReapplyReparentFromTagOnDocumentsClosed(tags)));
            // Tags are marked as prompted before the rollback, so any later pass over this
            // transaction's tags finds no envoys and does not prompt again.
            if (resultToReturn)
            {
                foreach (var tag in tags)
                {
                    tag.Prompted = true;
                }
                var reparentViewModels = tags.Select(t => t.ViewModel);
                RollBackCompletedTransaction(transactionInfo, reparentViewModels);
            }
            return resultToReturn;
        }

        /// <summary>
        /// Runs inside the transaction that closes the documents, after they are closed. Only the
        /// first tag's content is reparented, and null is passed as the new parent.
        /// </summary>
        private void ReapplyReparentFromTagOnDocumentsClosed(IEnumerable<ReparentEnvoyToRootTag> tags)
        {
            // Engage in transaction with new document model owner.
            var element = tags.First().ViewModel.SystemModelContent;
            element.FindSystemModelFacade().Reparent(element, null);
        }
        #endregion Transaction Changed Handling
#pragma warning restore 618

        #region Move Hardware With Definition Dependency During Move Validation

        /// <summary>
        /// Applies only when the transaction carries both an InteractiveOperationTag and a
        /// ProcessReparentTag. The operation must be exactly Move, or any kind that includes the
        /// Drop flag; Move is compared for equality while Drop is tested as a flag.
        /// </summary>
        private bool RollBackDirtyDefinitionReferenceReparentIfDocumentsNotClosed(ITransactionInfo transactionInfo, IEnumerable<TransactionItem> transactions)
        {
            var interactiveTag = transactionInfo.GetFirstTag<InteractiveOperationTag>();
            var processReparentTag = transactionInfo.GetFirstTag<ProcessReparentTag>();
            if (interactiveTag != null)
            {
                if (interactiveTag.Kind == InteractiveOperationKind.Move || interactiveTag.Kind.HasFlag(InteractiveOperationKind.Drop))
                {
                    if (processReparentTag != null) // if the operation isn't something we're concerned with then it is null
                    {
                        var filesToClose = CheckForValidOperationAndFindDirtyDefinitionReferences(transactionInfo, transactions).ToList();
                        // The prompt is skipped when there is nothing to close or when the first
                        // file's project is already closing.
                        if (filesToClose.Any() && !filesToClose.First().Project.IsClosing)
                        {
                            // The dirty envoys come from the first IReferencedFileService of each
                            // file that is to be closed.
                            var dirtyEnvoys = filesToClose.Select(x => x.QueryService<IReferencedFileService>().First()).FindDirtyDefinitionReferences().ToList();
                            var canCloseDocuments = TryCloseDocuments(filesToClose, dirtyEnvoys);
                            if (!canCloseDocuments)
                            {
                                // If the user does not agree to close, the transaction is rolled
                                // back and every child view model is passed in to have its move
                                // state restored.
                                RollBackCompletedTransaction(transactionInfo, ChildViewModels);
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when closing may go ahead. An empty filesToClose returns true at once, with
        /// no prompt and without running additionalChangesToMakeOnClose. The user is prompted only
        /// when dirty referenced file services exist, and refusing returns false before any
        /// document is closed.
        /// </summary>
        private bool TryCloseDocuments(IReadOnlyList<Envoy> filesToClose, IReadOnlyList<Envoy> dirtyEnvoys, Action additionalChangesToMakeOnClose = null)
        {
            if (!filesToClose.Any())
            {
                return true;
            }
            var referencedFileServices = dirtyEnvoys.Select(envoy => envoy.QueryService<IReferencedFileService>().First()).ToList();
            if (referencedFileServices.Any() && !PromptUserToDiscardEdits(referencedFileServices))
            {
                return false;
            }
            // The null-conditional Commit shows that this call can return null; in that case
            // nothing is committed here.
            using (var transactionIfNecessary = TransactionManager.BeginTransactionIfNecessary("Close down documents", TransactionPurpose.Other))
            {
                var documentManager = Host.GetSharedExportedValue<IDocumentManager>();
                foreach (var envoy in filesToClose)
                {
                    // Envoys with no document currently bound to them are skipped rather than
                    // opened.
                    var document = documentManager.GetAlreadyBoundDocument(envoy);
                    if (document != null)
                    {
                        documentManager.CloseDocument(document, suspendPanelClose: false);
                    }
                }
                // Runs after all documents are closed, inside the same transaction, so the
                // reparent is recorded together with the closes.
                additionalChangesToMakeOnClose?.Invoke();

                transactionIfNecessary?.Commit();
            }
            return true;
        }

        /// <summary>
        /// If the deployment task has already completed when it is returned, no progress UI is
        /// shown. Otherwise the progress display is started without being awaited.
        /// </summary>
        private void BeginDeployingHardwareUpdatesFromDiagram(ICompletedTransaction transaction, DocumentEditSite site)
        {
            var deploymentTask = SystemDiagramUpdateDeploymentUtilities.DeployUpdatesFromCompletedTransactionIfNeededAsync(transaction, TransactionManager);
            if (!deploymentTask.IsCompleted)
            {
                var tag = transaction.GetFirstTag<DiagramUpdateDeploymentDescriptorTag>();
                ShowSpinningProgressAndResultForDeploymentAsync(deploymentTask, tag, site).IgnoreAwait();
            }
        }

        /// <summary>
        /// Shows a spinning progress indicator for the deployment, and then its result, with
        /// messages chosen by the kind of deployment.
        /// </summary>
        private static async Task ShowSpinningProgressAndResultForDeploymentAsync(Task<DeploymentResult> deploymentTask, DiagramUpdateDeploymentDescriptorTag tag, DocumentEditSite site)
        {
            // Task.Yield hands control back first, so BeginDeployingHardwareUpdatesFromDiagram
            // returns before any of the message setup below runs.
            await Task.Yield();
            string hardwareNames;
            string progressFormat;
            string successFormat;
            string failureFormat;
            switch (tag.DeploymentType)
            {
                case DiagramUpdateDeploymentType.Move:
                    // The hardware names are joined with the culture's list separator plus a
                    // space; with a comma separator, the names A and B become "A, B".
                    hardwareNames = string.Join(LocalizationHelpers.GetListSeparatorWithSpace(CultureInfo.CurrentCulture), tag.HardwareNames);
                    progressFormat = LocalizedStrings.SystemDiagramCommands_MovingInProgressMessage;
                    successFormat = LocalizedStrings.SystemDiagramCommands_MovingSuccessMessage;
                    failureFormat = LocalizedStrings.SystemDiagramCommands_MovingFailureMessage;
                    break;
                case DiagramUpdateDeploymentType.Remove:
                    hardwareNames = string.Join(LocalizationHelpers.GetListSeparatorWithSpace(CultureInfo.CurrentCulture), tag.HardwareNames);
                    progressFormat = LocalizedStrings.SystemDiagramCommands_RemovingInProgressMessage;
                    successFormat = LocalizedStrings.SystemDiagramCommands_RemovingSuccessMessage;
                    failureFormat = LocalizedStrings.SystemDiagramCommands_RemovingFailureMessage;
                    break;
                case DiagramUpdateDeploymentType.Add:
                    hardwareNames = string.Join(LocalizationHelpers.GetListSeparatorWithSpace(CultureInfo.CurrentCulture), tag.HardwareNames);
                    progressFormat = LocalizedStrings.SystemDiagramCommands_AddingInProgressMessage;
                    successFormat = LocalizedStrings.SystemDiagramCommands_AddingSuccessMessage;
                    failureFormat = LocalizedStrings.SystemDiagramCommands_AddingFailureMessage;
                    break;
                case DiagramUpdateDeploymentType.Replace:
                    hardwareNames = string.Join(LocalizationHelpers.GetListSeparatorWithSpace(CultureInfo.CurrentCulture), tag.HardwareNames);
                    progressFormat = LocalizedStrings.SystemDiagramCommands_ReplacingInProgressMessage;
                    successFormat = LocalizedStrings.SystemDiagramCommands_ReplacingSuccessMessage;
                    failureFormat = LocalizedStrings.SystemDiagramCommands_ReplacingFailureMessage;
                    break;
                default:
                    // A deployment type not listed above throws inside this task instead of
                    // showing a progress display.
                    throw new InvalidOperationException();
            }

            var progressInfo = new OperationProgressInfo(deploymentTask)
            {
                ProgressCaption = LocalizedStrings.SystemDiagramCommands_UpdatingHardwareCaption,
                ProgressMessage = string.Format(CultureInfo.CurrentCulture, progressFormat, hardwareNames),
                SuccessCaption = LocalizedStrings.SystemDiagramCommands_UpdatingHardwareCaption,
                SuccessMessage = string.Format(CultureInfo.CurrentCulture, successFormat, hardwareNames),
                FailureCaption = LocalizedStrings.SystemDiagramCommands_UpdatingHardwareCaption,
                FailureMessage = string.Format(CultureInfo.CurrentCulture, failureFormat, hardwareNames),
                EditSite = site
            };
            // The progress display is awaited first. Reading Result afterwards blocks until the
            // deployment finishes if it has not already, and rethrows if the task faulted.
            await OperationProgressUtilities.ShowSpinningProgressAsync(progressInfo);
            OperationProgressUtilities.ShowOperationResultIfNeeded(deploymentTask.Result, progressInfo, false);
        }

        /// <summary>
        /// Lazily yields dirty definition reference envoys touched by owner-change transaction
        /// items. An item counts only when its target is an Envoy and the owner picked by
        /// selectOwner is a null target or lies under one. A target that is a scope service
        /// contributes each qualified target that passes the filter; any other target is tested
        /// itself.
        /// </summary>
        private static IEnumerable<Envoy> DirtyDefinitionReferences(IEnumerable<TransactionItem> transactions, Func<OwnerComponentTransactionItem, Element> selectOwner)
        {
            // The filter passes definition reference envoys that are not detached or detaching and
            // that expose at least one IReferencedFileService.
            Func<Element, bool> isDirtyDefinitionReferences = element => element.IsDefinitionReferenceEnvoy()
                && !element.IsDetachedOrDetaching()
                && element.QueryService<IReferencedFileService>().Any();

            Func<OwnerComponentTransactionItem, bool> isSelectedOwnerIsOrUnderNullTarget = transaction =>
            {
                // The picked owner is cast to Envoy, so selectOwner must return an Envoy or null;
                // null makes the item not count.
                var owner = (Envoy)selectOwner(transaction);
                return owner != null
                    && owner.IsNullTargetOrUnderNullTarget();
            };

            foreach (var transaction in transactions.OfType<OwnerComponentTransactionItem>().Where(x => x.TargetElement is Envoy && isSelectedOwnerIsOrUnderNullTarget(x)))
            {
                var targetScope = transaction.TargetElement as ITargetScopeService;
                if (targetScope != null)
                {
                    foreach (var qualifiedTarget in targetScope.Scope.QualifiedTargets)
                    {
                        if (isDirtyDefinitionReferences(qualifiedTarget))
                        {
                            yield return qualifiedTarget;
                        }
                    }
                }
                else
                {
                    if (isDirtyDefinitionReferences((Envoy)transaction.TargetElement))
                    {
                        yield return (Envoy)transaction.TargetElement;
                    }
                }
            }
        }

        /// <summary>
        /// Executing, committed and rolled-back transactions are checked against the new owner of
        /// each item, and redo-popped ones against the old owner. Any other state yields an empty
        /// sequence, so no documents are closed.
        /// </summary>
        private static IEnumerable<Envoy> CheckForValidOperationAndFindDirtyDefinitionReferences(ITransactionInfo transactionInfo, IEnumerable<TransactionItem> transactions)
        {
            if (transactionInfo.State == TransactionState.Executing
                || transactionInfo.State == TransactionState.Committed || transactionInfo.State == TransactionState.Rollbacked)
            {
                return DirtyDefinitionReferences(transactions, t => t.NewOwner);
            }
            else if (transactionInfo.State == TransactionState.RedoPopped)
            {
                return DirtyDefinitionReferences(transactions, t => t.OldOwner);
            }
            else
            {
                return Enumerable.Empty<Envoy>();
            }
        }

        #endregion Move Hardware With Definition Dependency During Move Validation

        #region New Process Selection

        private void HandleNewProcessSelection(ITagCollectionOwner transaction)
        {
            // Nothing is selected or renamed while a transaction is still open.
            if (TransactionManager.IsTransacting)
            {
                return;
            }

            // Selection tags are handled before rename tags. Tags with the flag cleared, or with
            // no added content, are skipped.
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

        private void HandleProcessSelectTag(ProcessSelectAfterCreationTag tag)
        {
            foreach (var documentModelContent in tag.AddedSystemDocumentContent.ToArray())
            {
                // Each item is selected in its own dispatcher operation, queued to run after the
                // current work. Passing true to SelectItem is applied per item.
                EditControl.View.Dispatcher.BeginInvoke(new CheckAsyncOperationValid(PlatformDispatcher.AsyncOperationAlwaysValid), new Action(() =>
                {
                    var selectionToolViewModel = EditControl.FindTool<SelectionToolViewModel>();
                    selectionToolViewModel?.SelectItem(documentModelContent, true);
                }), "HandleProcessSelectTag");
            }
        }

        private void HandleProcessRenameTagForEditText(ProcessRenameAfterCreationTag tag)
        {
            foreach (var documentModelContent in tag.AddedSystemDocumentContent.ToArray())
            {
                EditControl.View.Dispatcher.BeginInvoke(new CheckAsyncOperationValid(PlatformDispatcher.AsyncOperationAlwaysValid), new Action(async () =>
                {
                    var selectionToolViewModel = EditControl.FindTool<SelectionToolViewModel>();
                    var editTextViewModel = selectionToolViewModel?.Designer.TryGetViewModelForModel(documentModelContent) as ISystemHardwareViewModel;
                    // Waits up to PartsLeafRetryMillisecondsTimeout for the view model's text to
                    // become non-empty. If the wait fails or the view model is not hardware,
                    // inline editing does not start.
                    if (editTextViewModel != null && (await tag.WaitUntilCanRename(PartsLeafRetryMillisecondsTimeout, () => !string.IsNullOrEmpty(editTextViewModel.Text))))
                    {
                        editTextViewModel.EditText(TextToolViewModel.GetTextTool(editTextViewModel));
                    }
                }), "HandleProcessRenameTagForEditText");
            }
        }

        private void HandleProcessRenameTagForPartsLeaf(ProcessRenameAfterCreationTag tag)
        {
            foreach (var documentModelContent in tag.AddedSystemDocumentContent.ToArray())
            {
                // EnsureVisible runs synchronously, before the text box work is queued on the
                // dispatcher.
                documentModelContent.EnsureVisible();
                EditControl.View.Dispatcher.BeginInvoke(new CheckAsyncOperationValid(PlatformDispatcher.AsyncOperationAlwaysValid), new Action(async () =>
                {
                    var selectionToolViewModel = EditControl.FindTool<SelectionToolViewModel>();
                    if (selectionToolViewModel == null)
                    {
                        return;
                    }
                    var hardwareViewModel = selectionToolViewModel.Designer.TryGetViewModelForModel(documentModelContent) as SystemHardwarePartsLeafViewModel;
                    if (hardwareViewModel == null)
                    {
                        return;
                    }
                    // Each missing piece (tool, parts leaf view model, text box or text) ends that
                    // item's operation quietly.
                    var textBox = hardwareViewModel.Content as TextBox;
                    if (textBox == null || textBox.Text == null)
                    {
                        return;
                    }

                    if (!(await tag.WaitUntilCanRename(PartsLeafRetryMillisecondsTimeout, () => !string.IsNullOrEmpty(textBox.Text))))
                    {
                        return;
                    }

                    // Only the name without its extension is selected. For example, the text
                    // "Name.ext" gives a length of 4, so the first four characters are selected
                    // and the extension stays unselected.
                    var nameLength = LongPath.GetFileNameWithoutExtension(textBox.Text).Length;
                    if (nameLength < 0)
                    {
                        return;
                    }
                    textBox.Focus();
                    textBox.SelectionStart = 0;
                    textBox.SelectionLength = nameLength;
                }), "HandleProcessRenameTagForPartsLeaf");
            }
        }

        #endregion New Process Selection

        /// <summary>
        /// The EditControl guard here, in ComponentRemoved and in ModelPropertyChanged skips base
        /// handling while the view model has no edit control.
        /// </summary>
        protected override void HandleAtomicActionComplete(object sender, AtomicActionCompleteEventArgs args)
        {
            if (EditControl != null)
            {
                base.HandleAtomicActionComplete(sender, args);
            }
        }

        /// <summary>
        /// Handle change of the owner's component (i.e. the composition tree) of the process model element shown.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            if (EditControl == null)
            {
                return;
            }

            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

            // After each added component, every child view's z-index is recomputed, not only the
            // new one's.
            UpdateZOrder();
        }

        private void UpdateZOrder()
        {
            foreach (var viewModel in ChildViewModels)
            {
                if (ShouldUpdateZIndex(viewModel.View))
                {
                    SetZIndex(viewModel);
                }
            }
        }

        /// <summary>
        /// The null visual, views pinned as topmost, and views with an index below -1 keep their
        /// z-index unchanged.
        /// </summary>
        private bool ShouldUpdateZIndex(PlatformVisual view)
        {
            if (view == PlatformVisual.NullVisual)
            {
                return false;
            }

            return !IsTopmost(view) && !IsUnaffectedByZOrder(view);
        }

        private bool IsTopmost(PlatformVisual view)
        {
            // A view whose z-index equals exactly this fixed value is treated as topmost and is
            // never renumbered.
            return Canvas.GetZIndex((FrameworkElement)view) == 1073741823;
        }

        private bool IsUnaffectedByZOrder(PlatformVisual view)
        {
            // Views with a z-index below -1 are left out of renumbering; -1 and above are
            // reassigned.
            return Canvas.GetZIndex((FrameworkElement)view) < -1;
        }

        private void SetZIndex(IViewElementViewModel viewModel)
        {
            // The z-index is the element's position in the diagram's component list; for example,
            // the third component gets index 2, so later components draw above earlier ones.
            var zIndex = Element.Components.IndexOf(x => x == viewModel.Element);

            SystemDiagramZIndexHelper.SetZIndex(viewModel.View, zIndex);
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (EditControl != null)
            {
                base.ComponentRemoved(owner, oldComponent, transactionItem);
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (EditControl != null)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        protected override void OnCreateContextMenu([SuppressMessage(FxCop.RuleCategories.Reliability, FxCop.RuleIdentifiers.AvoidNull, Justification = "OnCreateContextMenu is also a callback leveraged by design and could be subject to the same restriction.")]CreateContextMenuRoutedEventArgs args)
        {
            // Builds the menu only when the request comes from this diagram itself and not from a
            // child view model.
            if (args.ViewModelSource == this)
            {
                var hitTest = EditControl.GetCurrentHitTest(args.Position);
                if (hitTest.ClosestSelectableView != null && hitTest.ClosestSelectable is SystemHardwareArrowViewModel)
                {
                    SystemHardwareArrowViewModel arrow = (SystemHardwareArrowViewModel)hitTest.ClosestSelectable;
                    SMRect hardwareRect = new SMRect(arrow.Left, arrow.Top, arrow.Width, arrow.Height);
                    SMPoint currentMousePosition = args.Position.GetPosition(hitTest.ClosestSelectableView);
                    // The mouse position relative to the arrow view is shifted by the arrow's left
                    // and top to compare it with the arrow's rectangle. For example, an arrow at
                    // (100, 50) sized 20 by 10 with the mouse at (5, 3) gives (105, 53), which is
                    // inside, so only the arrow's own menu is built.
                    SMPoint hardwarePointInOuterElementView = new SMPoint(currentMousePosition.X + hardwareRect.Left, currentMousePosition.Y + hardwareRect.Top);

                    if (hardwareRect.Contains(hardwarePointInOuterElementView))
                    {
                        arrow.BuildArrowContextMenuCommands(ref args);
                        return;
                    }
                }

                // Adding a comment is offered only when the diagram policy supports decorations.
                if (SupportsDecorations)
                {
                    args.Add(CommonContextMenuCommands.AddCommentToSpecificDiagram.SetParameter(args.Position));
                }
                args.Add(CommandHelpers.SeparatorItem);

                var showErrorsCommand = new ShellRelayCommand((p, host, site) =>
                {
                    DocumentCommands.ShowErrors.Execute(p);
                }, (p, host, site) => DocumentCommands.ShowErrors.CanExecute(p))
                {
                    LabelTitle = LocalizedStrings.SystemDiagramCommands_ShowErrorsLabelTitle,
                    LargeImageSource = DocumentCommands.ShowErrors.LargeImageSource,
                    SmallImageSource = DocumentCommands.ShowErrors.SmallImageSource,
                    UniqueId = DocumentCommands.ShowErrors.UniqueId
                };
                args.Add(showErrorsCommand);
                args.Add(DocumentCommands.ShowGridlines);

                // Hardware matching commands are offered only when the definition is a
                // SystemDesignDefinition.
                if (Element.Definition is SystemDesignDefinition)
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
        }

        protected override IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                // Select All starts from the first selected item, or from the first child when
                // nothing is selected. With no children, the command is left unhandled.
                yield return new CommandBinding(DocumentCommands.SelectAll, (sender, args) =>
                {
                    IViewModel selected = Selection.FirstOrDefault();
                    if (selected == null)
                    {
                        selected = ChildViewModels.FirstOrDefault();
                    }
                    if (selected != null)
                    {
                        RouteSelectAllCommandStartingAt(((ElementViewModel)selected).Element);
                        args.Handled = true;
                    }
                });
            }
        }

        /// <summary>
        /// Route a SelectAll command to a child element of the diagram, starting with a particular initially selected child.
        /// </summary>
        public void RouteSelectAllCommandStartingAt(Element initiallySelectedElement)
        {
            // NOTE: This won't work on elements whose parent define
            // components for a mixture of components that are to be
            // visible and ones that are not.
            // (This is an unknown scenario, though, so we'll not do anything
            // to protect it.)

            IParticipatesInSelectAll participatesInSelectAll;
            // A null starting element means the model itself supplies the selectable content.
            // Otherwise the owner chain is walked upward until an element that participates in
            // Select All is found.
            if (initiallySelectedElement == null)
            {
                participatesInSelectAll = (IParticipatesInSelectAll)Model;
            }
            else
            {
                participatesInSelectAll = initiallySelectedElement as IParticipatesInSelectAll;
                while (participatesInSelectAll == null)
                {
                    initiallySelectedElement = initiallySelectedElement.Owner;
                    participatesInSelectAll = initiallySelectedElement as IParticipatesInSelectAll;
                }
            }

            // If no selection tool is found, nothing is selected.
            var selectionTool = EditControl.FindTool<SelectionToolViewModel>();
            if (selectionTool != null)
            {
                selectionTool.SelectItems(participatesInSelectAll.SelectableContent);
            }
        }

        #region Defeat Properties

        /// <summary>
        /// Property indicating if the wires are editable in this diagram.
        /// Returns false if direct wire editing capabilities are not desired.
        /// </summary>
        public bool SupportsWireEditing => _diagramPolicy.Value.SupportsWireEditing;

        /// <summary>
        /// Gets whether the diagram renders the graphical background.
        /// </summary>
        public bool ShowGraphicalBackground => _diagramPolicy.Value.ShowGraphicalBackground;

        /// <summary>
        /// Gets whether or not the diagram supports displaying the decorations in the model.
        /// </summary>
        public bool SupportsDecorations => _diagramPolicy.Value.SupportsDecorations;
        #endregion

        #region Fields

        /// <summary>
        /// The longest time the rename helpers wait for the new item's text to appear, in
        /// milliseconds.
        /// </summary>
        private const int PartsLeafRetryMillisecondsTimeout = 3000;

        /// <summary>
        /// Shared by the three policy properties above; its value is resolved on first use through
        /// the lambda set in the constructor.
        /// </summary>
        private readonly Lazy<IDiagramPolicy> _diagramPolicy;
        #endregion
    }
}
