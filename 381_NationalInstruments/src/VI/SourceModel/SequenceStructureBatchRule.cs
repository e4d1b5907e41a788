using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This BatchRule does two things:
    /// 1. Ensures behavior of elements inside of Sequence Structures during movements/resizes
    /// 2. Updates the position of BorderNodes and NestedDiagrams when Diagrams have negative Lefts
    /// (needed for copy-pasting and ShiftAllElements)
    /// </summary>
    public class SequenceStructureBatchRule : BatchRule
    {
        /// <summary>
        /// Appended to a structure Identifier to form a per-structure transaction tag.
        /// </summary>
        private static readonly string BoundsChangeString = LocalizationHelpers.NotLocalized("bounds change");

        /// <summary>
        /// This BatchRule only operates on block diagrams
        /// </summary>
        /// <param name="context">Context for the Rule where we can obtain tag information</param>
        /// <returns>FirstExecuteLevel for only block diagrams</returns>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // The rule runs only when the edit root is unset or a block diagram.
            if (RootEditElementTagHelpers.IsRootElementUnsetOrMatches<BlockDiagram>(context))
            {
                return ModelBatchRuleExecuteLevels.FirstExecuteLevel;
            }
            return ModelBatchRuleExecuteLevels.None;
        }

        /// <summary>
        /// Deals with all console-level changes to the SequenceStructure
        /// </summary>
        /// <param name="transactions">Collection of all TransactionItems involved during this transaction</param>
        /// <param name="context">Context for the Rule where we can obtain tag information</param>
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            // Deals with the SequenceStructureDiagram being reparented to SequenceStructures
            HandleParenting(transactions, context);
            
            // Handles all Bounds changes
            HandleProperties(transactions, context);

            // Moves BorderNodes into bounds of the SequenceStructure when necessary
            CoreBatchRule.HandleBorderNodeChanges<SequenceStructure>(transactions, context);
        }

        /// <summary>
        /// Reacts to changes in Bounds of Sequence Structures
        /// </summary>
        /// <param name="transactions">Collection of all TransactionItems involved during this transaction</param>
        /// <param name="context">Context for the Rule where we can obtain tag information</param>
        private void HandleProperties(IEnumerable<TransactionItem> transactions, IRuleExecuteContext context)
        {
            var boundsChanges = transactions.CollapsedBoundsChanges<SequenceStructure>().ToList();

            // Grow/shrink the Structure when the Diagram changes size
            foreach (BoundsChange<SequenceStructureDiagram> boundsChange in
                transactions.CollapsedBoundsChanges<SequenceStructureDiagram>().Where(boundsChange => boundsChange.TargetElement.State == ElementState.Normal))
            {
                var sequenceStructureDiagram = boundsChange.TargetElement;
                var sequenceStructure = boundsChange.TargetElement.Structure;

                // The structure height is kept equal to the diagram height plus the top and bottom
                // outer borders, the inverse of what an added frame receives in HandleParenting.
                sequenceStructure.Height = sequenceStructureDiagram.Height + (sequenceStructure.OuterBorderThickness.Top + sequenceStructure.OuterBorderThickness.Bottom);
                
                sequenceStructure.RelayoutSequenceStructureNestedDiagrams();
            }

            // Update positions of the NestedDiagrams when there are some with a negative Left
            foreach (BoundsChange<SequenceStructure> boundsChange in
                boundsChanges.Where(boundsChange => boundsChange.TargetElement.State == ElementState.Normal))
            {
                SMRect oldBounds = boundsChange.OldBounds;
                SMRect newBounds = boundsChange.NewBounds;
                var sequenceStructure = boundsChange.TargetElement;

                // A bounds change already handled in this transaction, or a pure move, only
                // refreshes the view; the tag is consumed so the following execution in the same
                // interactive operation handles its change again.
                if (context.HasTag(sequenceStructure.Identifier + BoundsChangeString) || !boundsChange.IsResize)
                {
                    if (context.HasTag(sequenceStructure.Identifier + BoundsChangeString))
                    {
                        context.ParentTransaction.RemoveTag(sequenceStructure.Identifier + BoundsChangeString);
                    }
                    sequenceStructure.EnsureView();
                    continue;
                }

                var deltaX = newBounds.Left - oldBounds.Left;
                var rightDelta = newBounds.Right - oldBounds.Right;
                var deltaY = newBounds.Top - oldBounds.Top;

                // FirstOrDefault on a struct-valued BoundsChange is assumed to yield a default
                // whose TargetElement is null when no nested diagram of this structure changed.
                NestedDiagram resizedDiagram = transactions.CollapsedBoundsChanges<NestedDiagram>()
                    .Where(x => x.TargetElement.Owner == sequenceStructure)
                    .FirstOrDefault()
                    .TargetElement;

                if (resizedDiagram == null && context.IsInteractiveOperation(InteractiveOperationKind.Separate))
                {
                    resizedDiagram = context.GetInteractiveStartElement() as NestedDiagram;
                }

                // With a single frame it is always the one resized, whatever the change collection
                // says.
                if (sequenceStructure.NestedDiagrams.HasExactly(1))
                {
                    resizedDiagram = sequenceStructure.NestedDiagrams.First();
                }

                //store tag in order to ensure only resize (impacting the left) or move is handled in a batch rule execution
                if (context.IsInteractiveOperation(InteractiveOperationKind.Separate))
                {
                    context.ParentTransaction.AddTag(new BasicTag(sequenceStructure.Identifier + BoundsChangeString));
                }

                sequenceStructure.EnsureView();

                var resizedLeftDiagram = false;

                // If we don't have a resizedDiagram, it means this has to be the left most diagram
                if (resizedDiagram == null)
                {
                    resizedLeftDiagram = true;
                    resizedDiagram = sequenceStructure.NestedDiagrams.First();
                }

                var diagramRelativeToBorderNode = resizedDiagram.Left;

                foreach (BorderNode node in sequenceStructure.BorderNodes)
                {
                    if (transactions.CollapsedBoundsChanges<BorderNode>().Any(local => local.TargetElement == node))
                        // don't cascade movement of border nodes resize/moved by the user
                        continue;

                    var innerDiagram = GetInnerDiagram(node);

                    // A resize on the right side only (left unchanged) moves nodes that lie past
                    // the resized frame by the growth of the right edge; otherwise nodes to the
                    // right are shifted back by the left movement to stay put on screen.
                    if (deltaX == 0 && node.Left > diagramRelativeToBorderNode && innerDiagram != resizedDiagram)
                    {
                        node.Left += rightDelta;
                    }
                    else if (node.Left > diagramRelativeToBorderNode
                        && !transactions.OwnerChanges<SequenceStructureDiagram, SequenceStructure>().Any())
                    {
                        node.Left -= deltaX;
                    }

                    // Only nodes docked on a vertical axis follow a change in Top.
                    if (BorderNode.GetBorderNodeDockingAxis(node.Docking) == BorderNodeDockingAxis.Vertical)
                    {
                        node.Top -= deltaY;
                    }
                }

                //perform cascading for other bordernode above/below, the node are resize/moved by user or they are not intersecting the resieDiagram best see HandleBorderNodeChanges()
                ViewElementOverlapHelper.PreventBorderNodeOverlap(sequenceStructure,group => PreventBorderNodeOverlap(group, resizedDiagram));
                sequenceStructure.BorderNodes.ForEach(bn => bn.EnsureDocking());

                // Resetting the local only matters within this iteration; each structure
                // recomputes resizedDiagram.
                if (resizedLeftDiagram)
                {
                    resizedDiagram = null;
                }

                sequenceStructure.EnsureView();
            }
        }

        /// <summary>
        /// Obtains the Diagram inside of a given BorderNode
        /// </summary>
        /// <param name="node">BorderNode to obtain inner Diagram from</param>
        /// <returns>Inner Diagram</returns>
        private static Diagram GetInnerDiagram(BorderNode node)
        {
            Diagram innerDiagram = null;
            if (node.Relationship == BorderNodeRelationship.Struct)
            {
                // A structure tunnel's inner diagram is taken from its first inner terminal, so it
                // must have at least one.
                innerDiagram = node.InnerTerminals.First().Diagram;
            }
            else if (node.Relationship == BorderNodeRelationship.Node)
            {
                var firstTerminal = node.Terminals.First();
                var secondTerminal = node.Terminals.ElementAt(1);
                // For a node tunnel the frame is chosen by the terminal with the smaller X
                // hotspot, so the node must have at least two terminals.
                innerDiagram = firstTerminal.Hotspot.X < secondTerminal.Hotspot.X ? firstTerminal.Diagram : secondTerminal.Diagram;
            }
            return innerDiagram;
        }

        /// <summary>
        /// Deals with re-wiring the BorderNodes when a SequenceStructureDiagram is reparented
        /// </summary>
        /// <param name="transactions">Collection of all TransactionItems involved during this transaction</param>
        /// <param name="context">Context for the Rule where we can obtain tag information</param>
        private void HandleParenting(IEnumerable<TransactionItem> transactions, IRuleExecuteContext context)
        {
            // Do view ensuring
            foreach (var change in transactions.OwnerChanges<SequenceStructure, Diagram>())
            {
                change.Component.EnsureView();
            }

            var handledStructures = new List<SequenceStructure>();

            IEnumerable<OwnerComponentChange<SequenceStructureDiagram, SequenceStructure>> structureChanges = transactions.OwnerChanges<SequenceStructureDiagram, SequenceStructure>();
            foreach (var change in structureChanges)
            {
                var sequenceStructureDiagram = change.Component;
                // deltaX starts as the frame width; for an added frame it becomes negative width
                // plus inner border, so "Left -= deltaX" pushes nodes right. Example: width 100,
                // inner border 4 gives deltaX -104 and node.Left grows by 104.
                var deltaX = sequenceStructureDiagram.Width;
                var structure = sequenceStructureDiagram.Structure;
                
                if (change.ChangeType == OwnerComponentChangeType.Added)
                {
                    if (!handledStructures.Contains(structure))
                    {
                        handledStructures.Add(structure);
                    }

                    deltaX += change.NewOwner.InnerBorderThickness;
                    deltaX *= -1;
                    if (structure != null)
                    {
                        if (sequenceStructureDiagram.IsFirstNestedDiagram)
                        {
                            sequenceStructureDiagram.Left = structure.OuterBorderThickness.Left;
                        }
                        else
                        {
                            sequenceStructureDiagram.Left = sequenceStructureDiagram.PreviousNestedDiagram.Bounds.Right + structure.InnerBorderThickness;
                        }
                        var previous = sequenceStructureDiagram.Bounds.Right + structure.InnerBorderThickness;
                        sequenceStructureDiagram.EnsureView();
                        
                        // Relayout the remaining diagrams
                        var nextNestedDiagram = sequenceStructureDiagram.NextNestedDiagram;
                        while (nextNestedDiagram != null)
                        {
                            // Diagrams with a Left of zero or less are left in place and do not
                            // advance the running position.
                            if (nextNestedDiagram.Left > 0)
                            {
                                nextNestedDiagram.Left = previous;
                                previous += nextNestedDiagram.Width + structure.InnerBorderThickness;
                                nextNestedDiagram.EnsureView();
                            }
                            nextNestedDiagram = nextNestedDiagram.NextNestedDiagram;
                        }

                        // Reposition necessary border nodes
                        foreach (BorderNode node in structure.BorderNodes)
                        {
                            // Only border nodes at or to the right of the new frame's left gap are
                            // shifted by the inserted width.
                            if (node.Bounds.Left >= sequenceStructureDiagram.Left - structure.InnerBorderThickness)
                            {
                                node.Left -= deltaX;
                            }
                        }
                    }
                }
                else if (change.ChangeType == OwnerComponentChangeType.Removed)
                {
                    structure = change.OldOwner;
                    deltaX += structure.InnerBorderThickness;
                    // When the first frame is removed, the structure itself shifts right by the
                    // removed width so the remaining frames keep their place on the outer diagram.
                    if (sequenceStructureDiagram.Left == structure.OuterBorderThickness.Left)
                    {
                        structure.Left += deltaX;
                    }
                    structure.EnsureView();
                    foreach (BorderNode node in structure.BorderNodes)
                    {
                        if (node.Bounds.Left >= sequenceStructureDiagram.Left)
                        {
                            node.Left -= deltaX;
                        }
                        node.EnsureView();
                    }
                }
            }

            // This second pass runs only after every added diagram has been positioned by the
            // first loop, so the tunnel rewiring sees final Left values and settled previous/next
            // neighbours.
            foreach (var change in structureChanges)
            {
                var sequenceStructureDiagram = change.Component;

                if (change.ChangeType == OwnerComponentChangeType.Added)
                {
                    // Resize the diagram to the correct size
                    sequenceStructureDiagram.Height = change.Component.Structure.Height - (
                        change.Component.Structure.OuterBorderThickness.Top +
                        change.Component.Structure.OuterBorderThickness.Bottom);

                    // Re-wire necessary BorderNodes
                    foreach (var oldTunnel in GetAffectedTunnels(sequenceStructureDiagram).ToArray())
                    {
                        switch (oldTunnel.Docking)
                        {
                            // A right-docked tunnel on a frame that became first now has to cross
                            // into the next frame instead of the structure edge.
                            case BorderNodeDocking.Right:
                                ReWireOuterTunnel(oldTunnel, sequenceStructureDiagram, sequenceStructureDiagram.NextNestedDiagram);
                                break;
                            case BorderNodeDocking.Left:
                                ReWireOuterTunnel(oldTunnel, sequenceStructureDiagram, sequenceStructureDiagram.PreviousNestedDiagram);
                                break;
                            // A tunnel docked on both sides that joined the two neighbours of the
                            // inserted frame is split so the wire passes through the new frame.
                            case BorderNodeDocking.Both:
                                ReWireInnerTunnel(oldTunnel, sequenceStructureDiagram);
                                break;
                        }
                    }
                }
            }

            foreach (var structure in handledStructures)
            {
                structure.EnsureView();
                structure.BorderNodes.ForEach(bn => bn.EnsureDocking());
            }
        }

        private static void PreventBorderNodeOverlap(IBorderNodeGrouping group, NestedDiagram resizedDiagram)
        {
            // resize the border node in Y-Axis cause by the movement of the resized diagram in X-Axis
            if (group.Docking == BorderNodeDocking.InneralLeft || group.Docking == BorderNodeDocking.InneralRight)
            {              
                NestedDiagram diagram = group.NestedDiagrams.First();
                // Only the group belonging to the frame that was resized adjusts horizontally;
                // other inner groups leave layout unchanged.
                if (diagram != resizedDiagram)
                    return;

                var diagramLeft = diagram.Left;
                var diagramRight = diagram.Bounds.Right;

                SpaceRequiredHandler allignToDiagramHandler = (elements,type,spaceRequired)=>
                    {
                        //resize the diagram in the case, where the border node cannot resize on Y Axis (bottommost bordernode cannot move)
                        diagram.Width += spaceRequired;
                        return ViewElementOverlapHelper.HandleSpaceRequired(elements, type, spaceRequired);
                    };
                //not passing elements cause AdjoiningStructureBatchRule.Resize to resize the border node in right (passing resizedelement by op)
                ViewElementOverlapHelper.PreventHorizontalOverlap(group, diagramLeft, diagramRight,Enumerable.Empty<SMRect>(), allignToDiagramHandler);
                return;
            }

            ViewElementOverlapHelper.PreventBorderNodeOverlap(group);
        }

        /// <summary>
        /// Causes all wires to in the structure to be re-wired to new border nodes on the outer diagram
        /// </summary>
        /// <param name="oldTunnel">BorderNode that will be removed</param>
        /// <param name="newDiagram">Diagram being added/removed from this structure</param>
        /// <param name="existingDiagram">The other diagram that will have a BorderNode to wire to</param>
        private void ReWireOuterTunnel(BorderNode oldTunnel, SequenceStructureDiagram newDiagram, NestedDiagram existingDiagram)
        {
            var relativeTop = oldTunnel.Top;
            var docking = oldTunnel.Docking;
            var outerTerminal = oldTunnel.GetPrimaryTerminal(newDiagram.Structure.Diagram);
            var innerTerminal = oldTunnel.GetPrimaryTerminal(existingDiagram);

            //remove the first joint if it's dangling
            var outerEndJoint = outerTerminal.Connected ? outerTerminal.ConnectedWireTerminal.Joint : null;

            //remove the first joint if it's dangling
            var innerEndJoint = innerTerminal.Connected ? innerTerminal.ConnectedWireTerminal.Joint : null;

            // The outer and inner replacement nodes reuse the old Top so wires reattach at the
            // same height.
            oldTunnel.Delete();
            var newBorderNode = newDiagram.Structure.MakeDefaultBorderNode(newDiagram, newDiagram.Structure.Diagram, null, null);
            newBorderNode.Top = relativeTop;
            newBorderNode.Docking = docking;
            newBorderNode.EnsureDocking();
            newBorderNode.EnsureView(EnsureViewHints.Bounds | EnsureViewHints.Lean | EnsureViewHints.Tight);

            var innerBorderNode = newDiagram.Structure.MakeDefaultBorderNode(newDiagram, existingDiagram, null, null);
            innerBorderNode.Top = relativeTop;
            innerBorderNode.Docking = BorderNodeDocking.Both;
            innerBorderNode.EnsureDocking();
            innerBorderNode.EnsureView(EnsureViewHints.Bounds | EnsureViewHints.Lean | EnsureViewHints.Tight);

            // Outer wire is reconnected first, then the new frame is bridged, then the existing
            // neighbour's wire, keeping the original data path in order.
            if (outerEndJoint != null)
            {
                outerEndJoint = DeleteDanglingJoints(outerEndJoint);
                WiringContext wiringContext = outerEndJoint.StartWiring(WiringScope.FromDiagram, WireDanglingEndHandling.Remove);
                newBorderNode.GetPrimaryTerminal(newDiagram.Structure.Diagram).EndWiring(wiringContext, WireRouteHint.AnyDirection);
            }

            // This wire joins the two new nodes across the inserted frame; dangling ends are
            // cleaned up rather than removed.
            WiringContext innerWiringContext = newBorderNode.GetPrimaryTerminal(newDiagram).StartWiring(WiringScope.FromDiagram, WireDanglingEndHandling.Cleanup);
            innerBorderNode.GetPrimaryTerminal(newDiagram).EndWiring(innerWiringContext, WireRouteHint.AnyDirection);

            if (innerEndJoint != null)
            {
                innerEndJoint = DeleteDanglingJoints(innerEndJoint);
                WiringContext wiringContext = innerBorderNode.GetPrimaryTerminal(existingDiagram).StartWiring(WiringScope.FromDiagram, WireDanglingEndHandling.Remove);
                innerEndJoint.EndWiring(wiringContext, WireRouteHint.AnyDirection);
            }
        }

        /// <summary>
        /// Causes all wires to in the structure to be re-wired to new border nodes on the inner diagram
        /// </summary>
        /// <param name="oldTunnel">BorderNode that will be removed</param>
        /// <param name="newDiagram">Diagram being added</param>
        private void ReWireInnerTunnel(BorderNode oldTunnel, SequenceStructureDiagram newDiagram)
        {
            var relativeTop = oldTunnel.Top;
            var previousDiagramTerminal = oldTunnel.GetPrimaryTerminal(newDiagram.PreviousNestedDiagram);
            var nextDiagramTerminal = oldTunnel.GetPrimaryTerminal(newDiagram.NextNestedDiagram);

            //remove the first joint if it's dangling
            var previousDiagramEndJoint = previousDiagramTerminal.Connected ? previousDiagramTerminal.ConnectedWireTerminal.Joint : null;

            //remove the first joint if it's dangling
            var nextDiagramEndJoint = nextDiagramTerminal.Connected ? nextDiagramTerminal.ConnectedWireTerminal.Joint : null;
            
            oldTunnel.Delete();
            // Both replacements dock on both sides: one toward the previous frame and one toward
            // the next.
            var newBorderNode = newDiagram.Structure.MakeDefaultBorderNode(newDiagram, newDiagram.PreviousNestedDiagram, null, null);
            newBorderNode.Docking = BorderNodeDocking.Both;
            newBorderNode.Top = relativeTop;
            newBorderNode.EnsureDocking();
            newBorderNode.EnsureView(EnsureViewHints.Bounds | EnsureViewHints.Lean | EnsureViewHints.Tight);

            var newBorderNode2 = newDiagram.Structure.MakeDefaultBorderNode(newDiagram, newDiagram.NextNestedDiagram, null, null);
            newBorderNode2.Top = relativeTop;
            newBorderNode2.Docking = BorderNodeDocking.Both;
            newBorderNode2.EnsureDocking();
            newBorderNode2.EnsureView(EnsureViewHints.Bounds | EnsureViewHints.Lean | EnsureViewHints.Tight);

            if (previousDiagramEndJoint != null)
            {
                previousDiagramEndJoint = DeleteDanglingJoints(previousDiagramEndJoint);
                WiringContext wiringContext = previousDiagramEndJoint.StartWiring(WiringScope.FromDiagram, WireDanglingEndHandling.Remove);
                newBorderNode.GetPrimaryTerminal(newDiagram.PreviousNestedDiagram).EndWiring(wiringContext, WireRouteHint.AnyDirection);
            }

            WiringContext innerWiringContext = newBorderNode.GetPrimaryTerminal(newDiagram).StartWiring(WiringScope.FromDiagram, WireDanglingEndHandling.Cleanup);
            newBorderNode2.GetPrimaryTerminal(newDiagram).EndWiring(innerWiringContext, WireRouteHint.AnyDirection);

            if (nextDiagramEndJoint != null)
            {
                nextDiagramEndJoint = DeleteDanglingJoints(nextDiagramEndJoint);
                WiringContext wiringContext = nextDiagramEndJoint.StartWiring(WiringScope.FromDiagram, WireDanglingEndHandling.Remove);
                newBorderNode2.GetPrimaryTerminal(newDiagram.NextNestedDiagram).EndWiring(wiringContext, WireRouteHint.AnyDirection);
            }
        }

        /// <summary>
        /// Obtains the list of affected tunnels on a SequenceStructure given a change in diagrams
        /// </summary>
        /// <param name="diagram">Diagram being added/removed from the structure</param>
        /// <returns>List of affected BorderNodes</returns>
        private static IEnumerable<BorderNode> GetAffectedTunnels(SequenceStructureDiagram diagram)
        {
            // The first and last frames have no neighbour on one side; null marks that side so the
            // checks below can tell which end the new frame sits at.
            var rightDiagram = diagram.IsLastNestedDiagram ? null : diagram.NextNestedDiagram;
            var leftDiagram = diagram.IsFirstNestedDiagram ? null : diagram.PreviousNestedDiagram;

            if (rightDiagram != null && leftDiagram == null)
            {
                return diagram.Structure.BorderNodes.Where(b => b.Docking == BorderNodeDocking.Right);
            }

            if (leftDiagram != null && rightDiagram == null)
            {
                return diagram.Structure.BorderNodes.Where(b => b.Docking == BorderNodeDocking.Left);
            }

            // For a frame in the middle, only Both-docked tunnels whose sibling terminals sit
            // exactly on the left and right neighbours are affected; a Count of 2 requires both to
            // match.
            Diagram[] siblingDiagrams = { rightDiagram, leftDiagram };
            return diagram.Structure.BorderNodes.Where(b =>
                   b.Docking == BorderNodeDocking.Both &&
                   b.PrimarySiblingTerminals.Select(t => t.Diagram).Intersect(siblingDiagrams).Count() == 2);
        }

        /// <summary>
        /// Deletes joints that are connected to the starting joint passed in, starting from the startJoint
        /// </summary>
        /// <param name="startJoint">The WireJoint to start deleting dangling joints from</param>
        /// <returns>The wirejoint connecting the bordernode to the fixedpoint (or the start joint if the wire was not attached to a fixedpoint)</returns>
        private static WireJoint DeleteDanglingJoints(WireJoint startJoint)
        {
            // This will be the joint that will be returned by default
            var currentJoint = startJoint.Wire.WalkJoints(startJoint).Select(j => j.Current).GetEnumerator();

            // The enumerator starts before the first element, so it must be advanced once before
            // Current is read; a wire with no joints from startJoint would make Current invalid
            // here.
            currentJoint.MoveNext();

            // Walks forward from startJoint deleting each dangling joint, but only after the
            // enumerator has already moved past it, so deletion never invalidates the joint being
            // read next.
            while (currentJoint.Current.Dangling)
            {
                var joint = currentJoint.Current;
                if (!currentJoint.MoveNext())
                {
                    // When every walked joint is dangling, the last one is kept and returned
                    // rather than deleted, so callers always get a joint to wire from.
                    return joint;
                }
                joint.Wire.DeleteJoint(joint);
            }

            return currentJoint.Current;
        }
    }
}
