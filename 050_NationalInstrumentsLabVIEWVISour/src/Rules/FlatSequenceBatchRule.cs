/*
 * Keeps flat sequence structures consistent after each transaction batch: frames added or removed,
 * the structure or its frames resized or moved, and tunnels that cross a newly inserted frame.
 * Execute runs parenting first, then bounds handling, then the shared border-node pass, and merges
 * the statuses. Parenting lays frames out left to right, shifts border nodes by the inserted or
 * removed width, then splits tunnels around each new frame and rewires them. Bounds handling keeps
 * frame heights, the last frame's width and border-node offsets in step with the structure's
 * bounds. A tag on the parent transaction, keyed by the structure's identifier, carries state
 * between batches so that a make-space resize is skipped on the next pass and the tag cleared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Rules
{
    /// <summary>
    /// Batch rule for the flat sequence structure
    /// </summary>
    public class FlatSequenceBatchRule : ModelBatchRule
    {
        // The tag that signifies that we have already transferred bounds change information to
        // the outer border nodes.
        private const string BoundsChangeString = "bounds change";

        /// <summary>
        /// Applies the rule to the transactions that occurred during this batch.
        /// </summary>
        /// <param name="transactions">the transactions that occurred during this batch</param>
        /// <param name="context">the transaction context</param>
        /// <returns>the transaction result</returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            // Each handler returns Succeeded on every path, and GetEffectiveResult combines the
            // collected statuses.
            List<TransactionResultStatus> results = new List<TransactionResultStatus>();
            // Parenting runs first, so frames added or removed in this batch are already laid out
            // when bounds changes move the structure's border nodes.
            results.Add(HandleParenting(transactions, context));
            results.Add(HandleProperties(transactions, context));
            // Its result is not added to results, so it does not affect the returned status.
            CoreBatchRule.HandleBorderNodeChanges<FlatSequence>(transactions, context);
            return context.TransactionHelper.GetEffectiveResult(results);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
        private TransactionResultStatus HandleProperties(List<TransactionItem> transactions, TransactionContext context)
        {
            // save bounds changes
            List<BoundsChange<FlatSequence>> boundsChanges = transactions.BoundsChanges<FlatSequence>().ToList();

            // handle flat sequence diagrams auto-sizing
            if (context.ParentTransaction.GetTag(MovementHelper.MakeSpaceStartElement) != null)
            {
                // The height formula is the inverse of the one in HandleParenting: a 200-high
                // frame with outer top 20 and bottom 10 gives a 230-high structure.
                var flatSequenceDiagramsChanges = transactions.BoundsChanges<FlatSequenceDiagram>();
                foreach (var change in flatSequenceDiagramsChanges)
                {
                    var diag = change.TargetElement;
                    var sequence = change.TargetElement.Structure as FlatSequence;
                    sequence.Height = diag.Height + (sequence.OuterBorderThickness.Top + sequence.OuterBorderThickness.Bottom);
                    sequence.RelayoutFlatSequenceNestedDiagrams();
                }
            }

            // Deltas are recomputed for each bounds change, so only the current structure's move
            // counts; positive values mean the left or top edge moved right or down.
            double deltaDiagramLeft = 0;
            double deltaDiagramTop = 0;
            foreach (var boundsChange in boundsChanges)
            {
                var oldBounds = boundsChange.OldBounds;
                var newBounds = boundsChange.NewBounds;
                deltaDiagramLeft = newBounds.Left - oldBounds.Left;
                deltaDiagramTop = newBounds.Top - oldBounds.Top;
                var flatSequence = boundsChange.TargetElement as FlatSequence;

                // this is hack. Tags save bool fields resulting from BoundsChange calls.
                if (context.ParentTransaction.GetTag(flatSequence.Identifier + BoundsChangeString) == null)
                {
                    // handle resize
                    if (newBounds.Height != oldBounds.Height || newBounds.Width != oldBounds.Width)
                    {
                        deltaDiagramLeft = newBounds.Left - oldBounds.Left;
                        deltaDiagramTop = newBounds.Top - oldBounds.Top;

                        // workaround
                        if (flatSequence.NestedDiagrams.Count == 1 && context.ParentTransaction.GetTag(CoreBatchRule.PlacementResizeTransactionTag) != null)
                        {
                            // Width implied by the current frames: outer left + sum of (frame
                            // width + inner) - one inner + outer right. With outer 5/5, inner 4
                            // and one 100-wide frame: 5 + 104 - 4 + 5 = 110.
                            double oldWidth = flatSequence.OuterBorderThickness.Left;

                            foreach (NestedDiagram n in flatSequence.NestedDiagrams)
                            {
                                oldWidth += n.Width + flatSequence.InnerBorderThickness;
                            }

                            oldWidth = oldWidth - flatSequence.InnerBorderThickness + flatSequence.OuterBorderThickness.Right;

                            if (oldWidth != newBounds.Width)
                            {
                                // If the new bounds are 130 wide, resizeDelta is 20 and the last
                                // frame grows from 100 to 120.
                                double resizeDelta = newBounds.Width - oldWidth;
                                var nested = flatSequence.NestedDiagrams.Last();
                                nested.Width = nested.Width + resizeDelta;
                            }

                            flatSequence.EnsureView();
                        }

                        // Reference frame choice, with the last rule winning: the first
                        // NestedDiagram bounds change in the batch, else the make-space start
                        // element, and always the only frame when there is just one.
                        NestedDiagram resizedDiagram = null;

                        var nb = transactions.BoundsChanges<NestedDiagram>().FirstOrDefault();
                        if (nb != null)
                        {
                            resizedDiagram = nb.TargetElement;
                        }

                        if (resizedDiagram == null)
                        {
                            resizedDiagram = context.ParentTransaction.GetTag(MovementHelper.MakeSpaceStartElement) as NestedDiagram;
                        }

                        if (flatSequence.NestedDiagrams.Count == 1)
                        {
                            resizedDiagram = flatSequence.NestedDiagrams[0];
                        }

                        // Marks this structure so the next pass through this rule skips its bounds
                        // change and clears the tag.
                        if (context.ParentTransaction.GetTag(MovementHelper.MakeSpaceStartElement) != null)
                        {
                            context.ParentTransaction.AddTag(new BasicTag(flatSequence.Identifier + BoundsChangeString));
                        }

                        flatSequence.EnsureView();

                        bool useOnlyDiagram = false;
                        // Falls back to NestedDiagrams[0], so the structure needs at least one
                        // frame here.
                        if (resizedDiagram == null)
                        {
                            useOnlyDiagram = true;
                            resizedDiagram = flatSequence.NestedDiagrams[0];
                        }

                        double diagramLeftTmp = resizedDiagram.Left;

                        foreach (var nestedChild in flatSequence.BorderNodes)
                        {
                            // Border nodes that have their own bounds change in this batch are
                            // left alone.
                            bool b = transactions.BoundsChanges<BorderNode>().Any(local => local.TargetElement == nestedChild);

                            if (!b)
                            {
                                if (deltaDiagramLeft == 0 && nestedChild.Left > diagramLeftTmp + resizedDiagram.Width - deltaDiagramLeft)
                                {
                                    nestedChild.Left += deltaDiagramLeft;
                                }
                                else if (nestedChild.Left > diagramLeftTmp && transactions.ParentChanges<FlatSequenceDiagram, FlatSequence>().Count() == 0)
                                {
                                    // Nodes right of the reference frame's left edge move opposite
                                    // to the left-edge delta, unless frames were added or removed
                                    // in this batch, where HandleParenting shifts nodes itself. A
                                    // left edge dragged from 100 to 90 gives delta -10, so Left
                                    // grows by 10.
                                    nestedChild.Left -= deltaDiagramLeft;
                                }

                                // Only nodes docked on a vertical axis are corrected for a
                                // top-edge move.
                                if (BorderNode.GetBorderNodeDockingAxis(nestedChild.Docking) == BorderNodeDockingAxis.Vertical)
                                {
                                    nestedChild.Top -= deltaDiagramTop;
                                }

                                // Docking is re-applied after the offsets change.
                                nestedChild.EnsureDocking();
                            }
                        }

                        if (useOnlyDiagram)
                        {
                            resizedDiagram = null;
                        }
                    }
                }
                else if (context.ParentTransaction.GetTag(flatSequence.Identifier + BoundsChangeString) != null)
                {
                    context.ParentTransaction.RemoveTag(flatSequence.Identifier + BoundsChangeString);
                }

                // Runs for every structure bounds change, including pure moves and the
                // tag-clearing pass.
                flatSequence.EnsureView();
            }

            return TransactionResultStatus.Succeeded;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private TransactionResultStatus HandleParenting(List<TransactionItem> transactions, TransactionContext context)
        {
            // handle any parentChanges FlatSequenceDiagram or direct FlatSequence children
            var parentChanges = transactions.ParentChanges<FlatSequence, Diagram>();
            // Structures whose parent diagram changed only need their view refreshed.
            foreach (var change in parentChanges)
            {
                var sequence = change.Child;
                sequence.EnsureView();
            }

            var childrenModifiedSequences = new List<FlatSequence>();
            var seqDiagramParentChanges = transactions.ParentChanges<FlatSequenceDiagram, FlatSequence>();
            foreach (var change in seqDiagramParentChanges)
            {
                var diag = change.Child;
                // Starts as the frame width and becomes the signed offset later applied to border
                // nodes.
                double oldWidthOrDelta = diag.Width;

                var nestedParentSeq = diag.Structure as FlatSequence;

                if (change.ChangeType == ParentChildChangeType.Added)
                {
                    // Each structure is listed once, so the final docking pass runs once per
                    // structure.
                    if (!childrenModifiedSequences.Contains(nestedParentSeq))
                    {
                        childrenModifiedSequences.Add(nestedParentSeq);
                    }

                    // For an added frame the offset is -(width + inner): 80 wide with inner 4
                    // gives -84, and subtracting it later shifts nodes right by 84.
                    oldWidthOrDelta += change.NewParent.InnerBorderThickness;
                    oldWidthOrDelta *= -1;

                    if (nestedParentSeq != null)
                    {
                        // The first frame sits at the outer left border, and any other starts one
                        // inner border right of its predecessor.
                        if (diag.IsFirstNestedDiagram)
                        {
                            diag.Left = nestedParentSeq.OuterBorderThickness.Left;
                        }
                        else
                        {
                            diag.Left = diag.PreviousNestedDiagram.Bounds.Right + nestedParentSeq.InnerBorderThickness;
                        }

                        // for proper point alignment
                        var diagBounds = diag.Bounds;
                        // Running left edge for the frames that follow the inserted one.
                        double diagramLeftRight = diagBounds.Right + nestedParentSeq.InnerBorderThickness;
                        diag.EnsureView();

                        NestedDiagram nextNestedDiagram = diag.NextNestedDiagram;
                        while (nextNestedDiagram != null)
                        {
                            // Frames with Left 0 or less are skipped and do not advance the
                            // running position.
                            if (nextNestedDiagram.Left > 0)
                            {
                                // With the new frame's right at 110 and inner 4, the next frame
                                // moves to 114; if it is 50 wide, the one after moves to 168.
                                nextNestedDiagram.Left = diagramLeftRight;
                                diagramLeftRight += nextNestedDiagram.Width + nestedParentSeq.InnerBorderThickness;

                                nextNestedDiagram.EnsureView();
                            }

                            nextNestedDiagram = nextNestedDiagram.NextNestedDiagram;
                        }

                        // update nested borders.
                        foreach (var node in nestedParentSeq.BorderNodes)
                        {
                            var nodeBounds = node.Bounds;
                            // Nodes at or right of the inserted frame's left edge minus one inner
                            // border shift right by width + inner, and nodes further left stay
                            // put.
                            if (nodeBounds.Left >= diag.Left - nestedParentSeq.InnerBorderThickness)
                            {
                                node.Left -= oldWidthOrDelta;
                            }
                        }
                    }
                }
                else if (change.ChangeType == ParentChildChangeType.Removed)
                {
                    // For a removed frame the structure comes from OldParent, and the offset is
                    // +(width + inner).
                    nestedParentSeq = change.OldParent;
                    oldWidthOrDelta += nestedParentSeq.InnerBorderThickness;

                    // If the removed frame was the first one, the structure's left edge moves
                    // right by width + inner, e.g. 84 for an 80-wide frame with inner 4.
                    if (diag.Left == nestedParentSeq.OuterBorderThickness.Left)
                    {
                        nestedParentSeq.Left += oldWidthOrDelta;
                    }

                    nestedParentSeq.EnsureView();

                    foreach (var node in nestedParentSeq.BorderNodes)
                    {
                        var nodeBounds = node.Bounds;
                        // Nodes whose right edge reaches the removed frame's left edge shift left
                        // by the same amount.
                        if (nodeBounds.Right >= diag.Left)
                        {
                            node.Left -= oldWidthOrDelta;
                        }

                        node.EnsureView();
                    }
                }
            }

            // handle docking etc
            foreach (var diagramChange in seqDiagramParentChanges)
            {
                // This pass runs after the first loop has positioned every frame, so the
                // neighbours used for rewiring are already in their final order.
                var diag = diagramChange.Child;
                if (diagramChange.ChangeType == ParentChildChangeType.Added)
                {
                    // Frame height is the structure height minus the outer top and bottom borders.
                    diag.Height = diag.FlatSequence.Height - (diag.FlatSequence.OuterBorderThickness.Top + diag.FlatSequence.OuterBorderThickness.Bottom);
                    var affectedTunnels = GetAffectedTunnels(diag);
                    // ToArray snapshots the tunnels because rewiring deletes and creates border
                    // nodes on the same structure.
                    foreach (var tunnel in affectedTunnels.ToArray())
                    {
                        switch (tunnel.Docking)
                        {
                            case BorderNodeDocking.Right:
                                // Right-docked tunnels are split against the following frame,
                                // left-docked ones against the preceding frame, and free ones
                                // between both neighbours; other dockings are left unchanged.
                                ReWireOuterTunnel(tunnel, diag, diag.NextNestedDiagram);
                                break;

                            case BorderNodeDocking.Left:
                                ReWireOuterTunnel(tunnel, diag, diag.PreviousNestedDiagram);
                                break;

                            case BorderNodeDocking.Free:
                                ReWireInnerTunnel(tunnel, diag);
                                break;
                        }
                    }
                }
            }

            // children modified
            foreach (var seq in childrenModifiedSequences)
            {
                // Docking is re-applied once for each structure that received frames.
                seq.EnsureView();
                foreach (var node in seq.BorderNodes)
                {
                    node.EnsureDocking();
                }
            }

            return TransactionResultStatus.Succeeded;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void ReWireInnerTunnel(FlatSequenceTunnel oldTunnel, FlatSequenceDiagram newDiagram)
        {
            // Splits a free tunnel that ran between the new frame's two neighbours into two free
            // tunnels, previous-to-new and new-to-next, both at the old Top.
            var top = oldTunnel.Top;
            var oldLeftTerm = oldTunnel.GetPrimaryTerminal(newDiagram.PreviousNestedDiagram);
            var oldRightTerm = oldTunnel.GetPrimaryTerminal(newDiagram.NextNestedDiagram);

            // Joints are captured before Delete, because the old terminals disappear with the
            // tunnel; an unconnected side yields null and is not rewired.
            var oldLeftJoint = oldLeftTerm.Connected ? oldLeftTerm.ConnectedWireTerminal.Joint : null;
            var oldRightJoint = oldRightTerm.Connected ? oldRightTerm.ConnectedWireTerminal.Joint : null;

            oldTunnel.Delete();

            var leftTnlNode = newDiagram.FlatSequence.MakeTunnel<FlatSequenceTunnel>(newDiagram, newDiagram.PreviousNestedDiagram);
            leftTnlNode.Docking = BorderNodeDocking.Free;
            leftTnlNode.Top = top;
            leftTnlNode.EnsureDocking();

            var rightTnlNode = newDiagram.FlatSequence.MakeTunnel<FlatSequenceTunnel>(newDiagram, newDiagram.NextNestedDiagram);
            rightTnlNode.Top = top;
            rightTnlNode.Docking = BorderNodeDocking.Free;
            rightTnlNode.EnsureDocking();

            // wiring
            if (oldLeftJoint != null)
            {
                // Dangling joints left by the deleted tunnel are pruned, so wiring starts from the
                // first non-dangling joint.
                oldLeftJoint = DeleteDanglingJoints(oldLeftJoint);
                var wiringContext = oldLeftJoint.StartWiring(WiringScope.Block, WireDanglingEndHandling.Allow);

                leftTnlNode.GetPrimaryTerminal(newDiagram.PreviousNestedDiagram).EndWiring(wiringContext, WireRouteHint.AnyDirection);
            }

            // Wires the two new tunnels together inside the inserted frame, so the value passes
            // through it.
            var terminalCWiringContext = leftTnlNode.GetPrimaryTerminal(newDiagram).StartWiring(WiringScope.Block, WireDanglingEndHandling.Delete);
            rightTnlNode.GetPrimaryTerminal(newDiagram).EndWiring(terminalCWiringContext, WireRouteHint.AnyDirection);
            if (oldRightJoint != null)
            {
                oldRightJoint = DeleteDanglingJoints(oldRightJoint);
                var wiringContext = oldRightJoint.StartWiring(WiringScope.Block, WireDanglingEndHandling.Allow);

                rightTnlNode.GetPrimaryTerminal(newDiagram.NextNestedDiagram).EndWiring(wiringContext, WireRouteHint.AnyDirection);
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void ReWireOuterTunnel(FlatSequenceTunnel oldTunnel, FlatSequenceDiagram newDiagram, NestedDiagram existingDiagram)
        {
            // Replaces a docked tunnel between the structure's Diagram and an existing frame with
            // two tunnels: a main one from that Diagram to the new frame, keeping the old docking,
            // and a free inner one from the new frame to the existing frame.
            var top = oldTunnel.Top;
            var docking = oldTunnel.Docking;
            var oldOuterTerminal = oldTunnel.GetPrimaryTerminal(newDiagram.FlatSequence.Diagram);
            var oldInnerTerminal = oldTunnel.GetPrimaryTerminal(existingDiagram);

            var oldMainJoint = oldOuterTerminal.Connected ? oldOuterTerminal.ConnectedWireTerminal.Joint : null;
            var oldInnerJoint = oldInnerTerminal.Connected ? oldInnerTerminal.ConnectedWireTerminal.Joint : null;

            oldTunnel.Delete();

            var mainTunnel = newDiagram.FlatSequence.MakeTunnel<FlatSequenceTunnel>(newDiagram, newDiagram.FlatSequence.Diagram);
            mainTunnel.Top = top;
            mainTunnel.Docking = docking;
            mainTunnel.EnsureDocking();

            var innerTunnel = newDiagram.FlatSequence.MakeTunnel<FlatSequenceTunnel>(newDiagram, existingDiagram);
            innerTunnel.Top = top;
            innerTunnel.Docking = BorderNodeDocking.Free;
            innerTunnel.EnsureDocking();

            // wiring
            if (oldMainJoint != null)
            {
                oldMainJoint = DeleteDanglingJoints(oldMainJoint);
                var wiringContext = oldMainJoint.StartWiring(WiringScope.Block, WireDanglingEndHandling.Allow);

                mainTunnel.GetPrimaryTerminal(newDiagram.FlatSequence.Diagram).EndWiring(wiringContext, WireRouteHint.AnyDirection);
            }

            // Links the two replacement tunnels inside the new frame.
            var terminalCWiringContext = mainTunnel.GetPrimaryTerminal(newDiagram).StartWiring(WiringScope.Block, WireDanglingEndHandling.Delete);
            innerTunnel.GetPrimaryTerminal(newDiagram).EndWiring(terminalCWiringContext, WireRouteHint.AnyDirection);

            if (oldInnerJoint != null)
            {
                oldInnerJoint = DeleteDanglingJoints(oldInnerJoint);
                // On the inner side, wiring starts at the new tunnel and ends at the old joint,
                // the reverse of the outer side.
                var wiringContext = innerTunnel.GetPrimaryTerminal(existingDiagram).StartWiring(WiringScope.Block, WireDanglingEndHandling.Allow);

                oldInnerJoint.EndWiring(wiringContext, WireRouteHint.AnyDirection);
            }
        }

        /// <summary>
        /// A first frame with a successor selects Right-docked tunnels, and a last frame with a
        /// predecessor selects Left-docked ones. Otherwise it selects Free tunnels whose primary
        /// sibling terminals sit in both neighbours. A lone frame gives {null, null}, whose
        /// Intersect has at most one element, so no tunnels are selected.
        /// </summary>
        private static IEnumerable<FlatSequenceTunnel> GetAffectedTunnels(FlatSequenceDiagram diagram)
        {
            var rhsDiag = diagram.IsLastNestedDiagram ? null : diagram.NextNestedDiagram;
            var lhsDiag = diagram.IsFirstNestedDiagram ? null : diagram.PreviousNestedDiagram;

            if (rhsDiag != null && lhsDiag == null)
            {
                return diagram.FlatSequence.BorderNodes.Where(b => b.Docking == BorderNodeDocking.Right).OfType<FlatSequenceTunnel>();
            }

            if (lhsDiag != null && rhsDiag == null)
            {
                return diagram.FlatSequence.BorderNodes.Where(b => b.Docking == BorderNodeDocking.Left).OfType<FlatSequenceTunnel>();
            }

            var siblingDiagrams = new NestedDiagram[] { rhsDiag, lhsDiag };
            return diagram.FlatSequence.BorderNodes.Where(b => b.Docking == BorderNodeDocking.Free && b.PrimarySiblingTerminals.Select(t => t.Diagram).Intersect(siblingDiagrams).Count() == 2).OfType<FlatSequenceTunnel>();
        }

        /// <summary>
        /// dangling joints are a pain.
        /// </summary>
        /// <param name="startJoint">the joint to start walking from</param>
        /// <returns>the first valid joint.</returns>
        private static WireJoint DeleteDanglingJoints(WireJoint startJoint)
        {
            // Walks joints from startJoint, deleting each dangling one after the enumerator has
            // moved past it, and returns the first non-dangling joint.
            var joints = startJoint.WalkJoints().Select(j => j.Current);
            var jointsE = joints.GetEnumerator();
            // The result of the first MoveNext is not checked, so the walk must yield at least one
            // joint.
            jointsE.MoveNext();

            while (jointsE.Current.Dangling)
            {
                var current = jointsE.Current;
                if (!jointsE.MoveNext())
                {
                    // If every joint is dangling, the last one is returned without being deleted.
                    return current;
                }

                current.Delete();
            }

            return jointsE.Current;
        }
    }
}
