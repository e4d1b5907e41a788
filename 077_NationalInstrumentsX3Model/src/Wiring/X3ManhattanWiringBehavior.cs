using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.LabVIEW.VI.SourceModel;
using static NationalInstruments.X3.Shared.X3Log;

namespace NationalInstruments.X3.Model.Wiring
{
    /// <summary>
    /// Custom behaviors for X3 manhattan wiring.
    /// </summary>
    [NationalInstruments.SourceModel.Envoys.BindsToModelDefinitionTypeAttribute("X3VIDocument")]
    [Export("X3ManhattanWiringBehavior", typeof(IWiringBehavior))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [NationalInstruments.SourceModel.Envoys.ExportProjectServiceAttribute("NationalInstruments.SourceModel.Modeling.IWiringBehavior")]
    public class X3ManhattanWiringBehavior : VirtualInstrumentWiringBehavior
    {
        /// <summary>
        /// Tacking is always off; the setter ignores any value so the base class cannot turn it
        /// back on.
        /// </summary>
        public override bool SupportsTacking
        {
            get
            {
                return false;
            }
            set
            {

            }
        }

        public override bool NoTunnelsToBeCreated
        {
            get
            {
                return true;
            }
        }

        public override bool AllowsInterDiagramWiring
        {
            get
            {
                return true;
            }
        }

        public override bool RequireMinimumWireLengthToContinueInNextDiagram
        {
            get
            {
                return false;
            }
        }

        public bool AllowsCollapseOfOverlappingSegments
        {
            get
            {
                return false;
            }
        }

        protected bool SupportsSegmentMovementPastTerminal
        {
            get
            {
                return true;
            }
        }

        public override bool SupportsSegmentBranching
        {
            get
            {
                return false;
            }
        }

        public override IEnumerable<WiringTransaction> AdditionalWiringTransactionTagsForBehavior
        {
            get
            {
                // Created once and reused. Every wire created through this behavior is tagged to
                // not be selected after wiring.
                if (_additionalWiringTransactionTagsForBehavior == null)
                {
                    _additionalWiringTransactionTagsForBehavior = new List<WiringTransaction>();
                    _additionalWiringTransactionTagsForBehavior.Add(WiringTransaction.DoNotSelectResultingWire);
                }
                return _additionalWiringTransactionTagsForBehavior;
            }
        }

        /// <summary>
        /// Grid snapping is always off and the setter ignores the value.
        /// </summary>
        public override bool SnapToGridLine
        {
            get
            {
                return false;
            }
            set
            {
                //edit wire fit to grid has no effect.
            }
        }

        List<WiringTransaction> _additionalWiringTransactionTagsForBehavior;
        X3HighTowerRoutingAlgorithm _x3HighTowerRoutingAlgorithm = new X3HighTowerRoutingAlgorithm();
        X3HighTowerRouter _x3HighTowerRouter = new X3HighTowerRouter();

        public X3ManhattanWiringBehavior()
        {
            // disable wire split during end end while dragging
            ManhattanWiringBehavior.AllowSegmentSplitDuringTerminalSheer = false;
        }

        /// <summary>
        /// Gets the routing algorithm to use for the router.
        /// </summary>
        /// <param name="router">The router schedule the wire routing.</param>
        /// <returns>The wire routing algorithm to use for the wire routing.</returns>
        public override IWireRoutingAlgorithm GetRoutingAlgorithm(IWireAutoRouter router)
        {
            return _x3HighTowerRoutingAlgorithm;
        }

        public override IWireAutoRouter GetDefaultRouter()
        {
            return _x3HighTowerRouter;
        }

        /// <summary>
        /// Removes the cycles from the wire so the wire becomes a tree instead of a graph.
        /// </summary>
        /// <remarks>We don't have branches in X3, so this is a no-op.</remarks>
        public override void RemoveCycles(Wire wire, WireDanglingEndHandling danglingEndHandling)
        {
            // Branching is never enabled here, so a wire has no cycles to remove; this only warns
            // if branching is turned on.
            DebugLog.Assert(!this.SupportsSegmentBranching, "Warning: Branching from wire segments enabled. This is not the default X3 behavior. Cannot remove visual cycles in wires.");
        }

        /// <summary>
        /// Cleans up branches by hand, starting from each output wire terminal, because
        /// RemoveCycles does nothing here.
        /// </summary>
        public override void CleanUpWire(Wire wire)
        {
            // Calling RemoveCycles leaves one last segment, and doesn't clean up the
            // wire altogether.
            // Doing homebrew instead...
            var stopTerminals = new List<Terminal>();
            // Copied into a list first because CleanUpBranch can change the wire's terminals while
            // iterating.
            foreach (Terminal t in wire.OutputTerminals)
            {
                stopTerminals.Add(t);
            }

            foreach (Terminal stop in stopTerminals)
            {
                var wt = stop as WireTerminal;
                if (wt != null)
                {
                    // We can safely make this assumption since X3 wire is only
                    // one segment max, and even when there is a branch, it always
                    // starts with the source terminal.
                    var segment = wt.Joint.GetSegments().First();
                    base.CleanUpBranch(segment, wire);
                }
            }
        }

        /// <summary>
        /// Removes the cycles from the new joints in the wire.
        /// </summary>
        /// <remarks>We don't have branches in X3, so this is a no-op.</remarks>
        public override void RemoveCyclesForNewJoints(Wire wire, Stack<WireJoint> newJoints, WireDanglingEndHandling danglingEndHandling)
        {
            DebugLog.Assert(!this.SupportsSegmentBranching, "Warning: Branching from wire segments enabled. This is not the default X3 behavior. Cannot remove visual cycles in wires.");
        }

        /// <summary>
        /// Adjusts the position of a diagram point to fall on a structure.
        /// </summary>
        /// <param name="startJoint">The starting point of a wire.</param>
        /// <param name="structure">The structure.</param>
        /// <param name="originalPoint">The point to adjust.</param>
        /// <returns>SourceModel.DiagramPoint that is adjustment point.</returns>
        public override DiagramPoint GetAdjustedTunnelPosition(WireJoint startJoint, Structure structure, DiagramPoint originalPoint)
        {
            // if this is a sequence wire then always track it to the sequence terminal
            if (startJoint != null && startJoint.Wire.DataType == NationalInstruments.SourceModel.DataTypes.X3SequenceWireDataType.DataType)
            {
                WireableTerminal sequenceTerminal = X3WireHelper.GetNodeSequenceTerminal(structure, Direction.Input);
                if (sequenceTerminal != null && !sequenceTerminal.Connected)
                {
                    // track to sequence terminal if its unwired.
                    return sequenceTerminal.HotspotDiagramPoint;
                }
            }

            // Clamps x to 1 unit inside the left or right edge, then places the point on the
            // bottom edge, so tunnels are always on the bottom. Example: bounds 10..100 and x =
            // 150 gives (99, Bottom).
            double newX = originalPoint.Point.X;

            if (originalPoint.Point.X > structure.Bounds.Right)
            {
                newX = structure.Bounds.Right - 1;
            }

            if (originalPoint.Point.X < structure.Bounds.Left)
            {
                newX = structure.Bounds.Left + 1;
            }

            //If the point is still slightly below the node then move it down to the node.
            DiagramPoint newPoint = new DiagramPoint(originalPoint.Diagram, newX,
                        structure.Bounds.Bottom);

            return newPoint;
        }

        private static bool DoesWireToThisFromThatCauseProblemPreCheckAndDirectionFix(ref IWiringEnd thisWiringEnd, ref IWiringStart thatWiringStart, bool checkThisWiringEndNotConnected)
        {
            // Check thisWiringEnd and thatWiringStart
            // if either are not WireableTerminal, we cannot be 100% sure that the WithEnd_F_StartWithStart_F_FlippedFalse case will occur, so just try it and see...
            var thisWt = thisWiringEnd as WireableTerminal;
            var thatWt = thatWiringStart as WireableTerminal;
            DebugLog.Assert(thatWiringStart is WireableTerminal, "Warning: Didn't realize we could start wiring on something besides WireableTerminal");

            // let's think about 4 primary cases... (if we were able to get this far, we either know that,
            //     the ends are a WireableTerminal or we don't know
            // 1) thisWt is input and thatWt is output:              we are wiring from the proper end - nothing to do here
            // 2) thisWt is output and thatWt is input:              we are wiring from the proper end - this means wire end and start have been flipped an need to be flipped back
            // 3) at least one is not a WireableTerminal:            EXCEPT FOR! when one end is structure boundry and other end is not input/output terminal direction
            //         In this case, its probably too complicated to verify direction,
            //         but, we did face the start/end problem with this as well, so let's also check for a  the structure boundry case here
            // 4) or one WireableTerminal is input, the other too:   clearly, cannot wire an input to an input
            // 5) or one WireableTerminal is output, the other too:   clearly, cannot wire an output to an output
            // (NOTE: all other cases are the invalid patterms above, excluding the (3) exception, which we don't know either way if at this point)
            bool thisWtIsInput = thisWt != null && thisWt.Direction == Direction.Input;
            bool thisWtIsOutput = thisWt != null && thisWt.Direction == Direction.Output;

            bool thatWtIsInput = thatWt != null && thatWt.Direction == Direction.Input;
            bool thatWtIsOutput = thatWt != null && thatWt.Direction == Direction.Output;

            // Two outputs or two inputs can never be joined. The "!= false" form stays false when
            // thisWt is null, so an end that is not a WireableTerminal is not rejected here.
            if (((thatWtIsOutput && thisWtIsOutput != false) // checking for false handles null case
                    || (thatWtIsInput && thisWtIsInput != false)))
            {
                // fail for case 4 or 5
                return true;
            }

            // Only in the connected-checking mode: an input that already has a wire cannot take a
            // second one.
            if (checkThisWiringEndNotConnected &&
                (thisWtIsInput && thisWt.Connected)) // check for not connected input - an input with an existing wire is not valid for creating a new wire
            {
                return true;
            }

            // The user dragged from an input toward an output, so start and end are swapped back.
            // Because they are passed by ref, later checks in the Core method see the corrected
            // direction.
            if (thisWtIsOutput || thatWtIsInput)
            {
                // We need to swap
                if (thatWiringStart is IWiringEnd && thisWiringEnd is IWiringStart)
                {
                    var temp = thisWiringEnd;
                    thisWiringEnd = (IWiringEnd)thatWiringStart;
                    thatWiringStart = (IWiringStart)temp;
                }
                else
                {
                    // This should never be reached...  maybe when one of the objects is null.
                    DebugLog.Assert(false, " Direction flipped but unable to flip back?");
                }
                // Expects both flags set together; when only one side is a WireableTerminal, the
                // swap still happens and this assert fires.
                DebugLog.Assert(thisWtIsOutput && thatWtIsInput, "Warning: Expected endIsWireableTerminalStart iff. startIsWireableTerminalEnd at this point");
            }
            return false;
        }

        public static bool DoesWireToThisFromThatCauseProblem(IWiringEnd thisWiringEnd, IWiringStart thatWiringStart)
        {
            return DoesWireToThisFromThatCauseProblemCore(thisWiringEnd, thatWiringStart, true);
        }

        /// <summary>
        /// Method for directly checking if a wire is legal without regard for whether the wiring end is connected or not
        /// </summary>
        public static bool DoesWireToThisFromThatCauseProblemIgnoringWiringEndConnected(IWiringEnd thisWiringEnd, IWiringStart thatWiringStart)
        {
            return DoesWireToThisFromThatCauseProblemCore(thisWiringEnd, thatWiringStart, false);
        }

        // checkThisWiringEndNotConnected doesn't not do verification of valid wire destination but merely if clicked on term is already connect.
        private static bool DoesWireToThisFromThatCauseProblemCore(IWiringEnd thisWiringEnd, IWiringStart thatWiringStart, bool checkThisWiringEndNotConnected)
        {
            // Must run first, since it may swap the two ends that every later check relies on.
            if (DoesWireToThisFromThatCauseProblemPreCheckAndDirectionFix(ref thisWiringEnd, ref thatWiringStart, checkThisWiringEndNotConnected)) return true;
            // the datatype are incompatible.
            if ((thisWiringEnd as WireableTerminal != null) && (thatWiringStart as WireableTerminal != null) && !X3DataTypeHelper.IsDataTypeCompatable((thatWiringStart as WireableTerminal).DataType, (thisWiringEnd as WireableTerminal).DataType))
            {
                return true;
            }

            WireableTerminal thatTerminal = thatWiringStart as WireableTerminal;
            if (thatTerminal == null)
            {
                DebugLog.Assert(false, " thatTerminal == null");
                return true;
            }

            Content thisContent = thisWiringEnd as Content;
            Content thatContent = thatWiringStart as Content;
            if (thisContent == null || thatContent == null)
            {
                DebugLog.Assert(false, " Non-content wiring?");
                return true;
            }

            var thisNodeDiagrams = ((IEnumerable<Element>) NationalInstruments.LabVIEW.VI.SourceModel.IEnumerableExtensions.SingleItemAsEnumerable<Content>(thisContent)).Concat(thisContent.GetAncestors()).Where
                (t => t is Node || t is Diagram).Cast<Content>();
            var thatNodeDiagrams = ((IEnumerable<Element>) NationalInstruments.LabVIEW.VI.SourceModel.IEnumerableExtensions.SingleItemAsEnumerable<Content>(thatContent)).Concat(thatContent.GetAncestors()).Where
                (t => t is Node || t is Diagram).Cast<Content>();

            // Pairs the two root-first ancestor chains (nodes and diagrams only) element by
            // element, so c below counts the shared prefix of containers common to both ends.
            var nodesOnPath = EnumerableHelper.Zip(thisNodeDiagrams.Reverse(), thatNodeDiagrams.Reverse());

            int c = nodesOnPath.Where(t => t.Key == t.Value).Count();

            // Everything past the shared prefix lies on one side only; these are the containers
            // the wire would have to leave or enter to join the two ends.
            var divergentParents = thisNodeDiagrams.Reverse().Skip(c).Concat(thatNodeDiagrams.Reverse().Skip(c));

            // A wire may cross into or out of a flat case structure only when it starts on that
            // structure's own sequence-out terminal; any other crossing is rejected.
            if (divergentParents.Any(t => t is ConfigurableFlatCaseStructure && ((ConfigurableFlatCaseStructure) t).SequenceOutTerminal != thatTerminal))
            {
                return true;
            }
            // First item of the chain built above is thatContent itself, so this is the start
            // terminal's owning element when that is a node.
            Content nodeOrDiagram = thatNodeDiagrams.First();
            DebugLog.Assert(nodeOrDiagram is SourceModel.Modeling.Node, "Warning: thatNodeDiagram should be a node.");
            // exception: if after we check if the connection is the same, e.g, input and output wire
            // for the same case structure, we allow to connect it,
            // (e.g. event output to add ).
            if ((thisNodeDiagrams.Contains(nodeOrDiagram)) && thatWiringStart is Terminal && nodeOrDiagram is Node
                && ((Terminal)thatWiringStart).Diagram == ((Node)nodeOrDiagram).Diagram) return true;

            // The first pair after the shared prefix holds the two sibling containers under the
            // common parent; a dependency between them would make the new wire close a cycle.
            var firstDifferentParents = nodesOnPath.Skip(c);
            if (firstDifferentParents.Any())
            {
                var firstDifferentParent = firstDifferentParents.First();

                // If there is a path from first to second, then cause problem.
                Node firstNode = firstDifferentParent.Key.GetFirstSelfAndAncestorOfType<Node>();
                Node secondNode = firstDifferentParent.Value.GetFirstSelfAndAncestorOfType<Node>();
                HashSet<Node> set = new HashSet<Node>();
                // Returns true when a path already runs from the end side to the start side, since
                // adding a wire from start to end would then form a loop.
                return RecursiveIsThereAPathFromThisToThat(secondNode, firstNode, set);
            }

            return false;
        }

        /// <summary>
        /// Walks upstream from thisNode through wired inputs and through the node GetNextNode
        /// returns, and reports whether thatNode is reached. nodesChecked stops revisits, so cyclic
        /// graphs end; a null on either side counts as no path.
        /// </summary>
        private static bool RecursiveIsThereAPathFromThisToThat(Node thisNode, Node thatNode, HashSet<Node> nodesChecked)
        {
            if (thisNode == null || thatNode == null)
            {
                return false;
            }

            if (!nodesChecked.Contains(thisNode))
            {
                nodesChecked.Add(thisNode);

                if (thisNode == thatNode)
                {
                    return true;
                }

                IEnumerable<WireableTerminal> inputs = X3WireHelper.GetNodeTerminalsWithoutDirection(thisNode, Direction.Input);
                foreach (WireableTerminal i in inputs)
                {
                    if (i.Connected)
                    {
                        // The connected terminal belongs to a wire; the source nodes are found
                        // through that wire's terminals that are not inputs.
                        var inputCable = (Wire)i.ConnectedTerminal.Parent;
                        IEnumerable<WireTerminal> outputs = X3WireHelper.GetWireTerminalsWithoutDirection(inputCable, Direction.Input);
                        foreach (var o in outputs)
                        {
                            if (o.Connected && RecursiveIsThereAPathFromThisToThat(o.ConnectedWireableTerminal.GetFirstSelfAndAncestorOfType<Node>(), thatNode, nodesChecked))
                            {
                                return true;
                            }
                        }
                    }
                }
                if (RecursiveIsThereAPathFromThisToThat(X3WireHelper.GetNextNode(thisNode, false), thatNode, nodesChecked))
                {
                    return true;
                }
            }
            return false;
        }

        public override IWiringEnd GetModifiedWireEndTarget(WireJoint startJoint, Diagram endDiagram, ref DiagramPoint endPoint, IWiringEnd originalWireEndTarget)
        {
            Diagram startDiagram = startJoint.Wire.Diagram;
            WireableTerminal startTerminal = (startJoint.Terminal != null)
                ? startJoint.Terminal.ConnectedWireableTerminal
                : null;

            if (startJoint.Wire.DataType == NationalInstruments.SourceModel.DataTypes.X3SequenceWireDataType.DataType)
            {
                // Sequence wires that leave their start diagram are redirected to the sequence
                // terminal of the node in the start diagram that encloses the target, rather than
                // creating a tunnel.
                if (startDiagram != originalWireEndTarget)
                {
                    Node enclosingParent = originalWireEndTarget as Element == null
                    ? null : (Node)(
                    from Element t in ((Element)originalWireEndTarget).GetSelfAndAncestors()
                    where t is Node && ((Node)t).Diagram == startDiagram
                    select t).FirstOrDefault();

                    WireableTerminal endTerminal = null;
                    if (enclosingParent != null)
                    {

                        var direction = Direction.Input;
                        // If the drag began on an output, the wire runs backwards, so the end must
                        // be the enclosing node's output sequence terminal.
                        if (startJoint.Terminal != null && startJoint.Terminal.Direction == Direction.Output) // reverse wiring?
                        {
                            direction = Direction.Output;
                        }

                        // For a configurable case structure, a forward sequence wire lands on the
                        // paired method call's sequence-in terminal instead of the structure's
                        // own.
                        if (direction == Direction.Input && enclosingParent is ConfigurableCaseStructure)
                            endTerminal = ((ConfigurableCaseStructure)enclosingParent).PairedConfigurableMethodCall.SequenceInTerminal;
                        else
                            endTerminal = X3WireHelper.GetNodeSequenceTerminal(enclosingParent, direction);
                    }

                    if (endTerminal != null)
                    {
                        // cannot wire a seq wire to itself
                        if (endTerminal.Diagram == startJoint.DiagramPoint.Diagram && startTerminal != null && ! DoesWireToThisFromThatCauseProblem(endTerminal, startTerminal))
                        {
                            return endTerminal;
                        }
                    }

                    // otherwise cannot end on sequence on that node (e.g. because its not actually in the diagram )
                    return null;
                }
            }

            // Non-sequence wires, and sequence wires that stay in one diagram, pass through the
            // regular legality check; null means the end is refused.
            if(DoesWireToThisFromThatCauseProblem(originalWireEndTarget, startTerminal))
            {
                return null;
            }
            return originalWireEndTarget;


        }

        /// <summary>
        /// Gets the position on the first structure and tunnel that is in the path from the start diagram to the end diagram.
        /// </summary>
        /// <param name="startDiagram">Diagram the wire starts in.</param>
        /// <param name="endDiagram">Diagram the wire ends in.</param>
        /// <param name="endPoint">Point in the end diagram.</param>
        /// <param name="structToEndOn">The structure the wire ends on.</param>
        /// <returns>Position on the structure or tunnel.</returns>
        private DiagramPoint GetFirstStructureAndTunnelPositionInPath(Diagram startDiagram, Diagram endDiagram, DiagramPoint endPoint, out Structure structToEndOn)
        {
            if (startDiagram != endDiagram)
            {
                var path = startDiagram.GetPathToDiagram(endDiagram);
                // path[0] is the start diagram, so path[1] is the first diagram stepped into or
                // out to.
                Diagram firstDiagram = path[1];
                structToEndOn = firstDiagram.Parent as Structure;
                //Line crosses the structure from in
                if (firstDiagram.IsAncestorOf(startDiagram))
                {
                    structToEndOn = startDiagram.Parent as Structure;
                }
                // The point is moved into the structure's parent diagram before adjusting, since
                // structure bounds are in that diagram's coordinates.
                endPoint = GetAdjustedTunnelPosition(null, structToEndOn, endPoint.TransformTo(structToEndOn.Parent as Diagram));
            }
            else
            {
                structToEndOn = null;
            }
            return endPoint;
        }

        public override void ShapeWire(Wire wire, IEnumerable<IWireShapingElement> shapingElements, bool simplifyResult)
        {
            // Only shaping elements that move a joint of this wire matter. First() below throws if
            // none do, so callers must pass at least one.
            IEnumerable<IWireShapingElement> elementsEffectingWire = shapingElements.Where(c => c.EffectedJoints.Any(t=>t.Wire == wire));

            //If the shaping element is just moving the wire over wholesale then we can do a really simple move operation
            //and preserve intra-structure joint movement.
            bool simpleMove = true;
            Point firstOffset = elementsEffectingWire.First().GetJointOffset(elementsEffectingWire.First().EffectedJoints.First(t => t.Wire == wire));
            foreach (WireTerminal i in wire.Terminals)
            {
                WireableTerminal connectedWireableTerminal  = i.ConnectedWireableTerminal;
                IWireShapingElement iWireShapingElement     = connectedWireableTerminal.Parent is BorderNode
                                                                ? connectedWireableTerminal.Parent.Parent as IWireShapingElement
                                                                : connectedWireableTerminal.Parent as IWireShapingElement;
                if (! elementsEffectingWire.Contains(iWireShapingElement) || iWireShapingElement == wire)
                {
                    simpleMove = false;
                    break;
                }
                iWireShapingElement.GetJointOffset(i.Joint);
                Point pt = iWireShapingElement.GetJointOffset(i.Joint);
                if (pt != firstOffset)
                {
                    simpleMove = false;
                    break;
                }
            }
            // A single-terminal wire always goes through the base shaping even when all offsets
            // agree.
            if (simpleMove && wire.Terminals.Count > 1)
            {
                //try just moving wire directly without shaping it
                foreach (WireJoint i in wire.Joints)
                {
                    // Every joint gets the same offset, so the shape is kept exactly, including
                    // joints inside structures.
                    i.X += firstOffset.X;
                    i.Y += firstOffset.Y;
                }
            }
            else
            {
                base.ShapeWire(wire, shapingElements, simplifyResult);
            }
        }

        public override List<SimplifyJointChange> SimplifyWire(Wire wire, HashSet<WireJoint> jointsToPreserve, WireOverlapHandling overlapProcessing, WireDanglingEndHandling danglingEndClipping)
        {
            // Overlaps are never collapsed, whatever the caller asks, matching
            // AllowsCollapseOfOverlappingSegments.
            return base.SimplifyWire(wire, jointsToPreserve, WireOverlapHandling.None, danglingEndClipping);
        }

        public override StructureIntersection GetStructureIntersection(Structure structure, DiagramPoint start, DiagramPoint end)
        {
            StructureIntersection originalIntersection = base.GetStructureIntersection(structure, start, end);
            // Crossings must go through the bottom edge. If the base result is elsewhere, the
            // outer endpoint is moved just below the bottom, at the inner point's x, and the
            // intersection is computed again.
            if (originalIntersection.Point.Point.Y != structure.Bounds.Bottom)
            {
                if (start.Diagram == structure.Parent as Diagram)
                {
                    // Start is outside: placing it at Bottom + 1 makes the segment run vertically
                    // up through the bottom edge.
                    start = new DiagramPoint(start.Diagram, end.TransformTo(start.Diagram).Point.X, structure.Bounds.Bottom + 1);
                    return base.GetStructureIntersection(structure, start, end);
                }
                else
                {
                    // End is outside, so it is placed at Bottom + 1 at the start point's x
                    // instead.
                    end = new DiagramPoint(end.Diagram, start.TransformTo(end.Diagram).Point.X, structure.Bounds.Bottom + 1);
                    return base.GetStructureIntersection(structure, start, end);
                }
            }
            return originalIntersection;
        }

    }
}
