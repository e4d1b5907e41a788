using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.AutoLayout.Algorithms.MinimalNudgeLayout;
using NationalInstruments.AutoLayoutFramework.Algorithms.HybridMonarchLayout;
using NationalInstruments.AutoLayoutFramework.Wiring;
using NationalInstruments.Core;
using NationalInstruments.DataSharing;
using NationalInstruments.Design;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Project service that listens to transactions and performs interactive auto layout.
    /// </summary>
    public class InteractiveAutoLayoutProjectService : ModelProjectService
    {
        /// <summary>
        /// The definition whose transaction events are subscribed; kept so the handler can be
        /// removed from the same object later.
        /// </summary>
        Definition m_definition;

        /// <summary>
        /// Connects the graph to the current source file.
        /// </summary>
        private void ConnectToDefinition()
        {
            // Get rid of any stale connection we have.
            if (m_definition == AssociatedItem.ReferenceDefinition)
            {
                // Already subscribed to the current definition, so subscribing again would make
                // each transaction run the layout twice.
                return;
            }

            // Unsubscribe from any earlier definition before switching, so a stale definition no
            // longer triggers layout.
            DisconnectFromDefinition();

            m_definition = AssociatedItem.ReferenceDefinition;

            if (m_definition != null)
            {
                m_definition.TransactionManager.TransactionStateChanged += SourceFileChanged;
            }
        }

        /// <summary>
        /// Disconnects from the source file.
        /// </summary>
        private void DisconnectFromDefinition()
        {
            if (m_definition != null)
            {
                m_definition.TransactionManager.TransactionStateChanged -= SourceFileChanged;
            }
            // Cleared even when it was already null, so ConnectToDefinition always sees a clean
            // state.
            m_definition = null;
        }

        #region Overrides

        /// <inheritdoc />
        public override void Attach(Envoy associatedItem)
        {
            base.Attach(associatedItem);
            if (associatedItem.ReferenceDefinition != null)
            {
                ConnectToDefinition();
            }
        }

        /// <inheritdoc />
        public override void Detach()
        {
            // Unsubscribe before the base detach, so no layout runs against a detached item.
            DisconnectFromDefinition();
            base.Detach();
        }

        /// <inheritdoc />
        protected override void ModelClosing()
        {
            // ModelClosed is called directly here instead of the base ModelClosing.
            DisconnectFromDefinition();
            ModelClosed();
        }

        /// <inheritdoc />
        protected override void ModelLoaded()
        {
            base.ModelLoaded();
            // The reference definition may only become available once the model has loaded, so the
            // connection is tried again here.
            ConnectToDefinition();
        }

        #endregion

        /// <summary>
        /// Invoked when the source file is changed.
        /// </summary>
        /// <param name="sender">Who sent this event?</param>
        /// <param name="e">The arguments for the event.</param>
        private void SourceFileChanged(object sender, TransactionEventArgs e)
        {
            // Ignores unfinished, empty, untagged and keyboard-move transactions before any work
            // is queued.
            if (!ShouldConsiderTransaction(e))
            {
                return;
            }

            var transactionInfo = e.TransactionInfo;
            // The items are copied now, because the layout runs later through BeginInvoke and the
            // event arguments may change by then.
            var transactions = e.Transactions.ToList();

            // Deferred so the layout runs after the current transaction has fully finished, not
            // inside its completion callback.
            m_definition.Host.BeginInvoke(() =>
            {
                try
                {
                    AutoPlaceNodeForTransactions(transactions, transactionInfo);
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // Failures are logged and swallowed so that a layout error never breaks the
                    // user's edit.
                    Log.ReportErrorInternal(3485402660, ex, "AutoPlacement of node encountered an error.");
                }
            }, "SourceFileChanged");
        }

        /// <summary>
        /// Places a node according to the transaction information
        /// </summary>
        private void AutoPlaceNodeForTransactions(IList<TransactionItem> transactions, ITransactionInfo transactionInfo)
        {
            // Don't do anything if we don't know our definition or if we are currently in an active composite transaction.
            var definition = m_definition;
            // Running while a composite transaction is open would nest the layout transactions
            // inside the user's unfinished change.
            if (definition == null || definition.TransactionManager == null || definition.TransactionManager.ActiveCompositeTransaction != null)
            {
                return;
            }

            // Local variable used to make the code easier to understand.
            var transactionManager = definition.TransactionManager;

            // Get our options for this particular time this method gets called.
            var options = GetAutoLayoutOptions(transactionInfo);

            // We need to overwrite this value so we use our local copy each time.
            var cleanUpWires = options.ShouldAvoidOverlaps;

            // If we don't need any auto layout.
            if (!options.ShouldAvoidOverlaps && !options.ShouldAlignNodes)
            {
                // Both features are disabled, or were already done by an earlier pass tagged on
                // this transaction.
                return;
            }

            // Place the node in its own area.
            var autoLayoutManager = m_definition.Host.GetSharedExportedValue<AutoLayoutManager>();

            // Decides at the end whether the outer transaction is committed or cancelled.
            var nodeAligned = false;
            // The outer user transaction groups alignment, overlap avoidance and rerouting into
            // one undo step.
            using (var placeNonOverlappingNodeTransaction = transactionManager.BeginTransaction("Auto Place Nodes", TransactionPurpose.User))
            {
                AutoLayoutResult alignNodesLayoutResult = null;
                using (transactionManager.BeginAtomicAction())
                {
                    // If the options specify that we align nodes, then we do that now.
                    if (options.ShouldAlignNodes)
                    {
                        // Null unless the transactions added exactly one new wire with one output
                        // that joins two terminals.
                        var alignableNodes = GetNewlyConnectedNodes(transactions);
                        var node1 = alignableNodes?.Item1;
                        var node2 = alignableNodes?.Item2;
                        if (node1 != null && node2 != null)
                        {
                            // For align items we want to make sure the operation is atomic.
                            // We don't do this initially because auto align is interactive.
                            using (var alignLayoutTransaction = transactionManager.BeginTransaction("Align Nodes", TransactionPurpose.NonUser))
                            {
                                // Item3 is the new wire; its diagram is the layout scope.
                                var diagram = alignableNodes.Item3.GetFirstSelfAndAncestorOfType<Diagram>();
                                if (diagram != null)
                                {
                                    // Set up the layout context.
                                    var context = SourceModelDiagramAutoLayoutContext.Create(m_definition.Host, "MinimalNudgeAlignLayouter", diagram);
                                    context.SetAsAlignedTerminalPairs(node1, node2);
                                    var layoutOptions = context.RootAlgorithmContext.LayouterOptions as MinimalNudgeAlignLayouterOptions;
                                    Log.AssertIsNotNull(2541355008u, layoutOptions, "Invalid combination of AutoLayout algorithm and options.");
                                    layoutOptions.AlignToStraightenWire = MinimalNudgeLayoutUserPreferences.AutoAlignOnlyStraightenWire;
                                    layoutOptions.AlignOnlyConnectedNode = MinimalNudgeLayoutUserPreferences.AutoAlignOnlyConnectedNode;
                                    layoutOptions.MaximumAllowedXToAlign = MinimalNudgeLayoutUserPreferences.AutoAlignConstantsMaximumX;
                                    layoutOptions.MaximumAllowedYToAlign = MinimalNudgeLayoutUserPreferences.AutoAlignConstantsMaximumY;
                                    layoutOptions.MinimumDistanceBetweenNodes = MinimalNudgeLayoutUserPreferences.FreeRadiusAroundNode;

                                    // Align the nodes.
                                    placeNonOverlappingNodeTransaction.AddTag(new AutoLayoutTag(isAtomicAction: true, mayDeferUntilSave: true, AutoLayoutOperations.InteractiveAlignNodes));
                                    // The tag is added before the layout so that the transaction
                                    // chain it triggers sees that alignment already ran and does
                                    // not align again.
                                    alignNodesLayoutResult = autoLayoutManager.DoLayout(diagram, context);

                                    // Commit.
                                    alignLayoutTransaction.Commit();
                                    // The moves made by alignment are added to the list so that
                                    // the overlap step below treats the aligned node as moved.
                                    transactions.AddRange(alignLayoutTransaction.Transactions);
                                }
                                else
                                {
                                    alignLayoutTransaction.Cancel();
                                }
                            }

                        // Reached only when both terminals exist; an alignment that fails or is
                        // skipped cancels the whole outer transaction.
                        nodeAligned = alignNodesLayoutResult.Result == LayoutAlgorithmResult.Success;
                        if (alignNodesLayoutResult.Result == LayoutAlgorithmResult.Success)
                        {
                            // Clean up the wires.
                                using (var cleanUpWiresTransaction = transactionManager.BeginTransaction("Reroute Wires", TransactionPurpose.NonUser))
                                {
                                    foreach (var wire in alignNodesLayoutResult.WiresToRoute)
                                    {
                                        wire.GetWiringBehavior().CleanUpWire(wire);
                                    }
                                    cleanUpWiresTransaction.Commit();
                                }

                                // Setup our options to avoid overlaps after cleaning up wires.
                                cleanUpWires = true;
                            }
                            else
                            {
                                placeNonOverlappingNodeTransaction.Cancel();
                                return;
                            }
                        }
                    }

                    // True when overlap avoidance is enabled, or when alignment succeeded and so
                    // moved a node.
                    if (cleanUpWires)
                    {
                        // We want to make sure that the overlap avoidance transaction is atomic.
                        // We don't do this initially because we want it to be interactive.
                        AutoLayoutTag autoLayoutTag = placeNonOverlappingNodeTransaction.GetFirstTag<AutoLayoutTag>();
                        if (autoLayoutTag == null)
                        {
                            autoLayoutTag = new AutoLayoutTag(isAtomicAction: true, mayDeferUntilSave: true, AutoLayoutOperations.InteractiveAvoidOverlaps);
                            placeNonOverlappingNodeTransaction.AddTag(autoLayoutTag);
                        }
                        else
                        {
                            // Keeps the alignment flag and adds overlap avoidance, so later passes
                            // skip both.
                            autoLayoutTag.Operation |= AutoLayoutOperations.InteractiveAvoidOverlaps;
                        }

                        using (var overlapLayoutTransaction = transactionManager.BeginTransaction("Avoid Overlaps", TransactionPurpose.NonUser))
                        {
                            AutoLayoutResult layoutResult;
                            // Only nodes whose bounds changed in these transactions count as
                            // moved; duplicates collapse in the set.
                            var movedNodes = transactions.CollapseBoundsChanges<Node>().Select(n => n.TargetElement).ToHashSet();
                            // Runs only when exactly one node moved; moves of several nodes are
                            // left as they are.
                            if (movedNodes.Any() && movedNodes.HasExactly(1))
                            {
                                var diagram = movedNodes.First().GetFirstSelfAndAncestorOfType<Diagram>();
                                var selectedContent = new List<Content>();
                                // After alignment only the aligned node is laid out; otherwise
                                // every other node is selected, so the others move out of the way
                                // of the node the user placed.
                                if ((autoLayoutTag.Operation & AutoLayoutOperations.InteractiveAlignNodes) ==
                                    AutoLayoutOperations.InteractiveAlignNodes)
                                {
                                    selectedContent.AddRange(movedNodes);
                                }
                                else
                                {
                                    foreach (var node in diagram.Nodes)
                                    {
                                        if (!movedNodes.Contains(node))
                                        {
                                            selectedContent.Add(node);
                                        }
                                    }
                                }
                                var moveNodeContext = SourceModelDiagramAutoLayoutContext.CreateAutoLayoutContextForSelectiveLayout(m_definition.Host,
                                        "HybridMonarchLayouter",
                                        diagram, selectedContent);
                                var optionsForHybridMonarchLayouter =
                                    moveNodeContext.RootAlgorithmContext.LayouterOptions as
                                    HybridMonarchLayouterOptions;
                                // Restricts the layout to resolving overlaps of the selected
                                // nodes, not a full relayout.
                                optionsForHybridMonarchLayouter.OnlyAvoidOverlapsOfSelectedNodes = true;
                                layoutResult = autoLayoutManager.DoLayout(diagram, moveNodeContext);
                                if (layoutResult.Result == LayoutAlgorithmResult.Success)
                                {
                                    overlapLayoutTransaction.Commit();
                                    using (var cleanUpWiresTransaction = transactionManager.BeginTransaction("Reroute Wires", TransactionPurpose.NonUser))
                                    {
                                        foreach (var wire in layoutResult.WiresToRoute)
                                        {
                                            wire.GetWiringBehavior().CleanUpWire(wire);
                                        }
                                        cleanUpWiresTransaction.Commit();
                                    }
                                }
                                //Return success if nodesAligned is set to true.
                                nodeAligned = nodeAligned || layoutResult.Result == LayoutAlgorithmResult.Success;
                            }
                        }
                    }
                } // End atomic action

                // Nothing changed, so the outer transaction is cancelled and leaves no empty undo
                // step.
                if (!nodeAligned)
                {
                    placeNonOverlappingNodeTransaction.CheckNullCancel();
                    return;
                }
                placeNonOverlappingNodeTransaction.Commit();
            }
        }

        private static Tuple<WireableTerminal, WireableTerminal, Wire> GetNewlyConnectedNodes(IList<TransactionItem> transactions)
        {
            // Null or empty input returns null.
            if (transactions != null && transactions.Any())
            {
                // We are trying to figure out if this is a new wire or not...
                // New wires have an OwnerComponentTransactionItem where the OldOwner is null and
                // the NewOwner is set.
                var ownerComponentChanges = transactions.Where(t => t is OwnerComponentTransactionItem && t.TargetElement is Wire && t.InitiatingRule == null);
                // Exactly one wire must have changed owner without a rule, meaning the user made
                // it; zero or several wires give no alignment.
                if (!ownerComponentChanges.Any() || ownerComponentChanges.Count() > 1)
                {
                    return null;
                }

                var transaction = ownerComponentChanges.First() as OwnerComponentTransactionItem;
                // The wire was just added (no old owner) and not deleted or moved between owners.
                if (transaction != null && transaction.OldOwner == null && transaction.NewOwner != null)
                {
                    var wire = transaction.TargetElement as Wire;
                    if (wire != null && wire.SourceTerminal != null && wire.SourceTerminal.ConnectedWireableTerminal != null &&
                        wire.OutputTerminals != null && wire.OutputTerminals.Count() == 1)
                    {
                        var node1 = wire.SourceTerminal.ConnectedWireableTerminal;
                        var outputTerminal = wire.OutputTerminals.FirstOrDefault();
                        // Null when the output end is not connected to a wireable terminal, which
                        // aborts alignment.
                        var node2 = outputTerminal.ConnectedTerminal as WireableTerminal;

                        if (node2 != null)
                        {
                            return new Tuple<WireableTerminal, WireableTerminal, Wire>(node1, node2, wire);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the AutoLayout options for the current operation.
        /// </summary>
        protected virtual InteractiveAutoLayoutOptions GetAutoLayoutOptions(ITransactionInfo transactionInfo)
        {
            // Set the default to the UI options.
            var shouldAlignNodes = AutoLayouterUserPreferencesHelper.AutoAlignNodesEnabled;
            var shouldAvoidOverlaps = AutoLayouterUserPreferencesHelper.AutoPlaceNodesToAvoidOverlapsEnabled;

            // We don't want to run AutoLayout further if we're in a AutoLayoutTransaction
            if (IsInAutoLayoutTransaction(transactionInfo))
            {
                shouldAlignNodes = false;
                shouldAvoidOverlaps = false;
            }
            else
            {
                // If the AutoLayout has already performed align layout, do not perform align layout again
                // If the AutoLayout has already performed Overlap Layout, then we don't want to perform an overlap.
                var incomingLayoutOperation = transactionInfo.GetFirstTag<AutoLayoutTag>();
                // Alignment is skipped when the incoming transaction already did alignment.
                shouldAlignNodes = shouldAlignNodes && (incomingLayoutOperation == null || (incomingLayoutOperation.Operation & AutoLayoutOperations.InteractiveAlignNodes) != AutoLayoutOperations.InteractiveAlignNodes);
                var wiringTags = transactionInfo.Tags.OfType<WiringTransactionTag>();
                // Tacking a wire does not join two nodes, so no alignment is done.
                if (wiringTags.Any() && wiringTags.FirstOrDefault(n => n.WiringTransaction == WiringTransaction.TackWire) != null)
                {
                    shouldAlignNodes = false;
                }
                // Overlap avoidance is skipped when it already ran, which stops the transaction
                // chain from repeating.
                if (incomingLayoutOperation != null && (incomingLayoutOperation.Operation & AutoLayoutOperations.InteractiveAvoidOverlaps) == AutoLayoutOperations.InteractiveAvoidOverlaps)
                {
                    shouldAvoidOverlaps = false;
                }
            }

            return new InteractiveAutoLayoutOptions()
            {
                ShouldAlignNodes = shouldAlignNodes,
                ShouldAvoidOverlaps = shouldAvoidOverlaps
            };
        }

        /// <summary>
        /// Returns true if the Transaction has one of the Tags that we use to determin Auto layout needs to be performed. The transaction should
        /// not be in a finished/canceled state and should have transaction information available.
        /// </summary>
        /// <param name="e">the event arguments returned by post change callback</param>
        /// <returns>returns true if autolayout should be performed</returns>
        private bool ShouldConsiderTransaction(TransactionEventArgs e)
        {
            // Completed transactions, with at least one transaction item are considered. Those with no transaction items
            // was probably a modification done for undo purposes (no net change) and can be ignored.
            if (e.Reason != TransactionChangeReason.Completed ||
                e.Transactions == null ||
                !e.Transactions.Any() ||
                e.TransactionInfo == null)
            {
                return false;
            }

            var transactionInfo = e.TransactionInfo;
            // Only if the transaction was an interactive operation or manual wiring or autolayout performed.
            // For AutoLayout, a transaction chain will call another transaction. This is done to make avoid
            // overlaps interactive on align nodes.
            if (!transactionInfo.Tags.Any(tag => (tag is InteractiveOperationTag) || (tag is WiringTransactionTag) || (tag is AutoLayoutTag)))
            {
                return false;
            }
            var interactiveOperationTag = transactionInfo.Tags.OfType<InteractiveOperationTag>().FirstOrDefault();
            // Checked as a bit flag, so combined kinds that include a keyboard move are also
            // skipped.
            if (interactiveOperationTag != null && (interactiveOperationTag.Kind & InteractiveOperationKind.KeyboardMove) == InteractiveOperationKind.KeyboardMove)
            {
                // If this is a keyboard move, we don't want to do auto layout.
                return false;
            }
            return true;
        }

        /// <summary>
        /// check if it is a auto layout event and check for the type of auto layout operation
        /// </summary>
        /// <param name="transactionInfo">the Transaction arguments returned by post change callback</param>
        /// <returns>true if auto layout tag exists and during full auto layout operation</returns>
        private bool IsInAutoLayoutTransaction(ITransactionInfo transactionInfo)
        {
            var autoLayoutTag = transactionInfo.GetTag<AutoLayoutTag>().FirstOrDefault();
            // True only when every bit of FullAutoLayout is set in the operation.
            if (autoLayoutTag != null && (autoLayoutTag.Operation & AutoLayoutOperations.FullAutoLayout) == AutoLayoutOperations.FullAutoLayout)
                return true;
            return false;
        }
    }

    /// <summary>
    /// The interactive auto layout service under the name its envoy service factories give it (341's system diagram,
    /// 381's VI): an envoy service that lays out a definition's diagram after interactive edits.
    /// </summary>
    public class InteractiveAutoLayoutEnvoyService : InteractiveAutoLayoutProjectService
    {
    }
}
