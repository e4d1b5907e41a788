using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

// Written new: the older generation's Manhattan wiring behavior, which no part holds (050's, 077's and 300's
// behaviors derive from it), with the members of IWiringBehavior that wires, joints, the wiring context, the
// wiring tool and the wiring batch rule call. Routes are handed on to the wire router that the composition
// offers (001's HightowerRouter); without one, or with auto routing off, a route is one right-angle bend.
namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// The wiring behavior of diagrams whose wires run in horizontal and vertical segments.
    /// </summary>
    public class ManhattanWiringBehavior : IWiringBehavior
    {
        /// <summary>Gets or sets whether a segment may split while a terminal end is dragged (X3's wiring behavior (077) turns it off).</summary>
        public static bool AllowSegmentSplitDuringTerminalSheer { get; set; } = true;

        private IWireAutoRouter _router;

        /// <summary>Initializes a new instance with auto routing, tacking and the 7 x 7 wiring grid.</summary>
        public ManhattanWiringBehavior()
        {
            AutoRoutingEnabled = true;
            SupportsTacking = true;
            SnapToGridSize = new Size(7, 7);
        }

        /// <summary>
        /// Gets or sets the routing algorithms the composition offers (exported with <see cref="WiringMetadataAttribute"/>).
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IWireRoutingAlgorithm, IWiringMetadata>> RoutingAlgorithms { get; set; }

        /// <summary>
        /// Gets or sets the wire routers the composition offers (exported with <see cref="WiringMetadataAttribute"/>).
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IWireAutoRouter, IWiringMetadata>> Routers { get; set; }

        /// <summary>
        /// Gets the algorithm a router routes this behavior's wires with: of the algorithms offered, the one of the
        /// highest component order (a plug-in's algorithm is ordered above the platform's); null when none is offered.
        /// </summary>
        /// <param name="router">The router that will drive the algorithm.</param>
        public virtual IWireRoutingAlgorithm GetRoutingAlgorithm(IWireAutoRouter router)
        {
            var algorithm = (RoutingAlgorithms ?? Enumerable.Empty<Lazy<IWireRoutingAlgorithm, IWiringMetadata>>())
                .OrderByDescending(a => a.Metadata.ComponentOrder)
                .FirstOrDefault();
            return algorithm == null ? null : algorithm.Value;
        }

        /// <summary>
        /// Gets the router this behavior routes with, kept from one route to the next: of the routers offered, the one
        /// of the highest component order; null when none is offered.
        /// </summary>
        public virtual IWireAutoRouter GetDefaultRouter()
        {
            if (_router == null)
            {
                var router = (Routers ?? Enumerable.Empty<Lazy<IWireAutoRouter, IWiringMetadata>>())
                    .OrderByDescending(r => r.Metadata.ComponentOrder)
                    .FirstOrDefault();
                _router = router == null ? null : router.Value;
            }
            return _router;
        }

        #region Settings

        /// <inheritdoc/>
        public virtual bool AutoRoutingEnabled { get; set; }

        /// <inheritdoc/>
        public virtual Size SnapToGridSize { get; set; }

        /// <inheritdoc/>
        public virtual bool SnapToGridLine { get; set; }

        /// <inheritdoc/>
        public virtual bool SupportsTacking { get; set; }

        /// <inheritdoc/>
        public virtual bool NoTunnelsToBeCreated
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public virtual bool AllowsInterDiagramWiring
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public virtual bool RequireMinimumWireLengthToContinueInNextDiagram
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public virtual IEnumerable<WiringTransaction> AdditionalWiringTransactionTagsForBehavior
        {
            get { return Enumerable.Empty<WiringTransaction>(); }
        }

        /// <inheritdoc/>
        public virtual bool SupportsSegmentBranching
        {
            get { return true; }
        }

        #endregion

        /// <inheritdoc/>
        public virtual Wire CreateWire()
        {
            return new Wire();
        }

        /// <summary>Tells the router that a wiring operation starts.</summary>
        public virtual void BeginWiring()
        {
            var router = GetDefaultRouter();
            if (router != null)
            {
                router.BeginWiring();
            }
        }

        /// <summary>Applies this behavior's settings to the given tunnels (Manhattan wiring sets none).</summary>
        public virtual void ConfigureTunnels(IEnumerable<Tunnel> tunnels)
        {
        }

        /// <summary>Applies this behavior's settings to the given wires (Manhattan wiring sets none).</summary>
        public virtual void ConfigureWires(IEnumerable<Wire> wires)
        {
        }

        #region Geometry

        /// <summary>Gets the joints and segments of the wire within <paramref name="threshold"/> of the point, nearest first.</summary>
        public virtual IEnumerable<NearWireChild> GetNearWireChildren(Wire wire, DiagramPoint p, double threshold)
        {
            Point point = p.TransformTo(wire.Diagram).Point;
            var near = new List<NearWireChild>();
            foreach (WireJoint joint in wire.Joints)
            {
                double distance = joint.GetDistance(point);
                if (distance <= threshold + WireJoint.JointDoubleEpsilon)
                {
                    near.Add(new NearWireChild(joint, distance) { Point = p });
                }
            }
            foreach (WireSegment segment in wire.Segments)
            {
                Point nearest = NearestPoint(segment.FirstJoint.Point, segment.SecondJoint.Point, point);
                double distance = (nearest - point).Length;
                if (distance <= threshold + WireJoint.JointDoubleEpsilon)
                {
                    near.Add(new NearWireChild(segment, distance) { Point = p });
                }
            }
            // A joint is nearer than the segments that end on it.
            return near.OrderBy(c => c.Distance).ThenBy(c => c.Child is WireJoint ? 0 : 1).ToList();
        }

        /// <inheritdoc/>
        public virtual DiagramPoint GetNearestPointOnSegment(WireSegment segment, DiagramPoint p)
        {
            Diagram diagram = segment.Wire.Diagram;
            return new DiagramPoint(diagram, NearestPoint(segment.FirstJoint.Point, segment.SecondJoint.Point, p.TransformTo(diagram).Point));
        }

        /// <summary>
        /// Gets where the line from <paramref name="start"/> to <paramref name="end"/> crosses the edge of the structure:
        /// the first crossing from the start, with the edge it docks on; when the line doesn't cross, the start, not crossing.
        /// </summary>
        public virtual StructureIntersection GetStructureIntersection(Structure structure, DiagramPoint start, DiagramPoint end)
        {
            Diagram diagram = structure.Diagram;
            Point p1 = start.TransformTo(diagram).Point, p2 = end.TransformTo(diagram).Point;
            Rect bounds = structure.Bounds;
            var edges = new[]
            {
                Tuple.Create(BorderNodeDocking.Left, new Point(bounds.Left, bounds.Top), new Point(bounds.Left, bounds.Bottom)),
                Tuple.Create(BorderNodeDocking.Right, new Point(bounds.Right, bounds.Top), new Point(bounds.Right, bounds.Bottom)),
                Tuple.Create(BorderNodeDocking.Top, new Point(bounds.Left, bounds.Top), new Point(bounds.Right, bounds.Top)),
                Tuple.Create(BorderNodeDocking.Bottom, new Point(bounds.Left, bounds.Bottom), new Point(bounds.Right, bounds.Bottom)),
            };
            StructureIntersection nearest = null;
            double nearestDistance = double.PositiveInfinity;
            if (bounds.Contains(p1) != bounds.Contains(p2))
            {
                foreach (var edge in edges)
                {
                    Point crossing;
                    if (TryIntersect(p1, p2, edge.Item2, edge.Item3, out crossing) && (crossing - p1).Length < nearestDistance)
                    {
                        nearestDistance = (crossing - p1).Length;
                        nearest = new StructureIntersection(new DiagramPoint(diagram, crossing), edge.Item1, true, false);
                    }
                }
            }
            return nearest ?? new StructureIntersection(start, BorderNodeDocking.None, false, false);
        }

        /// <inheritdoc/>
        public virtual bool TryGetWireSegmentIntersection(WireSegment segment, DiagramPoint p1, DiagramPoint p2, out DiagramPoint intersection)
        {
            Diagram diagram = segment.Wire.Diagram;
            Point crossing;
            bool found = TryIntersect(segment.FirstJoint.Point, segment.SecondJoint.Point, p1.TransformTo(diagram).Point, p2.TransformTo(diagram).Point, out crossing);
            intersection = found ? new DiagramPoint(diagram, crossing) : new DiagramPoint();
            return found;
        }

        /// <summary>A Manhattan segment runs horizontally or vertically.</summary>
        public virtual bool ValidateSegmentPoints(DiagramPoint point1, DiagramPoint point2)
        {
            Point p1 = point1.Point, p2 = point2.TransformTo(point1.Diagram).Point;
            return WireJoint.JointEqual(p1.X, p2.X) || WireJoint.JointEqual(p1.Y, p2.Y);
        }

        /// <summary>True if the key point lies on the horizontal or vertical line between the other two.</summary>
        public virtual bool IsKeyDiagramPointInBetween(DiagramPoint keyDiagramPoint, DiagramPoint diagramPoint1, DiagramPoint diagramPoint2)
        {
            Point key = keyDiagramPoint.Point;
            Point p1 = diagramPoint1.TransformTo(keyDiagramPoint.Diagram).Point, p2 = diagramPoint2.TransformTo(keyDiagramPoint.Diagram).Point;
            if (WireJoint.JointEqual(p1.X, p2.X) && WireJoint.JointEqual(key.X, p1.X))
            {
                return key.Y >= Math.Min(p1.Y, p2.Y) - WireJoint.JointDoubleEpsilon && key.Y <= Math.Max(p1.Y, p2.Y) + WireJoint.JointDoubleEpsilon;
            }
            if (WireJoint.JointEqual(p1.Y, p2.Y) && WireJoint.JointEqual(key.Y, p1.Y))
            {
                return key.X >= Math.Min(p1.X, p2.X) - WireJoint.JointDoubleEpsilon && key.X <= Math.Max(p1.X, p2.X) + WireJoint.JointDoubleEpsilon;
            }
            return false;
        }

        /// <summary>True if the line between the two points crosses the diagram's area.</summary>
        public virtual bool PassesThroughDiagram(Diagram diagram, DiagramPoint sibling1, DiagramPoint sibling2)
        {
            Point p1 = sibling1.TransformTo(diagram).Point, p2 = sibling2.TransformTo(diagram).Point;
            var area = new Rect(0, 0, diagram.Width, diagram.Height);
            return new Rect(p1, p2).IntersectsWith(area);
        }

        /// <summary>The Manhattan behavior docks a tunnel where the wire meets the structure.</summary>
        public virtual DiagramPoint GetAdjustedTunnelPosition(WireJoint startJoint, Structure structure, DiagramPoint originalPoint)
        {
            return originalPoint;
        }

        /// <summary>The Manhattan behavior ends a wire on the target it is dropped on.</summary>
        public virtual IWiringEnd GetModifiedWireEndTarget(WireJoint startJoint, Diagram endDiagram, ref DiagramPoint endPoint, IWiringEnd originalWireEndTarget)
        {
            return originalWireEndTarget;
        }

        #endregion

        #region Route hints

        /// <summary>The direction of the longer axis from the start to the end point.</summary>
        public virtual WireRouteHint GetWireRouteHintFromPoints(DiagramPoint startPoint, DiagramPoint endPoint)
        {
            Vector delta = endPoint.TransformTo(startPoint.Diagram).Point - startPoint.Point;
            if (delta.X == 0 && delta.Y == 0)
            {
                return WireRouteHint.AnyDirection;
            }
            if (Math.Abs(delta.X) >= Math.Abs(delta.Y))
            {
                return new WireRouteHint(delta.X > 0 ? WireRouteDirections.East : WireRouteDirections.West);
            }
            return new WireRouteHint(delta.Y > 0 ? WireRouteDirections.South : WireRouteDirections.North);
        }

        /// <summary>A wire leaves a terminal away from the side of its owner the terminal sits on.</summary>
        public virtual WireRouteHint GetWireRouteHintFromTerminal(WireableTerminal terminal)
        {
            return new WireRouteHint(GetTerminalDirections(terminal));
        }

        /// <summary>A joint on a terminal takes the terminal's direction; another joint the directions its segments leave free.</summary>
        public virtual WireRouteHint GetWireRouteHintFromJoint(WireJoint joint)
        {
            return new WireRouteHint(GetJointDirections(joint));
        }

        /// <summary>A branch leaves a segment across it.</summary>
        public virtual WireRouteHint GetWireRouteHintFromSegment(WireSegment segment)
        {
            switch (segment.Orientation)
            {
                case SpatialOrientation.Horizontal:
                    return new WireRouteHint(WireRouteDirections.Vertical);
                case SpatialOrientation.Vertical:
                    return new WireRouteHint(WireRouteDirections.Horizontal);
                default:
                    return WireRouteHint.AnyDirection;
            }
        }

        /// <summary>
        /// The hint a wire being drawn starts with: a hint the user already chose (one direction) is kept; else the
        /// direction of the longer axis from the start to the end point.
        /// </summary>
        public virtual WireRouteHint GetInitialUserHint(DiagramPoint startPoint, DiagramPoint endPoint, WireRouteHint previousHint)
        {
            switch (previousHint.Directions)
            {
                case WireRouteDirections.North:
                case WireRouteDirections.South:
                case WireRouteDirections.East:
                case WireRouteDirections.West:
                    return previousHint;
                default:
                    return GetWireRouteHintFromPoints(startPoint, endPoint);
            }
        }

        /// <summary>Turns the hint a quarter: a horizontal start becomes vertical and the other way round.</summary>
        public virtual WireRouteHint ToggleUserRouteHint(WireRouteHint currentUserHint)
        {
            switch (currentUserHint.Directions)
            {
                case WireRouteDirections.East:
                case WireRouteDirections.West:
                case WireRouteDirections.Horizontal:
                    return new WireRouteHint(WireRouteDirections.Vertical);
                case WireRouteDirections.North:
                case WireRouteDirections.South:
                case WireRouteDirections.Vertical:
                    return new WireRouteHint(WireRouteDirections.Horizontal);
                default:
                    return currentUserHint;
            }
        }

        #endregion

        #region Routing

        /// <inheritdoc/>
        public virtual IList<DiagramPoint> PreviewRouteWireToPoint(WireJoint joint, WireRouteHint userHint, DiagramPoint point, bool isBranchingOperation, bool retainPreviousRoute)
        {
            return PreviewRouteWire(joint.Wire, joint.DiagramPoint, point, GetJointDirections(joint), WireRouteDirections.Any,
                joint.Terminal, null, WireRoutingPurpose.NewWire, userHint.Directions, null, isBranchingOperation);
        }

        /// <inheritdoc/>
        public virtual IList<DiagramPoint> PreviewRouteWireToTerminal(WireJoint joint, WireRouteHint userHint, WireableTerminal terminal, bool isBranchingOperation, bool retainPreviousRoute)
        {
            return PreviewRouteWire(joint.Wire, joint.DiagramPoint, terminal.HotspotDiagramPoint, GetJointDirections(joint), GetTerminalDirections(terminal),
                joint.Terminal, terminal, WireRoutingPurpose.NewWire, userHint.Directions, null, isBranchingOperation);
        }

        /// <inheritdoc/>
        public virtual IList<DiagramPoint> PreviewRouteWireToJoint(WireJoint joint, WireRouteHint userHint, WireJoint existingJoint, bool isBranchingOperation, bool retainPreviousRoute)
        {
            return PreviewRouteWire(joint.Wire, joint.DiagramPoint, existingJoint.DiagramPoint, GetJointDirections(joint), GetJointDirections(existingJoint),
                joint.Terminal, existingJoint.Terminal, WireRoutingPurpose.NewWire, userHint.Directions, null, isBranchingOperation);
        }

        /// <inheritdoc/>
        public virtual IList<DiagramPoint> PreviewRouteWireToSegment(WireJoint joint, WireRouteHint userHint, WireSegment segment, DiagramPoint point, bool isBranchingOperation, bool retainPreviousRoute)
        {
            return PreviewRouteWire(joint.Wire, joint.DiagramPoint, GetNearestPointOnSegment(segment, point), GetJointDirections(joint),
                GetWireRouteHintFromSegment(segment).Directions, joint.Terminal, null, WireRoutingPurpose.NewWire, userHint.Directions, segment, isBranchingOperation);
        }

        /// <summary>
        /// Routes from the start to the end point: through the router when auto routing is on and one is offered,
        /// else with one right-angle bend, the first leg along the user's hint. The points run from the start to the
        /// end, in the start's root diagram.
        /// </summary>
        public virtual IList<DiagramPoint> PreviewRouteWire(Wire wire, DiagramPoint startDiagramPoint, DiagramPoint endDiagramPoint,
            WireRouteDirections startDirections, WireRouteDirections endDirections, Terminal startTerminal, Terminal endTerminal,
            WireRoutingPurpose purpose, WireRouteDirections userHint, WireSegment endingWireSegment, bool isBranchingOperation)
        {
            Diagram root = startDiagramPoint.Diagram.RootDiagram ?? startDiagramPoint.Diagram;
            Point start = startDiagramPoint.TransformTo(root).Point, end = endDiagramPoint.TransformTo(root).Point;
            var router = AutoRoutingEnabled ? GetDefaultRouter() : null;
            IList<Point> points;
            if (router != null)
            {
                router.InitializeRouter(wire, endingWireSegment, start, startTerminal, startDiagramPoint.Diagram, startDirections,
                    end, endTerminal, endDiagramPoint.Diagram, endDirections, this, false, purpose, userHint, isBranchingOperation);
                points = router.RouteWire().ToList();
            }
            else
            {
                points = new List<Point> { start };
                if (!WireJoint.JointEqual(start.X, end.X) && !WireJoint.JointEqual(start.Y, end.Y))
                {
                    bool horizontalFirst = (userHint & WireRouteDirections.Vertical) == WireRouteDirections.None || (userHint & WireRouteDirections.Horizontal) != WireRouteDirections.None && (startDirections & WireRouteDirections.Horizontal) != WireRouteDirections.None;
                    points.Add(horizontalFirst ? new Point(end.X, start.Y) : new Point(start.X, end.Y));
                }
                points.Add(end);
            }
            return points.Select(p => new DiagramPoint(root, p)).ToList();
        }

        #endregion

        #region Shaping

        /// <summary>
        /// Moves the joints the changed elements affect by their offsets and keeps every segment horizontal or vertical:
        /// when all the wire's terminals moved alike the whole wire moves; else a free bend next to a moved joint
        /// follows it along the segment between them, and a branch whose ends are both held (terminals, branch points,
        /// other moved joints) is routed again between them.
        /// </summary>
        public virtual void ShapeWire(Wire wire, IEnumerable<IWireShapingElement> changedShapingElements, bool simplifyResult)
        {
            var oldPoints = wire.Joints.ToDictionary(j => j, j => j.Point);
            var offsets = new Dictionary<WireJoint, Vector>();
            foreach (IWireShapingElement element in changedShapingElements ?? Enumerable.Empty<IWireShapingElement>())
            {
                // A segment shapes its joints when it was dragged; one taken off the wire by an earlier shaping in the
                // transaction (which left it diagonal) has nothing to shape.
                var segment = element as WireSegment;
                if (segment != null && (segment.Wire != wire || segment.Orientation == SpatialOrientation.Diagonal))
                {
                    continue;
                }
                foreach (WireJoint joint in element.EffectedJoints.Where(j => j != null && j.Wire == wire))
                {
                    Point offset = element.GetJointOffset(joint);
                    if (!WireJoint.ArePointsEqual(offset, new Point()))
                    {
                        offsets[joint] = new Vector(offset.X, offset.Y);
                    }
                }
            }
            if (offsets.Count == 0)
            {
                if (simplifyResult)
                {
                    SimplifyWire(wire, null, WireOverlapHandling.Collapse, WireDanglingEndHandling.None);
                }
                return;
            }

            var terminalJoints = wire.Joints.Where(j => j.Terminating).ToList();
            Vector first = offsets.Values.First();
            if (terminalJoints.Count > 0 && terminalJoints.All(j => offsets.ContainsKey(j) && offsets[j] == first) && offsets.Values.All(o => o == first))
            {
                wire.OffsetJoints(first.X, first.Y);
                return;
            }

            foreach (var pair in offsets)
            {
                pair.Key.Point = pair.Key.Point + pair.Value;
            }

            var held = new HashSet<WireJoint>(offsets.Keys);
            var pending = new Queue<WireJoint>(offsets.Keys);
            var toRoute = new List<List<WireJoint>>();
            while (pending.Count > 0)
            {
                WireJoint joint = pending.Dequeue();
                foreach (WireJoint neighbour in joint.AdjacentJoints.ToList())
                {
                    if (ValidateSegmentPoints(joint.DiagramPoint, neighbour.DiagramPoint))
                    {
                        continue;
                    }
                    if (!held.Contains(neighbour) && !neighbour.Terminating && neighbour.AdjacentJoints.Count == 2)
                    {
                        // The bend follows along the segment's former orientation, so the segment keeps it.
                        bool wasVertical = WireSegment.GetOrientation(oldPoints[joint], oldPoints[neighbour]) == SpatialOrientation.Vertical;
                        neighbour.Point = wasVertical ? new Point(joint.X, neighbour.Y) : new Point(neighbour.X, joint.Y);
                        held.Add(neighbour);
                        pending.Enqueue(neighbour);
                    }
                    else if (!toRoute.Any(b => b.Contains(joint) && b.Contains(neighbour)))
                    {
                        toRoute.Add(GetBranch(joint, neighbour));
                    }
                }
            }
            foreach (var branch in toRoute)
            {
                RouteBranch(wire, branch);
            }
            if (simplifyResult)
            {
                SimplifyWire(wire, null, WireOverlapHandling.Collapse, WireDanglingEndHandling.None);
            }
        }

        /// <summary>Simplifies the wire, then routes again each branch between its terminals and branch points.</summary>
        public virtual void CleanUpWire(Wire wire)
        {
            SimplifyWire(wire, null, WireOverlapHandling.Collapse, WireDanglingEndHandling.None);
            var branches = new List<List<WireJoint>>();
            foreach (WireJoint joint in wire.Joints.Where(IsBranchEnd).ToList())
            {
                foreach (WireJoint neighbour in joint.AdjacentJoints.ToList())
                {
                    if (!branches.Any(b => b.Contains(joint) && b.Contains(neighbour)))
                    {
                        branches.Add(GetBranch(joint, neighbour));
                    }
                }
            }
            foreach (var branch in branches)
            {
                RouteBranch(wire, branch);
            }
            SimplifyWire(wire, null, WireOverlapHandling.Collapse, WireDanglingEndHandling.None);
        }

        /// <summary>Routes again the branch from the terminal's joint to the next terminal or branch point.</summary>
        public virtual void CleanUpBranch(WireTerminal terminal, Wire wire)
        {
            WireJoint joint = terminal.Joint;
            if (joint != null && joint.AdjacentJoints.Count > 0)
            {
                RouteBranch(wire, GetBranch(joint, joint.AdjacentJoints[0]));
            }
        }

        /// <summary>Routes again the branch that holds the segment, between its terminals or branch points.</summary>
        public virtual void CleanUpBranch(WireSegment segment, Wire wire)
        {
            var towardsFirst = GetBranch(segment.SecondJoint, segment.FirstJoint);
            var towardsSecond = GetBranch(segment.FirstJoint, segment.SecondJoint);
            towardsFirst.Reverse();
            RouteBranch(wire, towardsFirst.Concat(towardsSecond.Skip(2)).ToList());
        }

        #endregion

        #region Simplifying

        /// <summary>
        /// Simplifies the wire: joints at one point along a segment are merged, bends in a straight line removed,
        /// segments that fold back on themselves collapsed (with <see cref="WireOverlapHandling.Collapse"/>) and
        /// dangling ends clipped (with <see cref="WireDanglingEndHandling.Clip"/>); joints on terminals and the joints
        /// to preserve stay.
        /// </summary>
        public virtual List<SimplifyJointChange> SimplifyWire(Wire wire, HashSet<WireJoint> jointsToPreserve, WireOverlapHandling overlapHandling, WireDanglingEndHandling danglingEndHandling)
        {
            var changes = new List<SimplifyJointChange>();
            Func<WireJoint, bool> removable = j => !j.Terminating && (jointsToPreserve == null || !jointsToPreserve.Contains(j));
            bool changed = true;
            while (changed)
            {
                changed = false;
                foreach (WireSegment segment in wire.Segments.ToList())
                {
                    WireJoint a = segment.FirstJoint, b = segment.SecondJoint;
                    if (a.Parent != wire || b.Parent != wire || !a.IsAdjacent(b) || !WireJoint.ArePointsEqual(a.Point, b.Point))
                    {
                        continue;
                    }
                    WireJoint keep = removable(a) ? b : a, drop = keep == a ? b : a;
                    if (removable(drop) && !drop.AdjacentJoints.Any(n => n != keep && keep.AdjacentJoints.Contains(n)))
                    {
                        keep.Collapse(drop);
                        drop.Delete();
                        changes.Add(new SimplifyJointChange(SimplifyJointChangeReason.Merged, drop, keep));
                        changed = true;
                    }
                }
                foreach (WireJoint joint in wire.Joints.ToList())
                {
                    if (joint.Parent != wire || !removable(joint))
                    {
                        continue;
                    }
                    if (joint.AdjacentJoints.Count == 2)
                    {
                        WireJoint n1 = joint.AdjacentJoints[0], n2 = joint.AdjacentJoints[1];
                        bool straight = IsKeyDiagramPointInBetween(joint.DiagramPoint, n1.DiagramPoint, n2.DiagramPoint);
                        bool foldsBack = !straight && overlapHandling == WireOverlapHandling.Collapse &&
                            (IsKeyDiagramPointInBetween(n1.DiagramPoint, joint.DiagramPoint, n2.DiagramPoint) || IsKeyDiagramPointInBetween(n2.DiagramPoint, joint.DiagramPoint, n1.DiagramPoint));
                        if ((straight || foldsBack) && !n1.IsAdjacent(n2))
                        {
                            joint.Join(n1, n2);
                            joint.Delete();
                            changes.Add(new SimplifyJointChange(SimplifyJointChangeReason.Removed, joint, n1));
                            changed = true;
                        }
                    }
                    else if (joint.Dangling && danglingEndHandling == WireDanglingEndHandling.Clip)
                    {
                        WireJoint neighbour = joint.AdjacentJoints[0];
                        joint.Delete();
                        changes.Add(new SimplifyJointChange(SimplifyJointChangeReason.Removed, joint, neighbour));
                        changed = true;
                    }
                }
            }
            return changes;
        }

        /// <summary>Opens every loop of the wire, then simplifies it.</summary>
        public virtual void RemoveCycles(Wire wire, WireDanglingEndHandling danglingEndHandling)
        {
            RemoveCyclesCore(wire, null, danglingEndHandling);
        }

        /// <summary>Opens every loop of the wire, cutting the newly drawn joints' segments first, then simplifies it.</summary>
        public virtual void RemoveCyclesForNewJoints(Wire wire, Stack<WireJoint> newJoints, WireDanglingEndHandling danglingEndHandling)
        {
            RemoveCyclesCore(wire, newJoints == null ? null : new HashSet<WireJoint>(newJoints), danglingEndHandling);
        }

        private void RemoveCyclesCore(Wire wire, HashSet<WireJoint> newJoints, WireDanglingEndHandling danglingEndHandling)
        {
            List<WireSegment> cycle;
            bool removed = false;
            while ((cycle = FindCycle(wire)) != null)
            {
                WireSegment cut = cycle.FirstOrDefault(s => newJoints != null && newJoints.Contains(s.FirstJoint) && newJoints.Contains(s.SecondJoint))
                    ?? cycle.FirstOrDefault(s => !s.IsEitherJointConnectedToTerminal())
                    ?? cycle.First();
                cut.FirstJoint.Disconnect(cut.SecondJoint);
                removed = true;
            }
            if (removed)
            {
                SimplifyWire(wire, null, WireOverlapHandling.Collapse, danglingEndHandling);
            }
        }

        // The segments of a loop of the wire's joints, or null when the wire is a tree.
        private static List<WireSegment> FindCycle(Wire wire)
        {
            var parents = new Dictionary<WireJoint, WireJoint>();
            foreach (WireJoint root in wire.Joints)
            {
                if (parents.ContainsKey(root))
                {
                    continue;
                }
                parents[root] = null;
                var stack = new Stack<WireJoint>();
                stack.Push(root);
                while (stack.Count > 0)
                {
                    WireJoint joint = stack.Pop();
                    foreach (WireJoint next in joint.AdjacentJoints)
                    {
                        if (next == parents[joint])
                        {
                            continue;
                        }
                        if (parents.ContainsKey(next))
                        {
                            // The loop: joint back to the common ancestor, and next back to it.
                            var pathA = PathToRoot(joint, parents);
                            var pathB = PathToRoot(next, parents);
                            var common = pathA.First(pathB.Contains);
                            var loop = pathA.TakeWhile(j => j != common).Concat(new[] { common })
                                .Concat(pathB.TakeWhile(j => j != common).Reverse()).ToList();
                            var segments = new List<WireSegment>();
                            for (int i = 0; i < loop.Count; i++)
                            {
                                segments.Add(wire.GetSegment(loop[i], loop[(i + 1) % loop.Count]));
                            }
                            return segments;
                        }
                        parents[next] = joint;
                        stack.Push(next);
                    }
                }
            }
            return null;
        }

        private static List<WireJoint> PathToRoot(WireJoint joint, Dictionary<WireJoint, WireJoint> parents)
        {
            var path = new List<WireJoint>();
            for (WireJoint j = joint; j != null; j = parents[j])
            {
                path.Add(j);
            }
            return path;
        }

        #endregion

        #region Helpers

        private static bool IsBranchEnd(WireJoint joint)
        {
            return joint.Terminating || joint.AdjacentJoints.Count != 2;
        }

        // The joints from joint through next up to the first terminal, branch point or dangling end.
        private static List<WireJoint> GetBranch(WireJoint joint, WireJoint next)
        {
            var branch = new List<WireJoint> { joint, next };
            while (!IsBranchEnd(next))
            {
                WireJoint previous = branch[branch.Count - 2];
                next = next.AdjacentJoints.First(j => j != previous);
                if (branch.Contains(next))
                {
                    break;
                }
                branch.Add(next);
            }
            return branch;
        }

        // Routes the branch again between its two ends: its bends are replaced by the route's.
        private void RouteBranch(Wire wire, List<WireJoint> branch)
        {
            WireJoint start = branch.First(), end = branch.Last();
            if (start == end || start.Parent != wire || end.Parent != wire || branch.Any(j => j.Parent != wire))
            {
                return;
            }
            WireJoint startJoint = start, endJoint = end;
            // A route leaves an output terminal (or the first end) and arrives at the other.
            if (IsOutput(end) && !IsOutput(start))
            {
                startJoint = end;
                endJoint = start;
            }
            var startTerminal = startJoint.Terminating ? startJoint.Terminal.ConnectedWireableTerminal : null;
            var endTerminal = endJoint.Terminating ? endJoint.Terminal.ConnectedWireableTerminal : null;
            var router = AutoRoutingEnabled ? GetDefaultRouter() : null;
            if (router != null)
            {
                router.BeginWiring();
            }
            var points = PreviewRouteWire(wire, startJoint.DiagramPoint, endJoint.DiagramPoint, GetJointDirections(startJoint), GetJointDirections(endJoint),
                startTerminal, endTerminal, WireRoutingPurpose.CleanUp, GetJointDirections(startJoint), null, false)
                .Select(p => p.TransformTo(wire.Diagram).Point).ToList();
            if (startJoint != start)
            {
                points.Reverse();
            }
            foreach (WireJoint joint in branch.Skip(1).Take(branch.Count - 2))
            {
                joint.Delete();
            }
            if (start.IsAdjacent(end))
            {
                start.Disconnect(end);
            }
            WireJoint last = start;
            foreach (Point point in points.Where(p => !WireJoint.ArePointsEqual(p, start.Point) && !WireJoint.ArePointsEqual(p, end.Point)))
            {
                if (!WireJoint.ArePointsEqual(point, last.Point))
                {
                    last = wire.Joints.AddNew(point, last);
                }
            }
            last.Connect(end);
        }

        private static bool IsOutput(WireJoint joint)
        {
            return joint.Terminating && joint.Terminal.ConnectedWireableTerminal != null && joint.Terminal.ConnectedWireableTerminal.Direction == Direction.Output;
        }

        private WireRouteDirections GetTerminalDirections(WireableTerminal terminal)
        {
            if (terminal == null)
            {
                return WireRouteDirections.Any;
            }
            switch (terminal.Side)
            {
                case TerminalSide.Left:
                    return WireRouteDirections.West;
                case TerminalSide.Top:
                    return WireRouteDirections.North;
                case TerminalSide.Bottom:
                    return WireRouteDirections.South;
                default:
                    return WireRouteDirections.East;
            }
        }

        private WireRouteDirections GetJointDirections(WireJoint joint)
        {
            if (joint.Terminating && joint.Terminal.ConnectedWireableTerminal != null)
            {
                return GetTerminalDirections(joint.Terminal.ConnectedWireableTerminal);
            }
            var free = WireRouteDirections.Any;
            foreach (WireJoint neighbour in joint.AdjacentJoints)
            {
                Vector towards = neighbour.Point - joint.Point;
                if (towards.X > WireJoint.JointDoubleEpsilon) free &= ~WireRouteDirections.East;
                if (towards.X < -WireJoint.JointDoubleEpsilon) free &= ~WireRouteDirections.West;
                if (towards.Y > WireJoint.JointDoubleEpsilon) free &= ~WireRouteDirections.South;
                if (towards.Y < -WireJoint.JointDoubleEpsilon) free &= ~WireRouteDirections.North;
            }
            return free == WireRouteDirections.None ? WireRouteDirections.Any : free;
        }

        private static Point NearestPoint(Point a, Point b, Point p)
        {
            Vector ab = b - a;
            double lengthSquared = ab.LengthSquared;
            if (lengthSquared == 0)
            {
                return a;
            }
            double t = Math.Max(0, Math.Min(1, Vector.Multiply(p - a, ab) / lengthSquared));
            return a + t * ab;
        }

        private static bool TryIntersect(Point a1, Point a2, Point b1, Point b2, out Point crossing)
        {
            Vector r = a2 - a1, s = b2 - b1;
            double denominator = Vector.CrossProduct(r, s);
            crossing = new Point();
            if (Math.Abs(denominator) < 1e-12)
            {
                return false;
            }
            double t = Vector.CrossProduct(b1 - a1, s) / denominator;
            double u = Vector.CrossProduct(b1 - a1, r) / denominator;
            if (t < 0 || t > 1 || u < 0 || u > 1)
            {
                return false;
            }
            crossing = a1 + t * r;
            return true;
        }

        #endregion
    }
}
