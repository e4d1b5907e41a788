using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Documents;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Handles core sequence structure operations like resizing, adding and removing diagrams of the sequence
    /// structure and rewiring border nodes
    /// </summary>
    public class SequenceStructureBatchRule : BatchRule
    {
        #region Initialization

        /// <see cref="IBatchRule.InitializeForTransaction"/>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // The rule only runs when no root element is set or the root is a block diagram.
            if (RootEditElementTagHelpers.IsRootElementUnsetOrMatches<BlockDiagram>(context))
            {
                return ModelBatchRuleExecuteLevels.OnExecute;
            }

            return ModelBatchRuleExecuteLevels.None;
        }
        #endregion

        #region Execution

        /// <summary>
        /// Execute the batch rule.
        /// </summary>
        /// <param name="transactions">The transactions open at the time of the merge</param>
        /// <param name="context">The context of the transaction(s) that are being executed.</param>
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            HandleParenting(transactions, context);
            HandleProperties(transactions, context);
            // Generic border node handling runs after parenting and property changes have moved
            // frames and nodes.
            CoreBatchRule.HandleBorderNodeChanges<SequenceStructure>(context);
        }

        private void HandleProperties(IEnumerable<TransactionItem> transactions, IRuleExecuteContext context)
        {
            BoundsChangeMerger<SequenceStructure> structureBoundsChanges = context.MergeItems<BoundsChangeMerger<SequenceStructure>>();

            // Set the height of all the sequence structures that have diagram bounds changes since they determine the height of the structure
            foreach (BoundsChange<SequenceStructureDiagram> diagramBoundsChange in context.MergeItems<BoundsChangeMerger<SequenceStructureDiagram>>().Where(boundsChange => boundsChange.TargetElement.State == ElementState.Alive))
            {
                SequenceStructureDiagram diagram = diagramBoundsChange.TargetElement;
                SequenceStructure sequenceStructure = diagramBoundsChange.TargetElement.Structure;
                // Frame height drives structure height: structure height = diagram height + top
                // and bottom outer border. Example: a 200 tall frame with 4 and 4 borders gives a
                // 208 tall structure.
                sequenceStructure.Height = diagram.Height + (sequenceStructure.OuterBorderThickness.Top + sequenceStructure.OuterBorderThickness.Bottom);
                // The structure height just changed, so the nested diagrams are laid out again
                // against it.
                sequenceStructure.RelayoutSequenceStructureNestedDiagrams();
            }

            foreach (BoundsChange<SequenceStructure> boundsChange in structureBoundsChanges.Where(boundsChange => boundsChange.TargetElement.State == ElementState.Alive))
            {
                SMRect oldBounds = boundsChange.OldBounds;
                SMRect newBounds = boundsChange.NewBounds;
                SequenceStructure sequenceStructure = boundsChange.TargetElement;
                // The tag is keyed by the structure identifier plus the suffix, so each structure
                // is tracked on its own. When the tag is present, this pass only clears it and
                // skips the border node moves.
                bool addBounds = !context.HasTag(sequenceStructure.Identifier.ToString() + BoundsChangeString);
                if (addBounds && boundsChange.IsResize)
                {     
                    float sideDelta = newBounds.Left - oldBounds.Left;
                    float sideDeltaRight = newBounds.Right - oldBounds.Right;
                    float bottomDelta = newBounds.Top - oldBounds.Top;

                    // If there are multiple diagram Bounds Changes, we should only adjust diagram bounds for the diagram being resized
                    BoundsChange<NestedDiagram> resizedDiagramBC = transactions.CollapseBoundsChanges<NestedDiagram>().
                        Where(x => x.TargetElement.Owner == sequenceStructure).FirstOrDefault();

                    // FirstOrDefault on the bounds change sequence yields a default value when
                    // there is no match. TargetElement is then read from that default.
                    NestedDiagram resizedDiagram = resizedDiagramBC.TargetElement;
                    if (resizedDiagram == null && context.IsInteractiveOperation(InteractiveOperationKind.Separate))
                    {
                        resizedDiagram = context.GetInteractiveStartElement() as NestedDiagram;
                    }
                    // With only one frame, that frame is always the resized one, whatever was
                    // found above.
                    if (sequenceStructure.NestedDiagrams.HasExactly(1))
                    {
                        resizedDiagram = sequenceStructure.NestedDiagrams.First();                
                    }

                    // We'll add a bounds change tag only in cases otherwise a stack overflow will be triggered
                    if (context.IsInteractiveOperation(InteractiveOperationKind.Separate))
                    {
                        // Only interactive operations add the tag. The next pass for this
                        // structure then removes the tag instead of moving border nodes again,
                        // which stops the rule from re-entering itself without end.
                        context.ParentTransaction.AddTag(new BasicTag(sequenceStructure.Identifier.ToString() + BoundsChangeString));
                    }

                    // We need to EnsureLayout so the IBounds is updated
                    sequenceStructure.EnsureView(EnsureViewHints.Bounds);

                    // Note - We are not supporting pasting sequence structures into other structures, so no need to
                    // handle adjusting the diagram indexes

                    bool addedSelfReferencingForParentlessDiagram = false;
                    // A null resizedDiagram here means no frame bounds change and no interactive
                    // start element was found. The first frame stands in for the resize.
                    if (resizedDiagram == null)
                    {
                        // We are resizing the first node
                        // we will have to add ourselves as resizedDiagram since it will not exist in the current stack
                        addedSelfReferencingForParentlessDiagram = true;
                        resizedDiagram = sequenceStructure.NestedDiagrams.First();
                    }

                    float currentResizedDiagramLeft = resizedDiagram.Left;

                    // Move all the border nodes around
                    foreach (BorderNode node in sequenceStructure.BorderNodes)
                    {
                        // If we have a BC for this node we should process it by using the new bounds
                        if (transactions.CollapseBoundsChanges<BorderNode>().Any(local => local.TargetElement == node))
                        {
                            continue;
                        }

                        Diagram innerDiagram = GetInnerDiagram(node);

                        // A resize from the right leaves the left edge fixed (sideDelta is 0).
                        // Nodes past the resized frame's left edge that belong to another frame
                        // shift by the right-edge delta. Example: widening by 30 moves them 30 to
                        // the right.
                        if (sideDelta == 0 
                            && node.Left > currentResizedDiagramLeft
                            && innerDiagram != resizedDiagram)
                        {
                            node.Left += sideDeltaRight;
                        }
                        else if (node.Left > currentResizedDiagramLeft
                            && !transactions.OwnerChanges<SequenceStructureDiagram, SequenceStructure>().Any())
                        {
                            // If we have both wires connected to borders nodes docked on the resize diagram side, move one of
                            // their outer terminals by count of resize side so they stay connected to the same connection
                            node.Left -= sideDelta;
                        }

                        if (BorderNode.GetBorderNodeDockingAxis(node.Docking) == BorderNodeDockingAxis.Vertical)
                        {
                            // Vertically docked nodes follow the change in the top edge, so they
                            // keep their distance from the new top.
                            node.Top -= bottomDelta;
                        }
                    }

                    // Prevent border node overlap, doing so will expand or shrink the structure as needed
                    ViewElementOverlapHelper.PreventBorderNodeOverlap(sequenceStructure, (group) =>
                    {
                        PreventBorderNodeOverlap(group, resizedDiagram);                     
                    });

                    // Ensure all the border nodes so that they are docked correctly
                    sequenceStructure.BorderNodes.ForEach(bn => bn.EnsureDocking());

                    if (addedSelfReferencingForParentlessDiagram)
                    {
                        resizedDiagram = null;
                    }
                }
                else if (context.HasTag(sequenceStructure.Identifier.ToString() + BoundsChangeString))
                {
                    context.ParentTransaction.RemoveTag(sequenceStructure.Identifier.ToString() + BoundsChangeString);
                }

                sequenceStructure.EnsureView(EnsureViewHints.Bounds);
            }
        }

        private static Diagram GetInnerDiagram(BorderNode node)
        {
            Diagram innerDiagram = null;
            if (node.Relationship == BorderNodeRelationship.Passthrough)
            {
                // Passthrough nodes are assumed to have at least one inner terminal. First()
                // throws if there is none.
                innerDiagram = node.InnerTerminals.First().Diagram;
            }
            else if (node.Relationship == BorderNodeRelationship.Tunnel)
            {
                WireableTerminal firstTerminal = node.Terminals.First();
                WireableTerminal secondTerminal = node.Terminals.ElementAt(1);
                // A tunnel has at least two terminals here. The inner diagram is taken from the
                // terminal whose hotspot is further left.
                innerDiagram = firstTerminal.Hotspot.X < secondTerminal.Hotspot.X
                    ? firstTerminal.Diagram
                    : secondTerminal.Diagram;
            }
            // Null for any relationship other than passthrough or tunnel. In that case the
            // innerDiagram != resizedDiagram test is true.
            return innerDiagram;
        }

        private void HandleParenting(IEnumerable<TransactionItem> transactions, IRuleExecuteContext context)
        {
            // Since we are relying on creation of tunnels to ensure graphical output for node deletion,
            // this needs to be bulletproofed
            foreach (OwnerComponentChange<SequenceStructure, Diagram> change in transactions.OwnerChanges<SequenceStructure, Diagram>())
            {
                // Bounds are refreshed for every diagram that changes owner, so the tunnel
                // creation that follows works from current positions.
                change.Component.EnsureView(EnsureViewHints.Bounds);
            }

            List<SequenceStructure> affectedSequenceStructures = new List<SequenceStructure>();

            foreach (OwnerComponentChange<SequenceStructureDiagram, SequenceStructure> change in transactions.OwnerChanges<SequenceStructureDiagram, SequenceStructure>())
            {
                SequenceStructureDiagram diagram = change.Component;
                float delta = diagram.Width;
                SequenceStructure structure = diagram.Structure;

                if (change.ChangeType == OwnerComponentChangeType.ChildAdded)
                {
                    // We are adding a new diagram at an index, so set the new diagram location as well as the other diagrams
                    if (!affectedSequenceStructures.Contains(structure))
                    {
                        affectedSequenceStructures.Add(structure);
                    }

                    // A new frame pushes things right by its width plus one inner border, so the
                    // delta is negated. Subtracting it later then moves nodes right. Example:
                    // width 100 plus border 5 gives -105.
                    delta += change.NewOwner.InnerBorderThickness;
                    delta *= -1;

                    // AutomaticSetDiagramLocationIndexValue will set the nested diagram left/top location with respect
                    // to the parent diagram(not structure) when setting its nested diagram index
                    if (structure != null)
                    {
                        // Both the first and last nested diagram sets new left position using structure.OuterBorderThickness.left as basis
                        if (diagram.IsFirstNestedDiagram)
                        {
                            // The first frame starts just inside the outer border. Every later
                            // frame starts one inner border past the right edge of the frame
                            // before it.
                            diagram.Left = structure.OuterBorderThickness.Left;
                        }
                        else
                        {
                            diagram.Left = diagram.PreviousNestedDiagram.Bounds.Right + structure.InnerBorderThickness;
                        }
                        float nextLocation = diagram.Bounds.Right + structure.InnerBorderThickness;
                        diagram.EnsureView(EnsureViewHints.Bounds);

                        // We need to move all the index of diagrams whose location are to the right of this new diagram
                        for (NestedDiagram nextNestedDiagram = diagram.NextNestedDiagram; nextNestedDiagram != null; nextNestedDiagram = nextNestedDiagram.NextNestedDiagram)
                        {
                            // Don't set the location of the nested diagram if it is a new diagram being created.
                            if (nextNestedDiagram.Left > 0)
                            {
                                nextNestedDiagram.Left = nextLocation;
                                nextLocation += nextNestedDiagram.Width + structure.InnerBorderThickness;
                                nextNestedDiagram.EnsureView(EnsureViewHints.Bounds);
                            }
                        }

                        // Update any border node that is to the right of the sequence structure.
                        foreach (BorderNode node in structure.BorderNodes)
                        {
                            // Nodes from the border just before the new frame onward are shifted
                            // right by the new frame's width plus the border.
                            if (node.Bounds.Left >= diagram.Left - structure.InnerBorderThickness)
                            {
                                node.Left -= delta;
                            }
                        }
                    }
                }
                else if (change.ChangeType == OwnerComponentChangeType.Remove)
                {
                    structure = change.OldOwner;
                    // For a removal the delta stays positive, so the frame width plus the border
                    // is taken back off the nodes to its right.
                    delta += structure.InnerBorderThickness;

                    // If this is the first diagram being removed, then the structure needs to be moved left
                    if (diagram.Left == structure.OuterBorderThickness.Left)
                    {
                        structure.Left += delta;
                    }

                    structure.EnsureView(EnsureViewHints.Bounds);

                    // Update any border node that is to the right of the sequence structure diagram we are removing
                    foreach (BorderNode node in structure.BorderNodes)
                    {
                        if (node.Bounds.Left >= diagram.Left)
                        {
                            node.Left -= delta;
                        }

                        node.EnsureView(EnsureViewHints.Bounds);
                    }
                }
            }

            // Now that we delete/create a diagram, we need to delete any dangling tunnels, as well as create a new 
            // tunnel in case we were a middle diagram
            foreach (OwnerComponentChange<SequenceStructureDiagram, SequenceStructure> change in transactions.OwnerChanges<SequenceStructureDiagram, SequenceStructure>())
            {
                SequenceStructureDiagram diagram = change.Component;

                if (change.ChangeType == OwnerComponentChangeType.ChildAdded)
                {
                    // The underlying frame may be tall or short, but we need to make sure after the new nested diagram has been added, we need it to match
                    // the other diagram's heights
                    diagram.Height = diagram.Structure.Height - (diagram.Structure.OuterBorderThickness.Top + diagram.Structure.OuterBorderThickness.Bottom);

                    // Need to ensure the nested tunnels are correct
                    IEnumerable<BorderNode> tunnels = GetAffectedTunnels(diagram).ToArray();
                    foreach (BorderNode tunnel in tunnels)
                    {
                        switch (tunnel.Docking)
                        {
                            case BorderNodeDocking.OuterLeft:
                                // A left outer tunnel on the new first frame used to feed the next
                                // frame. It is split into an outer tunnel plus an inner tunnel
                                // into that frame.
                                ReWireOuterTunnel(tunnel, diagram, diagram.NextNestedDiagram);
                                break;
                            case BorderNodeDocking.OuterRight:
                                ReWireOuterTunnel(tunnel, diagram, diagram.PreviousNestedDiagram);
                                break;
                            case BorderNodeDocking.InnerMiddle:
                                ReWireInnerTunnel(tunnel, diagram);
                                break;
                        }
                    }
                }
            }

            // Recalculate bounds after ensuring all the structure borders are correct.
            foreach (SequenceStructure sequenceStructure in affectedSequenceStructures)
            {
                sequenceStructure.EnsureView(EnsureViewHints.Bounds);

                // Don't need to move border nodes since the structure grew/shrank from the right
                foreach (BorderNode node in sequenceStructure.BorderNodes)
                {
                    node.EnsureDocking();
                }
            }
        }

        private static void PreventBorderNodeOverlap(IBorderNodeGrouping group, NestedDiagram resizedDiagram)
        {
            if (group.Docking == BorderNodeDocking.OuterTop || group.Docking == BorderNodeDocking.OuterBottom)
            {
                // Top and bottom groups are limited to the span of their own frame. Only the
                // resized frame's group is adjusted; other groups are left alone.
                NestedDiagram diagram = group.NestedDiagrams.First();
                if (diagram != resizedDiagram)
                {
                    return;
                }

                float leftEnd = diagram.Left;
                float rigthEnd = diagram.Bounds.Right;
                
                SpaceRequiredHandler spaceRequiredHandler = (elements, type, spaceRequired) =>
                {
                    // Extra space needed by overlapping nodes widens the frame by exactly that
                    // amount before the helper shifts them. For example, 12 units needed makes the
                    // frame 12 wider.
                    diagram.Width += spaceRequired;
                    return ViewElementOverlapHelper.HandleSpaceRequired(elements, type, spaceRequired);
                };

                ViewElementOverlapHelper.PreventHorizontalOverlap(group, leftEnd, rigthEnd, Enumerable.Empty<SMRect>(), spaceRequiredHandler);
            }
            else
            {
                ViewElementOverlapHelper.PreventBorderNodeOverlap(group);
            }
        }

        /// <summary>
        /// If we drag the node over the top of the group, we want to rewire inside
        /// </summary>
        /// <param name="oldTunnel"></param>
        /// <param name="newDiagram"></param>
        private void ReWireInnerTunnel(BorderNode oldTunnel, SequenceStructureDiagram newDiagram)
        {
            float top = oldTunnel.Top;

            WireableTerminal leftPrimaryTerminal = oldTunnel.GetPrimaryTerminal(newDiagram.PreviousNestedDiagram);
            WireableTerminal rightPrimaryTerminal = oldTunnel.GetPrimaryTerminal(newDiagram.NextNestedDiagram);
            WireJoint leftJoint = leftPrimaryTerminal.Connected ? leftPrimaryTerminal.ConnectedWireTerminal.Joint : null;
            WireJoint rightJoint = rightPrimaryTerminal.Connected ? rightPrimaryTerminal.ConnectedWireTerminal.Joint : null;

            // The old tunnel's wire joints were saved before this delete, so they can be wired
            // again to the replacement nodes.
            oldTunnel.Delete();

            BorderNode leftNode = newDiagram.Structure.MakeDefaultBorderNode(newDiagram, newDiagram.PreviousNestedDiagram);
            leftNode.Docking = BorderNodeDocking.InnerMiddle;
            leftNode.Top = top;
            leftNode.EnsureDocking();
            leftNode.EnsureView(EnsureViewHints.All);

            BorderNode rightNode = newDiagram.Structure.MakeDefaultBorderNode(newDiagram, newDiagram.NextNestedDiagram);
            rightNode.Top = top;
            rightNode.Docking = BorderNodeDocking.InnerMiddle;
            rightNode.EnsureDocking();
            rightNode.EnsureView(EnsureViewHints.All);

            if (leftJoint != null)
            {
                leftJoint = DeleteDanglingJoints(leftJoint);
                WiringContext leftWiringContext = leftJoint.StartWiring(WiringScope.Scroll, WireDanglingEndHandling.None);
                leftNode.GetPrimaryTerminal(newDiagram.PreviousNestedDiagram)
                    .EndWiring(leftWiringContext, WireRouteHint.AnyDirection);
            }

            // The replacement nodes are wired to each other through the new frame. DeleteAll
            // removes any dangling ends left on that new wire.
            WiringContext newDiagramWiringContext = leftNode.GetPrimaryTerminal(newDiagram)
                .StartWiring(WiringScope.Scroll, WireDanglingEndHandling.RemoveDanglingEnds);
            rightNode.GetPrimaryTerminal(newDiagram)
                .EndWiring(newDiagramWiringContext, WireRouteHint.AnyDirection);

            if (rightJoint != null)
            {
                rightJoint = DeleteDanglingJoints(rightJoint);
                WiringContext rightWiringContext = rightJoint.StartWiring(WiringScope.Scroll, WireDanglingEndHandling.None);
                rightNode.GetPrimaryTerminal(newDiagram.NextNestedDiagram)
                    .EndWiring(rightWiringContext, WireRouteHint.AnyDirection);
            }
        }

        private void ReWireOuterTunnel(BorderNode oldTunnel, SequenceStructureDiagram newDiagram, NestedDiagram existingDiagram)
        {
            float top = oldTunnel.Top;
            BorderNodeDocking docking = oldTunnel.Docking;

            WireableTerminal outerPrimaryTerminal = oldTunnel.GetPrimaryTerminal(newDiagram.Structure.OwningDiagram);
            WireableTerminal innerPrimaryTerminal = oldTunnel.GetPrimaryTerminal(existingDiagram);
            WireJoint outerJoint = outerPrimaryTerminal.Connected ? outerPrimaryTerminal.ConnectedWireTerminal.Joint : null;
            WireJoint innerJoint = innerPrimaryTerminal.Connected ? innerPrimaryTerminal.ConnectedWireTerminal.Joint : null;

            oldTunnel.Delete();

            BorderNode outerNode = newDiagram.Structure.MakeDefaultBorderNode(newDiagram, newDiagram.Structure.OwningDiagram);
            outerNode.Top = top;
            outerNode.Docking = docking;
            outerNode.EnsureDocking();
            outerNode.EnsureView(EnsureViewHints.All);

            BorderNode innerNode = newDiagram.Structure.MakeDefaultBorderNode(newDiagram, existingDiagram);
            innerNode.Top = top;
            innerNode.Docking = BorderNodeDocking.InnerMiddle;
            innerNode.EnsureDocking();
            innerNode.EnsureView(EnsureViewHints.All);

            // Re-wire the outer joint first as we want to preserve its name as much as possible
            if (outerJoint != null)
            {
                outerJoint = DeleteDanglingJoints(outerJoint);
                WiringContext outerWiringContext = outerJoint.StartWiring(WiringScope.Scroll, WireDanglingEndHandling.None);
                outerNode.GetPrimaryTerminal(newDiagram.Structure.OwningDiagram)
                    .EndWiring(outerWiringContext, WireRouteHint.AnyDirection);
            }

            WiringContext newDiagramWiringContext = outerNode.GetPrimaryTerminal(newDiagram)
                .StartWiring(WiringScope.Scroll, WireDanglingEndHandling.RemoveDanglingEnds);
            innerNode.GetPrimaryTerminal(newDiagram)
                .EndWiring(newDiagramWiringContext, WireRouteHint.AnyDirection);

            if (innerJoint != null)
            {
                innerJoint = DeleteDanglingJoints(innerJoint);
                // Inner wiring starts at the new inner node and ends at the saved joint, which is
                // the reverse of how the outer side is wired.
                WiringContext innerWiringContext = innerNode.GetPrimaryTerminal(existingDiagram)
                    .StartWiring(WiringScope.Scroll, WireDanglingEndHandling.None);
                innerJoint.EndWiring(innerWiringContext, WireRouteHint.AnyDirection);
            }
        }

        private static IEnumerable<BorderNode> GetAffectedTunnels(SequenceStructureDiagram diagram)
        {
            // Get the diagram whose dangling tunnels need to be deleted.
            NestedDiagram nextDiagram = diagram.IsLastNestedDiagram ? null : diagram.NextNestedDiagram;
            NestedDiagram previousDiagram = diagram.IsFirstNestedDiagram ? null : diagram.PreviousNestedDiagram;

            // A new first frame only affects tunnels docked on the outer left, and a new last
            // frame only those on the outer right.
            if (nextDiagram != null && previousDiagram == null)
            {
                // This is the first diagram. So only look for dangling tunnels on the left side.
                return diagram.Structure.BorderNodes.Where(b => b.Docking == BorderNodeDocking.OuterLeft);
            }
            if (previousDiagram != null && nextDiagram == null)
            {
                // This is the last diagram. So only look for danging tunnels on the right side.
                return diagram.Structure.BorderNodes.Where(b => b.Docking == BorderNodeDocking.OuterRight);
            }

            // This is a middle diagram, so re-wire both sides. The tunnel we find has to have both terminals
            // connected to the left and right diagrams. If we don't make this check, we can encounter an issue
            // where a tunnel with multiple wires on one or both sides can inadvertently be deleted.
            NestedDiagram[] siblingDiagrams = new[] { nextDiagram, previousDiagram };
            // A middle tunnel only counts when its primary sibling terminals sit in both
            // neighbouring frames, which needs a count of 2. Otherwise a tunnel with several wires
            // on one side could be chosen and deleted.
            return diagram.Structure.BorderNodes.Where(b => b.Docking == BorderNodeDocking.InnerMiddle && b.PrimarySiblingTerminals.Select(t => t.Diagram).Intersect(siblingDiagrams).Count() == 2);
        }

        private static WireJoint DeleteDanglingJoints(WireJoint startJoint)
        {
            // Walks the joints from the start joint outward. The first MoveNext puts the
            // enumerator on the start joint itself.
            IEnumerator<WireJoint> jointEnum = startJoint.Wire.WalkJoints(startJoint).Select(j => j.Current).GetEnumerator();
            jointEnum.MoveNext();
            // Deletes dangling joints one after another until it reaches a joint that is not
            // dangling. If the walk runs out, the last dangling joint is kept and returned so the
            // caller still has a joint to wire from.
            while (jointEnum.Current.Dangling)
            {
                WireJoint joint = jointEnum.Current;
                if (!jointEnum.MoveNext())
                {
                    return joint;
                }

                joint.Wire.DeleteJoint(joint);
            }

            return jointEnum.Current;
        }
        #endregion

        #region Fields

        /// <summary>
        /// Suffix added to a structure identifier to form the per-structure bounds change tag.
        /// </summary>
        private static readonly string BoundsChangeString = "bounds change";

        #endregion
    }
}
