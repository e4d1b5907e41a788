/*
 * Tests the wire model and the wiring helpers on small hand-built wires, most of them made inside
 * one transaction of a file rooted in a test view definition. Wires are built joint by joint with
 * MakeJoint or FindOrMakeJoint. The checks cover segments, adjacency and the collapse of joints at
 * one point, and what Manhattan routing, simplifying and shaping do to joints. They also cover how
 * a tag on a nested transaction marks an interactive wiring operation, where a comment lands on a
 * segment, and how points and terminals move between nested diagrams and the root diagram.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>
    /// The wiring model and its helpers: a wire is joints and the segments between adjacent joints; connecting joints
    /// that stand at one point collapses them (recorded, and undone with the transaction); the Manhattan shaping wire
    /// keeps its segments horizontal or vertical; segment crossings become joints; wiring transactions are known by
    /// their tag; terminals, diagram points and paths cross the nested diagrams of structures.
    /// </summary>
    public class WiringTests
    {
        /// <summary>
        /// The wire is added in its own top-level transaction, so each later transaction of a test
        /// lies above it in the undo list.
        /// </summary>
        private static (SourceFile file, Wire wire) CreateWire()
        {
            var root = new TestViewDefinition();
            var file = SourceFile.Create(null, root);
            var wire = new Wire();
            file.TransactionManager.TransactTopLevel("Create", TransactionPurpose.User, () => root.AddComponent(wire));
            return (file, wire);
        }

        /// <summary>
        /// Locations in joint order, so a sequence of points can be compared with Assert.Equal.
        /// </summary>
        private static SMPoint[] Points(IEnumerable<WireJoint> joints) => joints.Select(j => j.Location).ToArray();

        [Fact]
        public void ConnectingJointsAtOnePointCollapsesThemAndTheTransactionUndoesIt()
        {
            var (file, wire) = CreateWire();
            WireJoint a = null, b = null, c = null, d = null;
            WireSegment dSegment = null;
            var collapsed = new List<Mapping<WireJoint>>();
            using (var transaction = file.TransactionManager.BeginTransaction("Wire"))
            {
                // MakeJoint with a joint as second argument connects the new joint to it; with
                // null the joint is unconnected, so a, b, c form a chain of two segments.
                a = wire.MakeJoint(new SMPoint(0, 0), null);
                b = wire.MakeJoint(new SMPoint(10, 0), a);
                c = wire.MakeJoint(new SMPoint(10, 20), b);
                transaction.Commit();
            }
            Assert.Equal(2, wire.Segments.Count());
            var first = a.GetSegment(b);
            Assert.Same(wire, first.Wire);
            // a to b runs from (0, 0) to (10, 0), so that segment is horizontal; b to c runs 20
            // along y, giving length 20.
            Assert.Equal(SpatialOrientation.Horizontal, first.Orientation);
            Assert.Equal(20f, b.GetSegment(c).Length);

            using (var transaction = file.TransactionManager.BeginTransaction("Collapse"))
            {
                // d stands within the joint tolerance of b: connecting them makes one joint of the two.
                d = wire.MakeJoint(new SMPoint(10.005f, 0), null);
                // Connecting d to a first gives d a segment of its own, dSegment, which the
                // collapse must take off the wire.
                d.Connect(a);
                dSegment = d.GetSegment(a);
                // Connect returns the surviving joint, b, which is already in the chain; the
                // collapse is recorded in collapsed, which later maps d to b.
                Assert.Same(b, d.Connect(b, collapsed));
                transaction.Commit();
            }
            // d and its segment leave the wire while the a–b segment stays, so the wire is back to
            // joints a, b, c and two segments.
            Assert.Null(d.Wire);
            Assert.Null(dSegment.Wire);
            Assert.Same(wire, first.Wire);
            Assert.Same(b, WireJoint.GetValidJointIfCollapsed(d, collapsed));
            // Given the collapsed d, CheckAndConnect resolves it to b through the mapping; b is
            // already adjacent to a, and the wire still has two segments afterwards.
            Assert.Same(b, WiringHelpers.CheckAndConnect(d, a, collapsed));
            Assert.Equal(new[] { a, b, c }, wire.Joints);
            Assert.Equal(2, wire.Segments.Count());
            Assert.True(b.IsAdjacent(a) && b.IsAdjacent(c) && !a.IsAdjacent(c));

            // The first undo takes back only the Collapse transaction, so the chain is unchanged
            // and a is adjacent to b alone; the second undo takes back the Wire transaction and
            // leaves the wire empty.
            Assert.True(file.TransactionManager.Undo());
            Assert.Equal(new[] { a, b, c }, wire.Joints);
            Assert.Equal(new[] { b }, a.AdjacentJoints);
            Assert.True(file.TransactionManager.Undo());
            Assert.Empty(wire.Joints);
            Assert.Empty(wire.Segments);
        }

        [Fact]
        public void ARouteToAPointBendsOnceAndSimplifyingKeepsOnlyThePreservedDanglingEnds()
        {
            var (file, wire) = CreateWire();
            var behavior = new ManhattanWiringBehavior();
            // Every step and check runs inside one Transact call, so the routed and simplified
            // joints are inspected while the transaction is still open.
            file.TransactionManager.Transact("Wire", TransactionPurpose.User, () =>
            {
                var start = wire.MakeJoint(new SMPoint(0, 0), null);
                // Routing from (0, 0) to (30, 40) returns the new joints after start: a corner at
                // (30, 0), so the route is horizontal first, then the target.
                var route = behavior.RouteWireToPoint(start, WireRouteHint.AnyDirection, new DiagramPoint(null, new SMPoint(30, 40)), false, false, false);
                Assert.Equal(new[] { new SMPoint(30, 0), new SMPoint(30, 40) }, Points(route));
                // stray hangs off start at (0, 10), which gives the wire a dangling end that is
                // not in the preserved set.
                var stray = wire.MakeJoint(new SMPoint(0, 10), start);

                // Every end dangles: only the preserved ones stay, the stray branch goes, and the corner is kept.
                behavior.SimplifyWire(wire, new HashSet<WireJoint> { start, route.Last() }, WireOverlapHandling.PruneOverlaps, WireDanglingEndHandling.RemoveDanglingEnds);
                Assert.Null(stray.Wire);
                Assert.Equal(new[] { start, route[0], route[1] }, wire.Joints);

                // With no preserved joints, every dangling end is removed and no joint of the wire
                // remains.
                behavior.SimplifyWire(wire, null, WireOverlapHandling.PruneOverlaps, WireDanglingEndHandling.RemoveDanglingEnds);
                Assert.Empty(wire.Joints);
            });
        }

        [Fact]
        public void AJointAtATerminalSurvivesTheCollapseAndKeepsTheTerminal()
        {
            var (file, wire) = CreateWire();
            file.TransactionManager.Transact("Wire", TransactionPurpose.User, () =>
            {
                // end and bend form one segment; atTerminal is a separate joint at bend's
                // location, bound to a terminal owned by the wire.
                var end = wire.MakeJoint(new SMPoint(0, 0), null);
                var bend = wire.MakeJoint(new SMPoint(5, 0), end);
                var terminal = new WireTerminal();
                wire.AddComponent(terminal);
                var atTerminal = wire.MakeJoint(new SMPoint(5, 0), null);
                atTerminal.Terminal = terminal;

                var collapsed = new List<Mapping<WireJoint>>();
                // Of two joints at one point, the one holding the terminal survives although
                // Connect is called on the other: bend becomes the mapping's From, and atTerminal
                // takes over its adjacency to end.
                Assert.Same(atTerminal, bend.Connect(atTerminal, collapsed));
                Assert.Same(bend, collapsed.Single().From);
                Assert.True(atTerminal.Terminating && atTerminal.IsAdjacent(end));
                Assert.Same(terminal, atTerminal.Terminal);
            });
        }

        [Fact]
        public void FindOrMakeJointReusesAJointWithinToleranceAndPathsFollowTheSegments()
        {
            var (file, wire) = CreateWire();
            file.TransactionManager.Transact("Wire", TransactionPurpose.User, () =>
            {
                // Each call finds a joint at the point or makes one, connecting it to the joint
                // passed last, if any: a, b, c form a chain, branch hangs off b, and lone has no
                // neighbour.
                var a = WiringHelpers.FindOrMakeJoint(wire, new SMPoint(0, 0));
                var b = WiringHelpers.FindOrMakeJoint(wire, new SMPoint(0, 30), a);
                var c = WiringHelpers.FindOrMakeJoint(wire, new SMPoint(40, 30), b);
                var branch = WiringHelpers.FindOrMakeJoint(wire, new SMPoint(0, 60), b);
                var lone = WiringHelpers.FindOrMakeJoint(wire, new SMPoint(90, 90));

                // An existing joint is found and connected to the requested joint instead of a second one being made.
                Assert.Same(c, WiringHelpers.FindOrMakeJoint(wire, new SMPoint(40.004f, 30), branch));
                Assert.True(c.IsAdjacent(branch));
                Assert.Equal(5, wire.Joints.Count());
                Assert.Equal(4, wire.Segments.Count());

                // The path from a to c lists the joints after a, ending at c; with the new
                // branch–c segment, the path from c to branch is one direct step.
                Assert.Equal(new[] { b, c }, WiringHelpers.GetPathBetweenJoints(a, c));
                Assert.Equal(new[] { branch }, WiringHelpers.GetPathBetweenJoints(c, branch));
                Assert.Empty(lone.AdjacentJoints);
            });
        }

        [Fact]
        public void FixDirectionsBendsDiagonalSegmentsAndCollapsesJointsAtOnePoint()
        {
            var (file, wire) = CreateWire();
            file.TransactionManager.Transact("Wire", TransactionPurpose.User, () =>
            {
                // a to b is diagonal; the last line adds a separate piece whose left joint stands
                // on c's point (30, 50), giving five joints and three segments.
                var a = wire.MakeJoint(new SMPoint(0, 0), null);
                var b = wire.MakeJoint(new SMPoint(30, 20), a);
                var c = wire.MakeJoint(new SMPoint(30, 50), b);
                wire.MakeJoint(new SMPoint(30, 50), null).Connect(wire.MakeJoint(new SMPoint(60, 50), null));
            });
            // Joints the shaping adds itself carry no ModelJoint, as the corner check below shows.
            var shaping = new ManhattanShapingWire(wire);
            Assert.Equal(5, shaping.Joints.Count());

            var collapsed = shaping.FixDirections();

            // The two joints at (30, 50) became one; the diagonal from (0, 0) to (30, 20) bends at (30, 0).
            Assert.Single(collapsed);
            Assert.Null(collapsed[0].From.Wire);
            // Each segment, given as a pair of end points, shares an X or a Y, so it is horizontal
            // or vertical.
            Assert.All(shaping.Segments, s => Assert.True(s.Key.X == s.Value.X || s.Key.Y == s.Value.Y));
            var corner = shaping.Joints.Single(j => j.Point == new SMPoint(30, 0));
            Assert.Null(corner.ModelJoint);
            Assert.Equal(new[] { new SMPoint(0, 0), new SMPoint(30, 20) }, corner.AdjacentJoints.Select(j => j.Point).OrderBy(p => p.X));
            // Four segments: a to the corner, the corner to b, b to the merged joint at (30, 50),
            // and that joint to (60, 50).
            Assert.Equal(4, shaping.Segments.Count());
            // The shaping works on its copy: the wire keeps its diagonal.
            Assert.Equal(3, wire.Segments.Count());
        }

        [Fact]
        public void CrossingSegmentsAreSplitAtTheirIntersection()
        {
            // Made with no model wire, so only joints created on the shaping itself take part.
            var shaping = new ManhattanShapingWire(null);
            var left = shaping.MakeJoint(new SMPoint(0, 10));
            var right = shaping.MakeJoint(new SMPoint(40, 10), left);
            var top = shaping.MakeJoint(new SMPoint(20, 0));
            var bottom = shaping.MakeJoint(new SMPoint(20, 30), top);
            // Touching ends of segments that share a joint are no crossing.
            shaping.MakeJoint(new SMPoint(40, 30), right);

            var newJoints = new List<IWireJointAlgorithmInfo>();
            // The horizontal left–right segment and the vertical top–bottom segment cross at (20,
            // 10). IntersectSegments reports that point for the split segments and adds one joint
            // there to newJoints.
            var splits = ((IWireAlgorithmInfo)shaping).IntersectSegments(newJoints, false);

            Assert.Equal(new[] { new SMPoint(20, 10) }, splits.Values.SelectMany(p => p).Distinct());
            var crossing = (ShapingJoint)newJoints.Single();
            Assert.Equal(new SMPoint(20, 10), crossing.Point);
            Assert.True(crossing.IsAdjacent(left) && crossing.IsAdjacent(top));
            // Six joints: the five made here plus the crossing joint, which is adjacent to both
            // left and top after the split.
            Assert.Equal(6, shaping.Joints.Count());
        }

        [Fact]
        public void AWiringTagOnTheOpenTransactionMarksAnInteractiveWiringOperation()
        {
            var (file, _) = CreateWire();
            var manager = file.TransactionManager;
            // A null manager reports no wiring operation; outside a wiring operation the hit
            // distance is 7, and inside one it becomes 10.
            Assert.False(((ITransactionManager)null).InInteractiveWiringOperation());
            Assert.Equal(7, WiringHelpers.GetHitDistanceForCurrentOperation(manager));
            using (var transaction = manager.BeginTransaction("Wire"))
            {
                // An open transaction with no wiring tag does not count as a wiring operation.
                Assert.False(manager.InInteractiveWiringOperation());
                using (var nested = manager.BeginTransaction("Extend"))
                {
                    // A tag on a nested transaction is not the composite's until the nested one is committed.
                    nested.AddTag(new WiringTransactionTag(WiringTransaction.ExtendWire));
                    Assert.False(manager.InInteractiveWiringOperation());
                    nested.Commit();
                }
                // Once committed, the nested tag counts for the open outer transaction, which then
                // carries one WiringTransactionTag named Extend_Wire; after the outer commit no
                // transaction is open and the check is false again.
                Assert.True(manager.InInteractiveWiringOperation());
                Assert.Equal(10, WiringHelpers.GetHitDistanceForCurrentOperation(manager));
                Assert.Equal("Extend_Wire", transaction.Tags.OfType<WiringTransactionTag>().Single().TagName);
                transaction.Commit();
            }
            Assert.False(manager.InInteractiveWiringOperation());
        }

        [Fact]
        public void ACommentIsPlacedOnASegmentWithinItsEnds()
        {
            var (file, wire) = CreateWire();
            WireSegment horizontal = null, vertical = null;
            file.TransactionManager.Transact("Wire", TransactionPurpose.User, () =>
            {
                var a = wire.MakeJoint(new SMPoint(0, 10), null);
                var b = wire.MakeJoint(new SMPoint(100, 10), a);
                var c = wire.MakeJoint(new SMPoint(100, 40), b);
                horizontal = a.GetSegment(b);
                vertical = b.GetSegment(c);
            });
            // The comment is 40 wide and 20 high; the horizontal segment runs from (0, 10) to
            // (100, 10).
            var size = new SMSize(40, 20);

            // The pointer's x of 50 is taken onto the segment at its y of 10; it lies well inside
            // both ends, so it is kept.
            Assert.True(WiringHelpers.GetPositionInSegment(horizontal, false, new SMPoint(50, 0), false, size, out var position));
            Assert.Equal(new SMPoint(50, 10), position);
            // Past the right end, the comment is pulled back by half its width and the padding of 5.
            Assert.True(WiringHelpers.GetPositionInSegment(horizontal, false, new SMPoint(90, 0), false, size, out position));
            // 100 less half of 40 less 5 gives 75.
            Assert.Equal(new SMPoint(75, 10), position);
            // The vertical segment (30) is shorter than the comment is high with padding: its center is taken.
            Assert.True(WiringHelpers.GetPositionInSegment(vertical, false, new SMPoint(0, 25), false, new SMSize(10, 40), out position) == false);
            Assert.True(WiringHelpers.GetPositionInSegment(vertical, true, new SMPoint(0, 25), false, new SMSize(10, 40), out position));
            Assert.Equal(new SMPoint(100, 25), position);
            // A forced pick on it takes its center too.
            Assert.True(WiringHelpers.GetPositionInSegment(vertical, false, new SMPoint(0, 25), true, new SMSize(10, 40), out position));
            Assert.Equal(new SMPoint(100, 25), position);
            // A null segment gives false even with both flags set.
            Assert.False(WiringHelpers.GetPositionInSegment(null, true, new SMPoint(0, 0), true, size, out position));

            // A horizontal line at y 5 crosses the rectangle spanning x 10 to 20, and a vertical
            // line at x 30 passes right of it. A zero-length line inside the rectangle counts as
            // intersecting.
            Assert.True(WiringHelpers.RectIntersectsLine(new SMRect(10, 0, 10, 10), new SMPoint(0, 5), new SMPoint(50, 5)));
            Assert.False(WiringHelpers.RectIntersectsLine(new SMRect(10, 0, 10, 10), new SMPoint(30, 0), new SMPoint(30, 50)));
            Assert.True(WiringHelpers.RectIntersectsLine(new SMRect(10, 0, 10, 10), new SMPoint(15, 5), new SMPoint(15, 5)));
            // Encloses excludes the edge: (0, 5) lies on the left side and is not enclosed.
            Assert.True(WiringHelpers.Encloses(new SMRect(0, 0, 10, 10), new SMPoint(5, 5)));
            Assert.False(WiringHelpers.Encloses(new SMRect(0, 0, 10, 10), new SMPoint(0, 5)));
        }

        [Fact]
        public void TerminalsAndPointsOfNestedDiagramsAreComparedInTheRootDiagram()
        {
            var root = new TestViewDefinition();
            var file = SourceFile.Create(null, root);
            var diagram = new TestDiagram(new SMRect(0, 0, 500, 500));
            // The structure here is a plain test view element; its border node has an outside
            // terminal and an inside one whose AssociatedDiagram is the nested diagram.
            var structure = new TestViewElement(new SMRect(100, 50, 200, 200));
            var nested = new TestNestedDiagram(new SMRect(10, 10, 180, 180));
            var node = new TestNode(new SMRect(20, 20, 30, 30));
            var borderNode = new TestBorderNode();
            var outside = new BorderNodeTerminal();
            var inside = new BorderNodeTerminal { AssociatedDiagram = nested };
            var nodeTerminal = new TestTerminal { Hotspot = new SMPoint(30, 15) };
            file.TransactionManager.TransactTopLevel("Create", TransactionPurpose.User, () =>
            {
                root.AddComponent(diagram);
                diagram.AddComponent(structure);
                structure.AddComponent(nested);
                structure.AddComponent(borderNode);
                borderNode.AddComponent(outside);
                borderNode.AddComponent(inside);
                nested.AddComponent(node);
                node.AddComponent(nodeTerminal);
            });

            Assert.Same(diagram, nested.FindRootDiagram());
            Assert.Same(nested, nodeTerminal.Diagram);
            Assert.Same(diagram, outside.Diagram);
            // The nested diagram's origin is the structure's (100, 50) plus its own (10, 10)
            // offset, so (0, 0) inside is (110, 60) in the root diagram, and the reverse transform
            // maps it back.
            Assert.Equal(new SMPoint(110, 60), new DiagramPoint(nested, new SMPoint(0, 0)).TransformTo(diagram).Point);
            Assert.Equal(new SMPoint(0, 0), new DiagramPoint(diagram, new SMPoint(110, 60)).TransformTo(nested).Point);
            // The node's hotspot (50, 35 in its diagram) is at (160, 95) in the root diagram.
            Assert.Equal(new SMPoint(160, 95), nodeTerminal.TransformActualHotspot(diagram));

            // A path from the root to the nested diagram lists them in that order from the start
            // and reversed from the end.
            var path = new DiagramPath(diagram, nested);
            Assert.Equal(new Diagram[] { diagram, nested }, path.PathFromStart);
            Assert.Equal(new Diagram[] { nested, diagram }, path.PathFromEnd);
            // Along a path into the nested diagram, the border node's outside terminal is swapped
            // for the inside one of that diagram; on a path that stays in one diagram the terminal
            // is kept.
            Assert.Same(inside, WiringHelpers.SwitchWireableTerminal(path, outside, borderNode));
            Assert.Same(outside, WiringHelpers.SwitchWireableTerminal(new DiagramPath(diagram, diagram), outside, borderNode));

            var far = new TestTerminal { Hotspot = new SMPoint(0, 0) };
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => node.AddComponent(far));
            // far's hotspot maps to (130, 80) in the root, about 32 from (158, 95), while
            // nodeTerminal at (160, 95) is 2 away; the null entry does not stop the search.
            var near = WiringHelpers.GetClosestWireableTerminal(new WireableTerminal[] { far, nodeTerminal, null }, new DiagramPoint(diagram, new SMPoint(158, 95)));
            Assert.Same(nodeTerminal, near);
            // Once nodeTerminal is hidden it is not chosen, so the farther but visible far is
            // returned.
            file.TransactionManager.TransactTopLevel("Hide", TransactionPurpose.User, () => nodeTerminal.Visible = false);
            Assert.Same(far, WiringHelpers.GetClosestWireableTerminal(new WireableTerminal[] { far, nodeTerminal }, new DiagramPoint(diagram, new SMPoint(158, 95))));
        }
    }

    /// <summary>A diagram placed in a view.</summary>
    public class TestDiagram : Diagram, IViewElement
    {
        private readonly OwnerComponentCollection _components;
        private readonly ViewBounds _bounds;

        public TestDiagram(SMRect bounds)
        {
            _components = new OwnerComponentCollection(this);
            _bounds = new ViewBounds(this) { Initial = bounds };
        }

        public override IEnumerable<Element> Components => _components;

        /// <summary>
        /// The name comes from the runtime type, so a subclass gets its own element name without
        /// overriding it.
        /// </summary>
        public override XName XmlElementName => XName.Get(GetType().Name, TestDefinition.Namespace);

        public Element LogicalModel => this;

        public SMRect Bounds { get => _bounds.Value; set => _bounds.Value = value; }

        public float Left { get => Bounds.Left; set => Bounds = new SMRect(value, Top, Width, Height); }

        public float Top { get => Bounds.Top; set => Bounds = new SMRect(Left, value, Width, Height); }

        public float Width { get => Bounds.Width; set => Bounds = new SMRect(Left, Top, value, Height); }

        public float Height { get => Bounds.Height; set => Bounds = new SMRect(Left, Top, Width, value); }

        public bool Visible => true;
    }

    /// <summary>A nested diagram of a structure.</summary>
    public sealed class TestNestedDiagram : NestedDiagram, IViewElement
    {
        private readonly OwnerComponentCollection _components;
        private readonly ViewBounds _bounds;

        public TestNestedDiagram(SMRect bounds)
        {
            _components = new OwnerComponentCollection(this);
            _bounds = new ViewBounds(this) { Initial = bounds };
        }

        public override IEnumerable<Element> Components => _components;

        public Element LogicalModel => this;

        public SMRect Bounds { get => _bounds.Value; set => _bounds.Value = value; }

        public float Left { get => Bounds.Left; set => Bounds = new SMRect(value, Top, Width, Height); }

        public float Top { get => Bounds.Top; set => Bounds = new SMRect(Left, value, Width, Height); }

        public float Width { get => Bounds.Width; set => Bounds = new SMRect(Left, Top, value, Height); }

        public float Height { get => Bounds.Height; set => Bounds = new SMRect(Left, Top, Width, value); }

        public bool Visible => true;
    }

    /// <summary>A node with terminals.</summary>
    public sealed class TestNode : Node, IViewElement
    {
        private readonly OwnerComponentCollection _components;
        private readonly ViewBounds _bounds;

        /// <summary>
        /// The node's bounds are in its diagram's space, which the hotspot arithmetic in the
        /// nesting test relies on.
        /// </summary>
        public TestNode(SMRect bounds)
        {
            _components = new OwnerComponentCollection(this);
            _bounds = new ViewBounds(this) { Initial = bounds };
        }

        public override IEnumerable<Element> Components => _components;

        public Element LogicalModel => this;

        public SMRect Bounds { get => _bounds.Value; set => _bounds.Value = value; }

        public float Left { get => Bounds.Left; set => Bounds = new SMRect(value, Top, Width, Height); }

        public float Top { get => Bounds.Top; set => Bounds = new SMRect(Left, value, Width, Height); }

        public float Width { get => Bounds.Width; set => Bounds = new SMRect(Left, Top, value, Height); }

        public float Height { get => Bounds.Height; set => Bounds = new SMRect(Left, Top, Width, value); }

        public bool Visible => true;
    }

    /// <summary>A border node of a structure.</summary>
    public sealed class TestBorderNode : BorderNode
    {
    }

    /// <summary>A terminal of a node.</summary>
    public sealed class TestTerminal : WireableTerminal
    {
    }
}
