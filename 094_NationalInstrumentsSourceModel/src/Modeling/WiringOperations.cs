using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Performs various operations needed to re-shape wires and transfer ownership of wires
    /// </summary>
    public static class WiringOperations
    {
        /// <summary>
        /// Shapes wires adjacent to given elements within a set of changes
        /// </summary>
        /// <param name="shapingElementChanges">The specified shaping element changes</param>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public static void ShapeWires(IEnumerable<BoundsChange<IWireShapingElement>> shapingElementChanges)
        {
            // Pairs each shaping element with every wire touching its affected joints, so one wire
            // touched by several moved elements is shaped once with all of them.
            IEnumerable<Tuple<IWireShapingElement, Wire>> temp = shapingElementChanges.SelectMany(c => c.TargetElement.EffectedJoints.Select(j => Tuple.Create(c.TargetElement, j.Wire)));

            // Group wires
            IEnumerable<IGrouping<Wire, Tuple<IWireShapingElement, Wire>>> shapingGroups = temp.GroupBy(j => j.Item2);

            foreach (IGrouping<Wire, Tuple<IWireShapingElement, Wire>> g in shapingGroups)
            {
                // We must check for deleted wires.
                // If this check isn't here, then we could shape null wires or call Parent() off a null wire
                if (g.Key != null && g.Key.Parent != null)
                {
                    g.Key.Shape(g.Select(j => j.Item1), true);
                }
            }
        }

        /// <summary>
        /// Parents wires that have an intra or inter-diagram relationship with Nodes being parented
        /// </summary>
        /// <param name="nodeParentChanges">The node parent changes</param>
        /// <param name="wireParentChanges">The wire parent changes</param>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public static void ParentWires(IEnumerable<ParentChildChange<Node, Diagram>> nodeParentChanges, IEnumerable<ParentChildChange<Wire, Diagram>> wireParentChanges)
        {
            //do some LINQ work here to ToList, often multiple iteratyions
            List<Node> nodes = nodeParentChanges.Select(c => c.Child).ToList();
            List<Wire> effectedWires = wireParentChanges.Select(c => c.Child).ToList();

            //do work down below which can require multiple iterations through wires
            IEnumerable<Wire> connectedWires = nodes.GetWires();
            // All moved nodes are assumed to share one target diagram; First throws if
            // nodeParentChanges is empty.
            Diagram newDiagram = nodes.Select(n => n.Diagram).Distinct().First();

            // Intra-wires have every end on a moved node and move wholesale; everything else
            // connected is an inter-wire that crosses into or out of the moved set.
            List<Wire> intraWires = nodes.GetIntraWires().ToList();
            List<Wire> interWires = connectedWires.Except(intraWires).ToList();

            // Wires already moved by wireParentChanges are left out here and only offset
            // afterwards, so no wire is parented twice.
            ParentInterWires(newDiagram, interWires.Except(effectedWires));
            ParentIntraWires(newDiagram, intraWires.Except(effectedWires));

            OffsetWires(effectedWires);
        }

        /// <summary>
        /// Parents inter-wires
        /// </summary>
        /// <param name="newDiagram">New diagram</param>
        /// <param name="interWires">Inter-diagram wires</param>
        private static void ParentInterWires(Diagram newDiagram, IEnumerable<Wire> interWires)
        {
            foreach (var wire in interWires)
            {
                // The path runs from the wire's current diagram to the receiving diagram and later
                // guides both tunnel trimming and where joints are tacked.
                var diagramPath = new DiagramPath(wire.Diagram, newDiagram);
                var disableAutoTunnelCreation = wire.GetWiringBehavior().NoTunnelsToBeCreated;

                if (!disableAutoTunnelCreation)
                {
                    // Trim redundant bend pairs when the wire crosses into a diagram 
                    // boundary.  N intermediate diagram boundaries can only add (2*N) bends
                    // to a wire.
                    // For example, getting a wire to route without wire effect, path reversal etc.
                    wire.Shape(wire.ConnectedWireables.OfType<IWireShapingElement>(), false);
                }

                var originalTerminalJoints = wire.WireTerminals.Select(t => t.Joint).ToList();
                var jointsInOldParent = GetJointsNotConnectedToTerminalsInDiagram(newDiagram, wire);
                // Terminal joints not counted as outside the new diagram are the ones that moved
                // with the nodes.
                var jointsInNewParent = originalTerminalJoints.Except(jointsInOldParent).ToList();

                // If the set of joints not connected to terminals in the new parent is empty,
                // then the wire remains completely in that diagram, and we should not do
                // any tunnel creation or anything else like that.
                if (jointsInOldParent.Count == 0)
                {
                    // Checked so a wire met again through another node is not added to the diagram
                    // twice.
                    if (!newDiagram.Wires.Contains(wire))
                    {
                        // This family of inter-wires must have been totally contained in whatever
                        // diagram just received the nodes
                        newDiagram.Wires.Add(wire);
                        // The offset moves the joints so the start joint sits on its terminal's
                        // hotspot in the new diagram.
                        OffsetWire(wire);
                    }
                }
                else
                {
                    // If we got here, though, then we have a contiguous set of wire joints
                    // that got thrown into a new context (diagram).  We have to re-wire
                    // those joints properly to keep circuit integrity.
                    // Consider already existing work -- some of these joints are 
                    // still referenced by the wire in the old diagram that
                    // they were copied from.  The trick here is to perform the 
                    // rewiring so that we take the path of least change, so that
                    // we retain as many original wire bends as possible.  Just copying
                    // wire joints into the diagram in a new wire will lose that.
                    //
                    // We also have the added complication of maintaining wire terminal
                    // handling.  At the top, anywhere we have a WireTerminal on the wire
                    // in the new diagram, we should retain the joint it was connected to, as much
                    // as possible, to preserve wire termianl to wire joint semantics.
                    // The disableAutoTunnelCreation case is a completely different family
                    // of complications, so it is handled separately.
                    List<WiringRange> wiringRanges = new List<WiringRange>();
                    bool containedTunnelDeletion = false;
                    if (disableAutoTunnelCreation)
                    {
                        DisconnectTunnelCreatingBranches(newDiagram, jointsInNewParent, wire);
                    }
                    else
                    {
                        WiringRange wiringRange = MakeWiringRange(newDiagram, wire, jointsInOldParent, jointsInNewParent);
                        // Tunnel deletion may move range.Start further along the wire, so it must
                        // run before dangling joints are cleared and before wiring.
                        containedTunnelDeletion = TryDeleteTunnels(wiringRange, diagramPath);
                        wiringRanges.Add(wiringRange);
                    }

                    // Complete the rewiring process by re-wiring any contiguous segments
                    // of joints in the wire that are not contained in the new parent diagram.
                    //
                    // This method is the end of the source of stale joints, so clean up the stale joints
                    // that we left in originalDiagram earlier.

                    foreach (WiringRange wiringRange in wiringRanges)
                    {
                        var pointsForStaleJoints = DeleteDanglingJoints(wiringRange);

                        // When a tunnel was removed, the start already lies where it should, and
                        // nudging joints past the diagram edge would undo that.
                        if (!containedTunnelDeletion)
                        {
                            // The idea here is to try to maintain the "redundant" joints
                            // so that the wire does not have to make a major ugly bend
                            // to accomodate the newly moved node
                            PreventJointHiding(newDiagram, wiringRange);
                        }
                        // Wiring runs last, after stale joints are gone, through the points those
                        // joints used to occupy.
                        WireBetweenRange(wiringRange, diagramPath, pointsForStaleJoints);
                    }
                }
            }
        }

        /// <summary>
        /// Disconnects branches that create tunnels when a parenting operation takes place.
        /// </summary>
        /// <param name="newDiagram">The new diagram containing the wire.</param>
        /// <param name="jointsInNewParent">The joints in the new diagram.</param>
        /// <param name="wire">The wire from which branches will be disconnected.</param>
        private static void DisconnectTunnelCreatingBranches(Diagram newDiagram, List<WireJoint> jointsInNewParent, Wire wire)
        {
            List<WireSegment> incidentSegments = new List<WireSegment>();
            List<WireSegment> brokenSegments = new List<WireSegment>();

            bool disconectedSomething = false;

            foreach (var joint in jointsInNewParent)
            {
                incidentSegments.Clear();
                incidentSegments.AddRange(joint.GetSegments());
                foreach (var segment in incidentSegments)
                {
                    var branch = wire.GetBranchWithSegment(segment);
                    // A branch that reaches another joint in the new diagram is left intact and
                    // marks that a piece must move to the new diagram; branches that stay local
                    // are collected for deletion.
                    if (branch.Any(s => s.FirstJoint != joint && jointsInNewParent.Contains(s.FirstJoint) ||
                                        s.SecondJoint != joint && jointsInNewParent.Contains(s.SecondJoint)))
                    {
                        disconectedSomething = true;
                        continue;
                    }

                    brokenSegments.AddRange(branch);
                }
            }

            // A branch can be collected once from each joint it touches, so brokenSegments may
            // hold duplicates.
            var disconnectedWires = wire.DeleteSegments(brokenSegments.ToList(), wire.GetWiringBehavior());

            // Add our new wire branch to the new diagram, also noting its disconnection from this diagram.
            if (disconectedSomething)
            {
                // The first wire returned by DeleteSegments is taken as the split-off piece that
                // belongs in the new diagram.
                var newWire = disconnectedWires.First();
                newDiagram.Wires.Add(newWire);
                OffsetWire(newWire);
            }
        }

        /// <summary>
        /// Makes a wiring range.
        /// </summary>
        /// <param name="newDiagram">New diagram</param>
        /// <param name="wire">Wire</param>
        /// <param name="jointsInOldDiagram">Joints in old diagram</param>
        /// <param name="jointsInNewDiagram">Joints in new diagram</param>
        /// <returns>Wiring range</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private static WiringRange MakeWiringRange(Diagram newDiagram, Wire wire, List<WireJoint> jointsInOldDiagram, List<WireJoint> jointsInNewDiagram)
        {
            WiringRange range = new WiringRange();

            // Two or more moved joints need a copied sub-wire; a single joint only needs to be
            // rewired, and none leaves the range empty.
            if (jointsInNewDiagram.Count > 1)
            {
                // This is the meat here.  This algorithm attempts to reuse as much
                // of the existing wire as possible.  This way, we can expect to preserve manual wire bends
                // and tunnels whenever possible.  This is a bigger deal for mainline WireJoints, because
                // bends are represented there by pairs of WireJoints at the same location.
                // If only one joint is in the new parent
                // we still just make a tunnel to that joint and wire to it.

                WireJoint commonJointInOldParent = wire.GetCommonBranchJoint(jointsInOldDiagram);
                WireJoint commonJointInNewParent = wire.GetCommonBranchJoint(jointsInNewDiagram);

                // When both sets meet at the same terminating joint, a new joint is put at the
                // same point and takes over all its branches, so the old and new sides get
                // separate anchors.
                if (commonJointInOldParent == commonJointInNewParent && commonJointInNewParent.Terminating)
                {
                    //this is both places, so we should just hit it with a junction
                    WireJoint newJoint = wire.MakeJoint(commonJointInOldParent.Point);
                    List<WireJoint> existingBranches = commonJointInOldParent.AdjacentJoints.ToList();
                    newJoint.Connect(commonJointInOldParent);
                    foreach(var branch in existingBranches)
                    {
                        commonJointInOldParent.Disconnect(branch);
                        newJoint.Connect(branch);
                    }
                    commonJointInNewParent = newJoint;
                }

                //this will begin somewhere on the existing setup, find how far back
                range.Start = commonJointInOldParent;

                // This result is discarded, so the line changes nothing except any side effects of
                // GetPathBetweenJoints.
                jointsInOldDiagram.SelectMany(j => wire.GetPathBetweenJoints(commonJointInOldParent, j)).Distinct().ToList();

                //find the path used by the nodes too, by walking each joint
                var jointPathInNewDiagram = jointsInNewDiagram.SelectMany(j => wire.GetPathBetweenJoints(commonJointInNewParent, j)).Distinct().ToList();

                //this will handle a "disconnection" in the old parent case
                //as well as a "disconnection" in the new parent case
                var pointOwnerMap = new Dictionary<WireJoint, WireJoint>();
                // Each old-side path is cut at the first joint off the new-side path, so the walk
                // and copy below see only the new-side part; the cut is remembered in
                // pointOwnerMap.
                foreach (var residing in jointsInOldDiagram)
                {
                    //not all still exist, 
                    var path = wire.GetPathBetweenJoints(commonJointInNewParent, residing);
                    if (path.Any())
                    {
                        var standin = path.First();
                        foreach (var next in path.Skip(1))
                        {
                            if (!jointPathInNewDiagram.Contains(next))
                            {
                                // Each cut joint is recorded against its neighbour on the new-side
                                // path so the link can be restored after copying.
                                pointOwnerMap[next] = standin;
                                next.Disconnect(standin);
                                break;
                            }
                            standin = next;
                        }
                    }
                }

                Wire newWire = wire.GetWiringBehavior().CreateWire();
                // Only joints reachable from the common new-side joint are copied, because of the
                // disconnections above.
                List<Mapping<WireJoint>> diagramMapping = newWire.CopyJoints(wire.WalkJoints(commonJointInNewParent));
                newDiagram.Wires.Add(newWire);

                foreach (Mapping<WireJoint> point in diagramMapping)
                {
                    // Terminal connections are copied onto the new joints so the copied wire stays
                    // attached to the same wireables.
                    if (point.From.Terminating && point.From.Terminal.Connected)
                    {
                        point.To.Terminal.ConnectedWireableTerminal = point.From.Terminal.ConnectedWireableTerminal;
                    }
                }


                // The first moved joint is the anchor; its copy must be connected to a terminal,
                // or the next line throws.
                var equals = diagramMapping.Where(m => m.From == jointsInNewDiagram.First()).Select(m => m.To).First();

                //offset it
                var newTerminal = equals.Terminal.ConnectedWireableTerminal.TransformActualHotspot(newDiagram);
                // For example, a hotspot at (120, 40) with the copied joint at (100, 30) shifts
                // every copied joint by (20, 10).
                var offsetX = newTerminal.X - equals.X;
                var offsetY = newTerminal.Y - equals.Y;

                foreach (WireJoint joint in newWire.Joints)
                {
                    joint.X += offsetX;
                    joint.Y += offsetY;
                }

                // This was a totally new wire, so the end is a wiring start
                var end = diagramMapping.Where(m => m.From == commonJointInNewParent).Select(m => m.To).First();
                range.End = end;

                // Reconnect all point pairs, if we made it this far...disconnection
                // is just for searching, not for keeping result
                foreach (var pointPair in pointOwnerMap)
                {
                    // The disconnections were only there to bound the copy; undoing them keeps the
                    // original wire whole before it is trimmed.
                    pointPair.Key.Connect(pointPair.Value);
                }

                //now here, trim points
                //walk from the old parent spot
                //and then delete points back to the point in the diagram (which we need to remove too)
                foreach( var startJ in jointsInNewDiagram )
                {
                    // Only joints with a single neighbour are deleted while walking back toward
                    // the common old-side joint, so the walk stops at a branch or at that joint.
                    var copererror = wire.GetPathBetweenJoints(startJ, commonJointInOldParent).ToList();
                    if( copererror.Count > 0 )
                    {
                        //this joint is the newly diagramMapped one that resides where the commonJoint is (is the same location)
                        //from here, walk back in this diagram back to the copy of the shared joint for this diagram which will be
                        //adjacent to a joint with count == 1
                        foreach (var jointToDelete in copererror.TakeWhile(j => j.AdjacentJoints.Count == 1 && j != commonJointInOldParent))
                        {
                            jointToDelete.Delete();
                        }
                        continue;
                    }
                    //if you get here, its probably already a one point thing so the above would do nothing

                    //now from this start joint, walk _in this diagram only_ and delete the segments along the way
                    if( startJ.AdjacentJoints.Count == 0 )
                    {
                        startJ.Delete();
                        continue;
                    }

                    var deleteSegmentPath = wire.WalkJoints(startJ);
                    // Each step drops the joint behind the walk, so the wire is removed from this
                    // joint outward.
                    foreach (var del in deleteSegmentPath)
                    {
                        if (del.Previous != null)
                        {
                            del.Current.Disconnect(del.Previous);
                            del.Previous.Delete();
                        }
                    }

                }

            }
            else if (jointsInNewDiagram.Count == 1)
            {
                // Simple, only one joint is in the new context, so our work is easy.
                WireJoint joint = jointsInNewDiagram.First();
                range.Start = joint;

                // A connected joint is cut from its wireable and the range ends on the wireable
                // itself, which already sits in the new diagram.
                if (!joint.Dangling)
                {
                    WireableTerminal oldWireable = joint.Terminal.ConnectedWireableTerminal;
                    oldWireable.ConnectedWireTerminal.Delete();
                    oldWireable.ConnectedWireTerminal = null;

                    // End at the WireableTerminal, because it is in the new diagram
                    range.End = oldWireable;
                }
                else
                {
                    range.End = joint;
                }
            }


            return range;
        }

        /// <summary>
        /// Here we try to keep redundant joints (usually involved in wire bends) on
        /// a wire after a node has been parented.  This method just checks 
        /// that a wire joint isn't being hidden under its new parent.  If the joints we just created
        /// are hidden in the parent of the nodes, then
        /// move the wire under the diagram edge.  Or just move the joint
        /// is there no connections to hide it over.
        /// These checks really get down to where the wire's first and last joints are
        /// </summary>
        /// <param name="newDiagram">New parent of wire</param>
        /// <param name="range">Rerouted pairs of joints</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private static void PreventJointHiding(Diagram newDiagram, WiringRange range)
        {
            // The end joint lies inside the nested diagram and must stay within its bounds; the
            // start lies outside and must stay beyond its structure.
            if (newDiagram is NestedDiagram && range.End is WireJoint)
            {
                EnsureJointInDiagramBounds((WireJoint)range.End, (NestedDiagram)newDiagram);
            }

            if (newDiagram is NestedDiagram && range.Start is WireJoint)
            {
                EnsureJointNotInDiagramBounds((WireJoint)range.Start, (NestedDiagram)newDiagram);
            }
        }

        /// <summary>
        /// Gets the joints that do not connect to terminals in the context of a given diagram
        /// </summary>
        /// <param name="diagram">Diagram context</param>
        /// <param name="wire">Wire containing joints</param>
        /// <returns>Set of joints not connected to terminals in the context of a given diagram</returns>
        private static List<WireJoint> GetJointsNotConnectedToTerminalsInDiagram(Diagram diagram, Wire wire)
        {
            var jointsNotInDiagram = new List<WireJoint>();

            // Only dangling joints are tested by position; joints on terminals are judged by the
            // diagram of the connected wireable instead.
            foreach (var j in wire.Joints.Where(jj => jj.Dangling))
            {
                var p = j.DiagramPoint.TransformTo(diagram);
                if (!p.InBounds)
                {
                    jointsNotInDiagram.Add(j);
                }
            }

            // Terminal joints whose wireable lives in another diagram count as being outside,
            // together with dangling joints whose point falls out of the diagram's bounds.
            return wire.WireTerminals.Where(t => t.ConnectedWireableTerminal.Diagram != diagram).Select(t => t.Joint).Concat(jointsNotInDiagram).ToList();
        }

        /// <summary>
        /// Trys to remove tunnels from the wire before rewiring operations occur
        /// (this can be used to get wires really close to where they need to be during rewiring)
        /// </summary>
        /// <param name="wiringRange">The starting point to begin our search for tunnels</param>
        /// <param name="diagramPath">The diagram path the wire takes</param>
        /// <returns>True if tunnels were successfully deleted, false otherwise</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private static bool TryDeleteTunnels(WiringRange wiringRange, DiagramPath diagramPath)
        {
            bool containedTunnel = false;

            // If the start is not a WireJoint, do nothing, because we
            // are not prepared for a WireableTerminal being on one end.
            var jointStart = wiringRange.Start as WireJoint;
            if (jointStart != null)
            {
                //this collection becomes a list, but also is used to walktrough composite joints but not in any particular order???
                var compositeWireJointPath = jointStart.WalkCompositeJoints().ToList();
                //we then make a dictionary collections of the circuit elements to their frequency???
                var jointDistanceMapping = new List<CompositeWireJointDistance>();

                foreach (var compositeJoint in compositeWireJointPath)
                {
                    // Distance creation
                    var distance = 0;
                    if (compositeJoint.Previous != null)
                    {
                        // Distance counts composite steps from the start; a joint's predecessor
                        // must already be in the list, which holds because the walk yields
                        // predecessors first.
                        distance = (jointDistanceMapping.First(j => j.End == compositeJoint.Previous)).Distance + 1;
                    }
                    jointDistanceMapping.Add(new CompositeWireJointDistance(jointStart, compositeJoint.Current, distance));
                }

                // We need a mapping between composite joints and wires, so we can fill in the
                // wiring start or constant terminal
                var jointMap = jointDistanceMapping.GroupBy(j => j.End.ElementalWire);

                // Start at the diagram containing the wire end, and go until we hit a diagram with
                // a wire it has permission to wire
                var diagramQueue = new Queue<Diagram>(diagramPath.PathFromEnd);

                var tunelsDeleted = new List<ICompositeWireJoint>();

                bool epicLoopBreak = false;
                while (diagramQueue.Count > 0 && !epicLoopBreak)
                {
                    var currentWiringDiagram = diagramQueue.Dequeue();

                    // Group the joints that can start wiring in the current diagram by their elemental wire
                    var possibleWiringStarts = compositeWireJointPath.Where(o => !(o.Current.GetWiringStart(currentWiringDiagram) == null))
                                                                        .Select(o => o.Current)
                                                                        .GroupBy(j => j.ElementalWire)
                                                                        .ToList();

                    // For every diagram in the path from the node that was moved to the root diagram, find
                    // additional wiring start points (i.e. wire joints), so we can stop at the first wire joint
                    // in common and bring over the unneeded tunnels.
                    var path = diagramPath.Start.GetPathToDiagram(currentWiringDiagram);

                    foreach (var startGroup in possibleWiringStarts.Where(g => g.Key != null))
                    {
                        // Find the composite joint representing the wire we are interested in
                        var furthestJoint = jointMap.Where(g => g.Key == startGroup.Key).First().OrderByDescending(g => g.Distance).First().End;

                        var pathOfJoints = jointStart.GetPathBetweenCompositeJoints(furthestJoint, compositeWireJointPath);

                        // Verify wire paths are equal
                        var wirePath = pathOfJoints.Where(j => j.ElementalWire != null).Select(j => j.ElementalWire.Diagram);

                        //wire path is in reverse order
                        if (CheckWirePath(path, wirePath))
                        {
                            IEnumerable<ICompositeWireJoint> possibleEndPoints = null;
                            if (pathOfJoints.First().IsCompositeDangling)
                            {
                                // Only trimmable, non-branching joints before that farthest joint
                                // are trimmed, so branches and the endpoint survive.
                                var tunnels = pathOfJoints.TakeWhile(j => j.CanTrimCompositeWireJoint && !j.IsCompositeBranch && j != furthestJoint).ToList();
                                tunelsDeleted = tunnels;
                                // When the start joint is dangling, we may need to hook up a tunnel point or diagram constant to the starting wire
                                possibleEndPoints = pathOfJoints.Except(tunnels);

                                containedTunnel = tunnels.Any(j => j is Tunnel);
                            }
                            else
                            {
                                possibleEndPoints = pathOfJoints;
                            }

                            // The range start is moved to the first surviving joint that can start
                            // wiring in this diagram, or to null if none can.
                            wiringRange.Start = possibleEndPoints.Select(j => j.GetWiringStart(currentWiringDiagram)).FirstOrDefault(s => s != null);

                            //the only exit case, its a one time thing, not a for all thing
                            epicLoopBreak = true;
                            break;
                        }
                    }
                }

                // Trim the composite wire joints found in the search and delete wires left without joints
                var candidates = new List<Wire>();
                // Trimming is deferred until after the search so the composite path is not changed
                // while it is being walked.
                foreach (ICompositeWireJoint joint in tunelsDeleted)
                {
                    candidates.Add(joint.ElementalWire);
                    joint.TrimCompositeWireJoint();
                }
                // Wires emptied by trimming are deleted once each.
                foreach (Wire wire in candidates.Where(w => w != null && w.Joints.Count == 0).Distinct())
                {
                    wire.Delete();
                }
            }
            return containedTunnel;
        }

        /// <summary>
        /// Wires between joints in a given range
        /// </summary>
        /// <param name="wiringRange">Range in which to wire</param>
        /// <param name="diagramPath">Path between exclusive end points</param>
        /// <param name="jointPoints">Points to wire via</param>
        private static void WireBetweenRange(WiringRange wiringRange, DiagramPath diagramPath, List<DiagramPoint> jointPoints)
        {
            // Wiring starts from the range start and ends at the range end, so the range must be
            // fully resolved by TryDeleteTunnels and DeleteDanglingJoints before this call.
            WiringContext newContext = wiringRange.Start.StartWiring(WiringScope.InterDiagram, WireDanglingEndHandling.None);
            bool originalRoutingBehavior = newContext.Behavior.AutoRoutingEnabled;
            //this must be set to false because auto routing would not create our points that we
            //are mapping into the wire correctly ... this is the point of the mapping after all, so
            //we don't want this.  Otherwise the expected
            // wire joints would not stay in place.
            newContext.Behavior.AutoRoutingEnabled = false;

            List<Diagram> pathFromStart = diagramPath.PathFromStart;

            // Make the new wire if we have more than one point to route through
            // If we had only one point to route through, the new context has auto-wired already
            if (jointPoints.Count > 1)
            {
                foreach (DiagramPoint dp in jointPoints)
                {
                    // Each saved point is tacked in the first diagram on the path where it lies in
                    // bounds and would leave bounds in the next, so the tack falls on the correct
                    // side of each boundary.
                    DiagramPoint pathDiagramForPoint = GetPathDiagramForPoint(pathFromStart, dp);
                    newContext.TackCurrentWire(WireRouteHint.AnyDirection, pathDiagramForPoint, WiringTackBehavior.UseDiagramInPoint);
                }
            }

            // Finish the wiring, we are done at this point
            WiringResult result = wiringRange.End.EndWiring(newContext, WireRouteHint.AnyDirection);

            // Restore the original auto routing behavior
            newContext.Behavior.AutoRoutingEnabled = originalRoutingBehavior;

            foreach (var singleWireResult in result.SingleResults)
            {
                singleWireResult.Wire.Shape(singleWireResult.Wire.ConnectedWireables.OfType<IWireShapingElement>(), true);
            }
        }

        /// <summary>
        /// Deletes any stale joints from a wiring range
        /// </summary>
        /// <param name="range">Wiring range with possible stale joints</param>
        /// <returns>List containing points of joints that were deleted</returns>
        private static List<DiagramPoint> DeleteDanglingJoints(WiringRange range)
        {
            var jointPoints = new List<DiagramPoint>();

            // Get rid of the dangling joints, and update the wiring start, if appropriate
            var jointStart = range.Start as WireJoint;
            if (jointStart != null && jointStart.Dangling)
            {
                var jointCollection = jointStart.WalkJoints().Select(j => j.Current).ToList();
                // The last joint is always kept so a new start remains; only leading End and Bend
                // joints are taken, and the walk stops at the first joint with any other purpose.
                var deletedCollection = jointCollection.Take(jointCollection.Count - 1).TakeWhile(j => j.Purpose == WireJointPurpose.End || j.Purpose == WireJointPurpose.Bend).ToList();
                // Whatever joint was not deleted first becomes the new wiring start, so the range
                // still begins on a live joint.
                var newStart = (jointCollection.Except(deletedCollection)).First();
                foreach (var joint in deletedCollection)
                {
                    jointPoints.Add(joint.DiagramPoint);
                    joint.Delete();
                }
                range.Start = newStart;
                // The points were collected walking away from the start; reversing them gives the
                // order in which WireBetweenRange tacks them.
                jointPoints.Reverse();
            }

            return jointPoints;
        }

        /// <summary>
        /// Gets the point to wire through in a given diagram
        /// </summary>
        /// <param name="pathDiagrams">Set of diagrams to search for the point</param>
        /// <param name="p">Point representing node position</param>
        /// <returns>Point in the parent diagram of the first in-bounds diagrams in the "pathDiagrams" collection.</returns>
        private static DiagramPoint GetPathDiagramForPoint(List<Diagram> pathDiagrams, DiagramPoint p)
        {
            int i = 0;
            // The loop stops one short of the end so pathDiagrams[i + 1] is always valid; if no
            // step matches, i is left at the last index and the point goes into the final diagram.
            for (; i < pathDiagrams.Count - 1; i++)
            {
                var pFrom = p.TransformTo(pathDiagrams[i]);
                var pTo = p.TransformTo(pathDiagrams[i + 1]);
                if (pFrom.InBounds && !pTo.InBounds)
                {
                    return pFrom;
                }

                // Both points in bounds while the next diagram is not nested inside the current
                // one means the path is stepping outward, so the point is kept in the current
                // diagram.
                if (pFrom.InBounds && pTo.InBounds && !(pathDiagrams[i + 1].IsDescendantOf(pathDiagrams[i])))
                {
                    return pFrom;
                }
            }

            // pathDiagrams must not be empty, or this indexes position zero of an empty list.
            return p.TransformTo(pathDiagrams[i]);
        }

        /// <summary>
        /// Ensures the joint is in the bounds of the given diagram
        /// </summary>
        /// <param name="joint">Joint to check</param>
        /// <param name="diagram">Nested diagram to check</param>
        internal static void EnsureJointInDiagramBounds(WireJoint joint, NestedDiagram diagram)
        {
            if (joint.AdjacentJoints.Count > 0)
            {
                if (joint.X < 0.0 || joint.Y < 0.0 || joint.X > diagram.Width || joint.Y > diagram.Height)
                {
                    // Point is outside the diagram bounds, fix it
                    var nearestDistance = diagram.GetNearestOrthogonalDistance(joint.DiagramPoint);
                    switch (nearestDistance.Position)
                    {
                        case RelativePositionOfPointToRectangle.Left:
                            {
                                var segment = joint.GetSegments().FirstOrDefault(s => s.Orientation == SpatialOrientation.Vertical) ?? joint.GetSegments().FirstOrDefault();
                                // The joint is placed 10 units inside the edge it crossed; a
                                // vertical segment is preferred on left or right so moving it
                                // sideways brings the joint back in.
                                segment.Left = 10.0;
                                joint.Wire.Shape(new[] { segment }, false);
                            }
                            break;
                        case RelativePositionOfPointToRectangle.Right:
                            {
                                var segment = joint.GetSegments().FirstOrDefault(s => s.Orientation == SpatialOrientation.Vertical) ?? joint.GetSegments().FirstOrDefault();
                                segment.Left = diagram.Width - 10.0;
                                joint.Wire.Shape(new[] { segment }, false);
                            }
                            break;
                        case RelativePositionOfPointToRectangle.Top:
                            {
                                var segment = joint.GetSegments().FirstOrDefault(s => s.Orientation == SpatialOrientation.Horizontal) ?? joint.GetSegments().FirstOrDefault();
                                segment.Top = 10.0;
                                joint.Wire.Shape(new[] { segment }, false);
                            }
                            break;
                        case RelativePositionOfPointToRectangle.Bottom:
                            {
                                var segment = joint.GetSegments().FirstOrDefault(s => s.Orientation == SpatialOrientation.Horizontal) ?? joint.GetSegments().FirstOrDefault();
                                segment.Top = diagram.Height - 10.0;
                                joint.Wire.Shape(new[] { segment }, false);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Ensures the joint is not in the bounds of the given diagram
        /// </summary>
        /// <param name="joint">Joint to check</param>
        /// <param name="diagram">Nested diagram to check</param>
        internal static void EnsureJointNotInDiagramBounds(WireJoint joint, NestedDiagram diagram)
        {
            if (joint.AdjacentJoints.Count > 0)
            {
                // Point is inside the diagram bounds, move it out
                if (diagram.Contains(joint.DiagramPoint.TransformTo(diagram).Point))
                {
                    var nearestDistance = diagram.GetNearestOrthogonalDistance(joint.DiagramPoint);
                    switch (nearestDistance.Position)
                    {
                        case RelativePositionOfPointToRectangle.Left:
                            {
                                var segment = joint.GetSegments().FirstOrDefault(s => s.Orientation == SpatialOrientation.Vertical) ?? joint.GetSegments().FirstOrDefault();
                                // The segment is placed 10 units outside the structure's edge in
                                // the parent's coordinates, so the joint clears the nested
                                // diagram.
                                segment.Left = diagram.Structure.Left - 10.0;
                                joint.Wire.Shape(new[] { segment }, false);
                            }
                            break;
                        case RelativePositionOfPointToRectangle.Right:
                            {
                                var segment = joint.GetSegments().FirstOrDefault(s => s.Orientation == SpatialOrientation.Vertical) ?? joint.GetSegments().FirstOrDefault();
                                // The right edge is Left plus Width; for example, a structure at
                                // 50 with width 200 gives 260.
                                segment.Left = diagram.Structure.Left + diagram.Structure.Width + 10.0;
                                joint.Wire.Shape(new[] { segment }, false);
                            }
                            break;
                        case RelativePositionOfPointToRectangle.Top:
                            {
                                var segment = joint.GetSegments().FirstOrDefault(s => s.Orientation == SpatialOrientation.Horizontal) ?? joint.GetSegments().FirstOrDefault();
                                segment.Top = diagram.Structure.Top - 10.0;
                                joint.Wire.Shape(new[] { segment }, false);
                            }
                            break;
                        case RelativePositionOfPointToRectangle.Bottom:
                            {
                                var segment = joint.GetSegments().FirstOrDefault(s => s.Orientation == SpatialOrientation.Horizontal) ?? joint.GetSegments().FirstOrDefault();
                                segment.Top = diagram.Structure.Top + diagram.Structure.Height + 10.0;
                                joint.Wire.Shape(new[] { segment }, false);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Applies an offset to a set of wires.
        /// </summary>
        /// <param name="wires">Wires to offset (connected with context tunnels)</param>
        private static void OffsetWires(IEnumerable<Wire> wires)
        {
            foreach (var wire in wires)
            {
                OffsetWire(wire);
            }
        }

        /// <summary>
        /// Applies an offset to the sources of a wire.
        /// </summary>
        /// <param name="wire">Wire (connected with context tunnels) for which to get offset</param>
        private static void OffsetWire(Wire wire)
        {
            var offset = GetWireOffset(wire);
            foreach (var joint in wire.Joints)
            {
                joint.X += offset.X;
                joint.Y += offset.Y;
            }
        }

        /// <summary>
        /// Calculates an offset between the terminal and wire joint of a wire
        /// </summary>
        /// <param name="wire">Wire (connected with context tunnels) for which to get offset</param>
        /// <returns>An offset between the terminal and wire joint of the wire</returns>
        private static Point GetWireOffset(Wire wire)
        {
            WireJoint startJoint = wire.StartJoint;
            if (startJoint != null && startJoint.Terminal != null)
            {
                Point p1 = startJoint.Terminal.ConnectedWireableTerminal.TransformActualHotspot(startJoint.Terminal.ConnectedWireableTerminal.Diagram);
                Point p2 = startJoint.Point;

                // The offset is skipped when the joint already matches the hotspot within the
                // joint tolerance, so tiny rounding differences do not move the wire.
                if (!WireJoint.JointEqual(p1.X, p2.X) || !WireJoint.JointEqual(p1.Y, p2.Y))
                {
                    return new Point(p1.X - p2.X, p1.Y - p2.Y);
                }
            }

            return new Point(0, 0);
        }

        /// <summary>
        /// Checks that the diagram paths are the same
        /// </summary>
        /// <param name="nodeDiagrams">Diagram path to check against</param>
        /// <param name="wireDiagrams">Diagram path to check</param>
        /// <returns>True if the diagram structure is the same until both iterators return false, false otherwise</returns>
        private static bool CheckWirePath(List<Diagram> nodeDiagrams, IEnumerable<Diagram> wireDiagrams)
        {
            IEnumerator<Diagram> nodeDiagramIterator = nodeDiagrams.GetEnumerator();
            IEnumerator<Diagram> wireDiagramIterator = wireDiagrams.GetEnumerator();
            // The wire iterator is advanced once up front so its Current can be compared with the
            // first node diagram; the inner loop below leaves it on the next differing diagram.
            bool wireHasCurrent = wireDiagramIterator.MoveNext();

            while (nodeDiagramIterator.MoveNext())
            {
                if (nodeDiagramIterator.Current != wireDiagramIterator.Current)
                {
                    return false;
                }

                // Skip consecutive wire diagrams that equal the current node diagram
                while ((wireHasCurrent = wireDiagramIterator.MoveNext()) && nodeDiagramIterator.Current == wireDiagramIterator.Current)
                {
                    ;
                }
            }

            // Both paths must run out together; a wire path with diagrams left over after the node
            // path is exhausted does not match.
            return !nodeDiagramIterator.MoveNext() && !wireHasCurrent;
        }

        /// <summary>
        /// Parents intra-wires
        /// </summary>
        /// <param name="diagram">Diagram being added to</param>
        /// <param name="wires">All intra-wires</param>
        private static void ParentIntraWires(Diagram diagram, IEnumerable<Wire> wires)
        {
            foreach (Wire wire in wires)
            {
                // Intra-wires move whole and unchanged, then are shifted to line up with their
                // start terminal.
                diagram.Wires.Add(wire);
                OffsetWire(wire);
            }
        }
    }
}
