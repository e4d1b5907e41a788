/*
 * Checks SimpleGraph bookkeeping (lookups by identifier, containers, border nodes, edges and
 * duplicates), its XML dump, and the nudge, align and hybrid layouters. ContextWithOriginals
 * stores each node's bounds from before an edit as target bounds in a StagingAutoLayoutContext.
 * The node's current bounds in the graph show the edited state. Nudge then runs a
 * MinimalNudgeMonarchLayouter, which is initialized with the graph and the context before
 * LayoutGraph is called. The align and hybrid layouters are driven the same way, with option
 * objects. The last test checks the grid rounding helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.AutoLayout.Algorithms.MinimalNudgeLayout;
using NationalInstruments.AutoLayoutFramework.Algorithms.HybridMonarchLayout;
using NationalInstruments.Core;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>
    /// The layout graph (nodes, containers, border nodes and edges by identifier), its XML dump, and the minimal nudge
    /// layout that keeps nodes apart after an edit.
    /// </summary>
    public class AutoLayoutTests
    {
        /// <summary>
        /// Each pair gives a node and the bounds it had before the edit; these become the node's
        /// target bounds in the new context.
        /// </summary>
        private static StagingAutoLayoutContext ContextWithOriginals(params (INode node, SMRect bounds)[] originals)
        {
            var context = new StagingAutoLayoutContext();
            foreach (var (node, bounds) in originals)
            {
                context.SetTargetBounds(node, bounds);
            }
            return context;
        }

        /// <summary>
        /// Initialize must come before LayoutGraph. A new layouter is made on every call, so no
        /// state carries over from one run to the next.
        /// </summary>
        private static LayoutAlgorithmResult Nudge(SimpleGraph graph, StagingAutoLayoutContext context)
        {
            var layouter = new MinimalNudgeMonarchLayouter();
            layouter.Initialize(graph, context);
            return layouter.LayoutGraph();
        }

        [Fact]
        public void NodesAndEdgesAreKeptByIdentifier()
        {
            var graph = new SimpleGraph();
            var a = graph.AddNode("a", new SMRect(0, 0, 10, 10));
            // Adding an identifier that already exists returns the existing node, even when no
            // bounds are given.
            Assert.Same(a, graph.AddNode("a"));

            var container = graph.AddContainerNode("loop", new SMRect(50, 0, 100, 100));
            // The border node is added to the container's common diagram graph; the root graph
            // still finds it by identifier.
            var tunnel = container.CommonDiagramGraph.AddBorderNode(container, "tunnel", new SMRect(0, 10, 10, 10), true);
            // Nodes in a container's common diagram are found from the root graph.
            Assert.Same(tunnel, graph.GetNode("tunnel"));
            Assert.Same(container, tunnel.ParentContainerNode);
            // The border node reports Left affinity.
            Assert.Equal(BorderAffinity.Left, tunnel.Affinity);
            // An identifier taken by another kind of node gives no border node.
            container.CommonDiagramGraph.AddNode("plain");
            // AddBorderNode returns null here rather than replacing the plain node.
            Assert.Null(container.CommonDiagramGraph.AddBorderNode(container, "plain", SMRect.Zero, true));

            var b = graph.AddNode("b", new SMRect(200, 0, 10, 10));
            // Terminal points are relative to their node. b sits at x 200, so its input at (0, 5)
            // puts the edge's destination point at (200, 5).
            var edge = graph.AddEdge("e", a.AddTerminal(new SMPoint(10, 5), TerminalDirection.Right, TerminalSense.Output),
                b.AddTerminal(new SMPoint(0, 5), TerminalDirection.Left, TerminalSense.Input));
            Assert.Same(a, edge.Source);
            Assert.Same(b, edge.Destination);
            Assert.Equal(new SMPoint(200, 5), edge.DestinationPoint);
            // A second edge with the same identifier is refused with null, and the first edge
            // stays in place.
            Assert.Null(graph.AddEdge("e", edge.SourceTerminal, edge.DestinationTerminal));
            Assert.Same(edge, graph.GetEdge("e"));
            Assert.Single(b.InEdges);
            Assert.Single(a.OutEdges);

            graph.DeleteEdge(edge);
            Assert.Null(graph.GetEdge("e"));
            graph.DeleteNode(b);
            Assert.Null(graph.GetNode("b"));
            // Deleting a null node throws rather than doing nothing.
            Assert.Throws<InvalidOperationException>(() => graph.DeleteNode(null));
        }

        [Fact]
        public void ADeletedContainerTakesItsInnerNodesWithIt()
        {
            var graph = new SimpleGraph();
            var container = graph.AddContainerNode("loop", new SMRect(50, 0, 100, 100));
            var inner = container.CommonDiagramGraph.AddNode("inner", new SMRect(10, 10, 10, 10));
            Assert.Same(inner, graph.GetNode("inner"));

            // Deleting the container also removes the node in its common diagram graph.
            graph.DeleteNode(container);

            Assert.Null(graph.GetNode("inner"));
            // After that, the identifier "inner" is free, so adding it again creates a new node.
            Assert.NotSame(inner, graph.AddNode("inner", new SMRect(0, 0, 10, 10)));
        }

        [Fact]
        public void ADuplicateOfAContainerIsAContainerWithItsInsetAndOrder()
        {
            var graph = new SimpleGraph();
            var sequence = graph.AddSequentialContainerNode("seq", new SMRect(0, 0, 100, 50), true);
            // The second argument of Inset is the top, 10, which the duplicate must keep.
            sequence.Inset = new Inset(5, 10, 5, 10);

            var duplicate = graph.AddDuplicateNode(sequence);

            var duplicateContainer = Assert.IsType<SequenceDiagramContainerNode>(duplicate);
            // The duplicate's identifier is the original's with "Wrapper" in front.
            Assert.Equal("Wrapperseq", duplicate.Identifier);
            Assert.Equal(10, duplicateContainer.Inset.Top);
            // The duplicate also reports a horizontal diagram order.
            Assert.Equal(DiagramOrder.Horizontal, duplicateContainer.DiagramOrder);
            // Asking again returns the same duplicate rather than making another one.
            Assert.Same(duplicate, graph.AddDuplicateNode(sequence));
            // Duplicating a simple cluster node throws NotImplementedException.
            Assert.Throws<NotImplementedException>(() => graph.AddDuplicateNode(graph.AddSimpleClusterNode("cluster", "c1")));
        }

        [Fact]
        public void TheXmlDumpListsNodesTerminalsAndWiresRelativeToTheOrigin()
        {
            var graph = new SimpleGraph();
            var a = graph.AddNode("a", new SMRect(100, 50, 20, 10));
            var b = graph.AddNode("b", new SMRect(200, 80, 20, 10));
            a.AddTerminal(new SMPoint(0, 5), TerminalDirection.Left, TerminalSense.Input);
            var output = a.AddTerminal(new SMPoint(20, 5), TerminalDirection.Right, TerminalSense.Output);
            var input = b.AddTerminal(new SMPoint(0, 5), TerminalDirection.Left, TerminalSense.Input);
            // Both bend points lie at x 160, between the nodes.
            graph.AddEdge("w", output, input, new[] { new SMPoint(160, 55), new SMPoint(160, 85) });

            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text))
            {
                new SimpleGraphXMLSerializer(writer).Serialize(graph, "test", true);
            }

            var root = XElement.Parse(text.ToString());
            // Coordinates are relative to the top-left of the content. The nodes span x 100 to
            // 220, which gives a width of 120, and their y values are 50 and 80, written as 0 and
            // 30.
            Assert.Equal("120", (string)root.Attribute("width"));
            var nodes = root.Descendants("Node").ToList();
            Assert.Equal(new[] { "0", "30" }, nodes.Select(n => (string)n.Attribute("y")));
            // Terminals are numbered in the order they were added: a's input is 0 and its output
            // is 1, hence "a,1"; b's only terminal is 0.
            Assert.Equal(2, nodes[0].Element("Terminals").Elements("Term").Count());
            var wire = root.Descendants("Wire").Single();
            // A wire end names its node and the index of the terminal on it.
            Assert.Equal("a,1", (string)wire.Element("WireTerm").Attribute("source"));
            Assert.Equal("b,0", (string)wire.Element("WireTerm").Attribute("destination"));
            // The bend points at x 160 are written as 160-100=60.
            Assert.Equal(new[] { "60", "60" }, wire.Descendants("BendPoint").Select(p => (string)p.Attribute("x")));
        }

        [Fact]
        public void AGrownNodePushesItsNeighboursAndKeepsTheirGap()
        {
            var graph = new SimpleGraph();
            // Grown from 50 to 100 wide, the node now covers right, which starts at 70.
            var grown = graph.AddNode("grown", new SMRect(0, 0, 100, 20));
            var right = graph.AddNode("right", new SMRect(70, 0, 30, 20));
            var farBelow = graph.AddNode("below", new SMRect(70, 200, 30, 20));
            var context = ContextWithOriginals(
                (grown, new SMRect(0, 0, 50, 20)),
                (right, new SMRect(70, 0, 30, 20)),
                (farBelow, new SMRect(70, 200, 30, 20)));

            Assert.Equal(LayoutAlgorithmResult.Success, Nudge(graph, context));

            // The 20 between them before the edit is kept; a node not beside the grown one stays.
            Assert.Equal(new SMRect(120, 0, 30, 20), right.Bounds);
            Assert.Equal(new SMRect(70, 200, 30, 20), farBelow.Bounds);
            Assert.Equal(new SMRect(0, 0, 100, 20), grown.Bounds);
        }

        [Fact]
        public void AStraightWireStaysStraightWhenItsSourceIsPushed()
        {
            var graph = new SimpleGraph();
            // Grown from 20 to 60 high, the node now covers below, which starts at y 40.
            var grown = graph.AddNode("grown", new SMRect(0, 0, 40, 60));
            var below = graph.AddNode("below", new SMRect(0, 40, 40, 20));
            var target = graph.AddNode("target", new SMRect(100, 40, 40, 20));
            graph.AddEdge("wire",
                below.AddTerminal(new SMPoint(40, 10), TerminalDirection.Right, TerminalSense.Output),
                target.AddTerminal(new SMPoint(0, 10), TerminalDirection.Left, TerminalSense.Input));
            var context = ContextWithOriginals(
                (grown, new SMRect(0, 0, 40, 20)),
                (below, new SMRect(0, 40, 40, 20)),
                (target, new SMRect(100, 40, 40, 20)));

            Nudge(graph, context);

            // The gap of 40-20=20 is kept, so below moves down to 80. Target moves to 80 as well,
            // which keeps the wire level, and its x stays 100.
            Assert.Equal(80, below.Bounds.Y);
            Assert.Equal(80, target.Bounds.Y);
            Assert.Equal(100, target.Bounds.X);
        }

        [Fact]
        public void ALabelMovesWithItsNode()
        {
            var graph = new SimpleGraph();
            // Grown from 20 to 60 wide, the node now reaches into node and label, which both start
            // at x 50.
            var grown = graph.AddNode("grown", new SMRect(0, 0, 60, 20));
            var node = graph.AddNode("node", new SMRect(50, 20, 20, 20));
            var label = graph.AddNode("label", new SMRect(50, 0, 30, 15));
            node.AttachLabel(label);
            var context = ContextWithOriginals(
                (grown, new SMRect(0, 0, 20, 20)),
                (node, new SMRect(50, 20, 20, 20)),
                (label, new SMRect(50, 0, 30, 15)));

            Nudge(graph, context);

            Assert.True(label.IsLabelNode);
            // The gap of 50-20=30 is kept, so node moves to 60+30=90. The attached label takes the
            // same x, keeps its y of 0, and node keeps its size.
            Assert.Equal(90, node.Bounds.X);
            Assert.Equal(node.Bounds.X, label.Bounds.X);
            Assert.Equal(new SMSize(20, 20), node.Bounds.Size());
            Assert.Equal(0, label.Bounds.Y);
        }

        [Fact]
        public void AStructureGrowsToItsContentAndItsTunnelsFollowItsBorders()
        {
            var graph = new SimpleGraph();
            var loop = graph.AddContainerNode("loop", new SMRect(0, 0, 50, 50));
            loop.Inset = new Inset(5, 5, 5, 5);
            var frame = loop.AddNestedGraph();
            // The inner node reaches x 90, past the loop's 50 width.
            frame.AddNode("inner", new SMRect(10, 10, 80, 30));
            var output = loop.CommonDiagramGraph.AddBorderNode(loop, "out", new SMRect(40, 20, 10, 10), false);

            // The structure is grown first, so the border node is then placed on its new right
            // border.
            MinimalNudgeHelper.SetStructureBoundsForCleanedGraphs(loop);
            MinimalNudgeHelper.MoveBorderNodesToStructureBorder(loop);

            // Only the width grows, to 100, while the height stays 50.
            Assert.Equal(new SMRect(0, 0, 100, 50), loop.Bounds);
            // The output border node keeps its size and sits against the new right edge:
            // 100-10=90.
            Assert.Equal(new SMRect(90, 20, 10, 10), output.Bounds);
        }

        [Fact]
        public void TheAlignLayoutStraightensAWireWithinItsLimitsAndRefusesAMoveOntoAnotherNode()
        {
            var graph = new SimpleGraph();
            var source = graph.AddNode("source", new SMRect(0, 0, 20, 20));
            var target = graph.AddNode("target", new SMRect(60, 12, 20, 20));
            var other = graph.AddNode("other", new SMRect(60, 40, 20, 20));
            var context = new StagingAutoLayoutContext();
            // The source terminal is at y 10 and the target terminal at 12+10=22, so the pair is
            // 12 apart.
            context.AlignedTerminalPairs.Add(new KeyValuePair<ITerminal, ITerminal>(
                source.AddTerminal(new SMPoint(20, 10), TerminalDirection.Right, TerminalSense.Output),
                target.AddTerminal(new SMPoint(0, 10), TerminalDirection.Left, TerminalSense.Input)));
            var layouter = new MinimalNudgeAlignLayouter();
            // 12 is within MaximumAllowedYToAlign of 20, so the target moves up to y 0 and the
            // source stays where it was.
            layouter.Initialize(graph, context, new MinimalNudgeAlignLayouterOptions { MaximumAllowedYToAlign = 20 });

            Assert.Equal(LayoutAlgorithmResult.Success, layouter.LayoutGraph());
            Assert.Equal(new SMRect(60, 0, 20, 20), target.Bounds);
            Assert.Equal(new SMRect(0, 0, 20, 20), source.Bounds);

            // Too far across the wire, then clear of the other node only without the free room asked for.
            target.Bounds = new SMRect(60, 30, 20, 20);
            // At y 30 the terminals are 30 apart, more than the limit of 20, and the layout fails.
            Assert.Equal(LayoutAlgorithmResult.Failed, layouter.LayoutGraph());
            target.Bounds = new SMRect(60, 15, 20, 20);
            // Re-initializing replaces the earlier options. Aligned at y 0, the target would end
            // 20 above the other node at y 40, short of the 25 asked for, so the layout fails and
            // the target stays at y 15.
            layouter.Initialize(graph, context, new MinimalNudgeAlignLayouterOptions { MinimumDistanceBetweenNodes = 25 });
            Assert.Equal(LayoutAlgorithmResult.Failed, layouter.LayoutGraph());
            Assert.Equal(new SMRect(60, 15, 20, 20), target.Bounds);
        }

        [Fact]
        public void TheHybridLayoutMovesASelectedNodeOffAFixedOneAndLeavesAnUnoverlappedGraphAlone()
        {
            var graph = new SimpleGraph();
            var placed = graph.AddNode("placed", new SMRect(0, 0, 40, 40));
            var moved = graph.AddNode("moved", new SMRect(20, 10, 40, 40));
            // Only placed has target bounds in the context, and it is moved, the node without
            // them, that is pushed off.
            var context = ContextWithOriginals((placed, placed.Bounds));
            var layouter = new HybridMonarchLayouter();
            layouter.Initialize(graph, context, new HybridMonarchLayouterOptions { OnlyAvoidOverlapsOfSelectedNodes = true });

            Assert.Equal(LayoutAlgorithmResult.Success, layouter.LayoutGraph());
            Assert.Equal(new SMRect(0, 0, 40, 40), placed.Bounds);
            Assert.False(placed.Bounds.IntersectsWith(moved.Bounds));

            // A fresh layouter on the graph, now free of overlaps, reports NoChange.
            var again = new HybridMonarchLayouter();
            again.Initialize(graph, ContextWithOriginals((placed, placed.Bounds)), new HybridMonarchLayouterOptions { OnlyAvoidOverlapsOfSelectedNodes = true });
            Assert.Equal(LayoutAlgorithmResult.NoChange, again.LayoutGraph());
        }

        [Fact]
        public void GridArithmetic()
        {
            // CeilToGrid rounds up to the next multiple of the grid: 11 goes to 15, and -12 goes
            // up to -10, not down to -15.
            Assert.Equal(15, DiagramConstants.CeilToGrid(11, 5));
            Assert.Equal(-10, DiagramConstants.CeilToGrid(-12, 5));
            // With a grid of 1, 7.5 is left as it is.
            Assert.Equal(7.5f, DiagramConstants.CeilToGrid(7.5f, 1));
            // CoerceToGrid moves the position to the nearest grid point (12.4 to 10, 7.4 to 5) and
            // keeps the size.
            Assert.Equal(new SMRect(10, 5, 3, 3), DiagramConstants.CoerceToGrid(new SMRect(12.4f, 7.4f, 3, 3), 5));
        }
    }
}
