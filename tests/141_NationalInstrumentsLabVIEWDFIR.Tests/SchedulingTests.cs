/*
 * Each test builds a small block diagram, runs the execution-order sort or the synthetic executor
 * on it, and reads the resulting order back. The sort rewrites the diagram's Nodes list in place,
 * so the tests read it again afterwards. Wires are entries in that list, which is why a chain of
 * three primitives gives five entries. The tests swap in FirstNodeSelector through the sorter's
 * selector properties to fix choices the sorter would otherwise make itself, so they can assert
 * exact positions.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;
using Xunit;

namespace NationalInstruments.LabVIEW.DFIR.Tests
{
    /// <summary>
    /// The passes that order a graph for execution: the execution-order sort (a topological sort over
    /// wires and order connections that breaks cycles) and the synthetic executor.
    /// </summary>
    public class SchedulingTests
    {
        /// <summary>
        /// Always returns index 0, so the first candidate is always chosen and the sort's result is
        /// repeatable.
        /// </summary>
        private sealed class FirstNodeSelector : INodeSelector
        {
            public int Select(IList<Node> nodeList) => 0;
        }

        [Fact]
        public void SortPutsEveryNodeAfterTheNodesFeedingIt()
        {
            // The nodes are created in reverse of their data flow, so a passing test shows the
            // sort moved them and did not simply keep creation order.
            var vi = VirtualInstrument.Create();
            var last = NegatePrimitive.Create(vi.BlockDiagram);
            var middle = IncrementPrimitive.Create(vi.BlockDiagram);
            var first = Constant.Create(vi.BlockDiagram, 1.0, BuiltinDataType.Double);
            first.OutputTerminal.WireTo(middle.Terminals.Single(Terminal.IsInput));
            middle.Terminals.Single(Terminal.IsOutput).WireTo(last.Terminals.Single(Terminal.IsInput));

            new ExecutionOrderSortingVisitor(vi).SortVI();

            var order = vi.BlockDiagram.Nodes.ToList();
            // Three primitives plus the two wires between them gives five entries.
            Assert.Equal(5, order.Count);
            Assert.True(order.IndexOf(first) < order.IndexOf(middle));
            Assert.True(order.IndexOf(middle) < order.IndexOf(last));
            // ConnectedTerminal leads from a wire's own terminal to the node terminal it is
            // attached to, so each wire must sit between the node feeding it and the node it
            // feeds.
            foreach (var wire in order.OfType<Wire>())
            {
                Assert.True(order.IndexOf(wire.SourceTerminal.ConnectedTerminal.ParentNode) < order.IndexOf(wire));
                Assert.True(order.IndexOf(wire) < order.IndexOf(wire.SinkTerminals.Single().ConnectedTerminal.ParentNode));
            }
        }

        [Fact]
        public void SortHonoursOrderConnectionsAndSortsInsideStructures()
        {
            var vi = VirtualInstrument.Create();
            var after = IncrementPrimitive.Create(vi.BlockDiagram);
            var before = IncrementPrimitive.Create(vi.BlockDiagram);
            // No wire joins these two, so only this order connection can put before ahead of
            // after; creation order alone would put after first.
            Node.CreateOrderConnection(before, after);
            var loop = WhileLoop.Create(vi.BlockDiagram, LoopConditionType.StopIfTrue);
            var innerLast = NotPrimitive.Create(loop.Diagram);
            var innerFirst = Constant.Create(loop.Diagram, false, BuiltinDataType.Boolean);
            innerFirst.OutputTerminal.WireTo(innerLast.Terminals.Single(Terminal.IsInput));

            // The selector is fixed so that the positions inside the loop diagram can be asserted
            // exactly.
            var sorter = new ExecutionOrderSortingVisitor(vi) { RunQueueNodeSelector = new FirstNodeSelector() };
            sorter.SortVI();

            var order = vi.BlockDiagram.Nodes.ToList();
            Assert.True(order.IndexOf(before) < order.IndexOf(after));
            var inner = loop.Diagram.Nodes.ToList();
            // Inside the loop the constant comes first, then the wire, then Not, so the sort also
            // reached the structure's inner diagram.
            Assert.Same(innerFirst, inner[0]);
            Assert.Same(innerLast, inner[2]);
        }

        [Fact]
        public void SortBreaksACycleAtAWireAndStillOrdersEveryNode()
        {
            var vi = VirtualInstrument.Create();
            var a = IncrementPrimitive.Create(vi.BlockDiagram);
            var b = DecrementPrimitive.Create(vi.BlockDiagram);
            // a feeds b and b feeds a, so no node ever has all its inputs ready and the sort must
            // break the cycle somewhere.
            a.Terminals.Single(Terminal.IsOutput).WireTo(b.Terminals.Single(Terminal.IsInput));
            b.Terminals.Single(Terminal.IsOutput).WireTo(a.Terminals.Single(Terminal.IsInput));
            var nodes = vi.BlockDiagram.Nodes.ToList();

            // SortDiagram is called on the block diagram alone here, not through SortVI.
            new ExecutionOrderSortingVisitor(vi).SortDiagram(vi.BlockDiagram);

            var order = vi.BlockDiagram.Nodes.ToList();
            // The same count with no duplicates means every node was placed exactly once, even
            // though the cycle was broken.
            Assert.Equal(nodes.Count, order.Count);
            Assert.Equal(nodes.Count, order.Distinct().Count());
            // No node runs before anything: the first one is the wire the sort chose to break the cycle at.
            Assert.IsType<Wire>(order[0]);
        }

        [Fact]
        public void SortUsesTheCycleBreakingSelectorWhenOneIsGiven()
        {
            var vi = VirtualInstrument.Create();
            var a = IncrementPrimitive.Create(vi.BlockDiagram);
            var b = DecrementPrimitive.Create(vi.BlockDiagram);
            a.Terminals.Single(Terminal.IsOutput).WireTo(b.Terminals.Single(Terminal.IsInput));
            b.Terminals.Single(Terminal.IsOutput).WireTo(a.Terminals.Single(Terminal.IsInput));

            // With the cycle-breaking selector taking the first candidate, a is placed first, then
            // the wire a→b, then b at index 2.
            new ExecutionOrderSortingVisitor(vi) { CycleBreakingNodeSelector = new FirstNodeSelector() }.SortVI();

            var order = vi.BlockDiagram.Nodes.ToList();
            Assert.Same(a, order[0]);
            Assert.Same(b, order[2]);
        }

        [Fact]
        public void SyntheticExecutorFiresANodeOnlyWhenAllItsInputsHaveFired()
        {
            var vi = VirtualInstrument.Create();
            var x = Constant.Create(vi.BlockDiagram, 1.0, BuiltinDataType.Double);
            var y = Constant.Create(vi.BlockDiagram, 2.0, BuiltinDataType.Double);
            var add = AddPrimitive.Create(vi.BlockDiagram);
            x.OutputTerminal.WireTo(add.XTerminal);
            y.OutputTerminal.WireTo(add.YTerminal);

            // The selector picks the first node that is ready to fire.
            var executor = new SyntheticExecutor(nodes => nodes[0]);
            // FireInitialNode starts the run on a diagram; FireNextNode then returns one fired
            // node per call and null once nothing is left.
            executor.FireInitialNode(vi.BlockDiagram);
            var fired = new List<Node>();
            Node next;
            while ((next = executor.FireNextNode()) != null)
            {
                fired.Add(next);
            }

            // The two constants, their two wires and Add make five fired nodes, and Add can only
            // fire after both inputs.
            Assert.Equal(5, fired.Count);
            Assert.Same(add, fired.Last());
            Assert.True(fired.IndexOf(x) < fired.IndexOf(add) && fired.IndexOf(y) < fired.IndexOf(add));
        }
    }
}
