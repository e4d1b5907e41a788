/*
 * Builds small dataflow graphs with the DFIR API and checks how wiring, tunnels, unwiring,
 * destruction, order connections, reordering, copying and moving keep the graph consistent. Each
 * test starts from VirtualInstrument.Create and adds nodes to its block diagram or to the diagrams
 * of structures placed on it. Wiring is done with WireTo, and the results are read back through
 * Wire nodes, terminals and the source and sink walks of Terminal. The tests share no state.
 */
using System;
using System.Linq;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.SourceModel.DataTypes;
using Xunit;
using Direction = NationalInstruments.LabVIEW.DFIR.Direction;

namespace NationalInstruments.LabVIEW.DFIR.Tests
{
    /// <summary>
    /// Building a dataflow graph: the VI and its block diagram, nodes, terminals and wires, wiring across
    /// structure borders through tunnels, the source/sink walks, unwiring, order connections and copying.
    /// </summary>
    public class GraphTests
    {
        [Fact]
        public void ConstantWiredToIncrementMakesOneWireBetweenThem()
        {
            var vi = VirtualInstrument.Create();
            var constant = Constant.Create(vi.BlockDiagram, 3.0, BuiltinDataType.Double);
            var increment = IncrementPrimitive.Create(vi.BlockDiagram);

            // WireTo adds a Wire node to the diagram; the wire has terminals of its own, each
            // connected to one node terminal.
            constant.OutputTerminal.WireTo(increment.Terminals.Single(Terminal.IsInput));

            // The constant, the increment and the new wire are the diagram's only nodes, so Single
            // finds the wire.
            var wire = vi.BlockDiagram.Nodes.OfType<Wire>().Single();
            Assert.Same(constant.OutputTerminal, wire.SourceTerminal.ConnectedTerminal);
            Assert.Same(increment.Terminals.Single(Terminal.IsInput), wire.SinkTerminals.Single().ConnectedTerminal);
            // Ids come from the VI: the VI is 0, its diagram 1, then each node in turn.
            Assert.Equal(new[] { 2, 3, 4 }, vi.BlockDiagram.Nodes.Select(n => n.UniqueId).ToArray());
            Assert.Equal(1, vi.BlockDiagram.UniqueId);
            // With no structure between them, the immediate source is the constant's own output
            // rather than a terminal of the wire.
            Assert.Same(constant.OutputTerminal, Terminal.GetImmediateSourceTerminal(increment.Terminals.Single(Terminal.IsInput)));
        }

        [Fact]
        public void WiringAnOutputThatAlreadyHasAWireAddsABranchAndTheSinksAreFoundThroughIt()
        {
            var vi = VirtualInstrument.Create();
            var constant = Constant.Create(vi.BlockDiagram, 1, BuiltinDataType.Int32);
            var first = IncrementPrimitive.Create(vi.BlockDiagram);
            var second = IncrementPrimitive.Create(vi.BlockDiagram);
            Terminal firstIn = first.Terminals.Single(Terminal.IsInput), secondIn = second.Terminals.Single(Terminal.IsInput);

            constant.OutputTerminal.WireTo(firstIn);
            secondIn.WireTo(constant.OutputTerminal); // the order of the ends doesn't matter

            // Both wirings share one Wire node with two sink terminals; no second wire is made.
            var wire = vi.BlockDiagram.Nodes.OfType<Wire>().Single();
            Assert.Equal(2, wire.SinkTerminals.Count());
            // Sinks are listed in the order they were wired.
            Assert.Equal(new[] { firstIn, secondIn }, Terminal.GetSinkTerminals(constant.OutputTerminal).ToArray());
            Assert.Same(constant.OutputTerminal, Terminal.GetImmediateSourceTerminal(secondIn));
        }

        [Fact]
        public void WiringIntoALoopMakesOneInputTunnelAndTheUltimateSourceCrossesIt()
        {
            var vi = VirtualInstrument.Create();
            var constant = Constant.Create(vi.BlockDiagram, 2.0, BuiltinDataType.Double);
            var loop = WhileLoop.Create(vi.BlockDiagram, LoopConditionType.StopIfTrue);
            var inner1 = IncrementPrimitive.Create(loop.Diagram);
            var inner2 = NegatePrimitive.Create(loop.Diagram);
            Terminal in1 = inner1.Terminals.Single(Terminal.IsInput), in2 = inner2.Terminals.Single(Terminal.IsInput);

            // The source lies outside the loop, so the wire is routed through an input tunnel on
            // the loop's border.
            constant.OutputTerminal.WireTo(in1);
            constant.OutputTerminal.WireTo(in2);

            // The second wiring reuses the tunnel the first one made.
            var tunnel = loop.Tunnels.Single();
            Assert.Equal(Direction.Input, tunnel.Direction);
            // A plain constant wired into a while loop gives a non-indexing tunnel, and the
            // tunnel's inner terminal takes the source's Double type.
            Assert.False(tunnel.IsAutoIndexed);
            Assert.Same(BuiltinDataType.Double, tunnel.GetInnerTerminal(0, 0).DataType);
            // GetInnerTerminal(0, 0) is the tunnel's terminal in diagram 0, the loop's only
            // diagram. The immediate source stops at that terminal, while the ultimate source
            // walks through it to the constant.
            Assert.Same(tunnel.GetInnerTerminal(0, 0), Terminal.GetImmediateSourceTerminal(in2));
            Assert.Same(constant.OutputTerminal, Terminal.GetUltimateSourceTerminal(in1));
            Assert.Same(constant.OutputTerminal, Terminal.GetUltimateSourceTerminal(in2));
        }

        [Fact]
        public void WiringOutOfNestedStructuresMakesOneOutputTunnelPerLevel()
        {
            var vi = VirtualInstrument.Create();
            var outer = CaseStructure.Create(vi.BlockDiagram);
            var frame = Frame.Create(outer.Diagrams[0]);
            var source = Constant.Create(frame.Diagram, true, BuiltinDataType.Boolean);
            var sink = NotPrimitive.Create(vi.BlockDiagram);

            // The constant sits two structures deep and the sink sits on the block diagram, so the
            // wire leaves through the frame and then through the case structure.
            source.OutputTerminal.WireTo(sink.Terminals.Single(Terminal.IsInput));

            Assert.Equal(Direction.Output, frame.Tunnels.Single().Direction);
            Assert.Equal(Direction.Output, outer.Tunnels.Single().Direction);
            // The sink's immediate source is the outer terminal of the case structure's tunnel,
            // not anything inside.
            Assert.Same(outer.Tunnels.Single().GetOuterTerminal(0), Terminal.GetImmediateSourceTerminal(sink.Terminals.Single(Terminal.IsInput)));
            // Depth counts the structures above a diagram: the block diagram is 0.
            Assert.Equal(2, frame.Diagram.Depth);
            Assert.Equal(1, outer.Diagrams[0].Depth);
            Assert.Equal(0, vi.BlockDiagram.Depth);
        }

        [Fact]
        public void UnwiringOneOfTwoSinksKeepsTheWireAndUnwiringTheLastRemovesIt()
        {
            var vi = VirtualInstrument.Create();
            var constant = Constant.Create(vi.BlockDiagram, 1.0, BuiltinDataType.Double);
            var first = IncrementPrimitive.Create(vi.BlockDiagram);
            var second = IncrementPrimitive.Create(vi.BlockDiagram);
            constant.OutputTerminal.WireTo(first.Terminals.Single(Terminal.IsInput));
            constant.OutputTerminal.WireTo(second.Terminals.Single(Terminal.IsInput));
            var wire = vi.BlockDiagram.Nodes.OfType<Wire>().Single();

            // UnwireAndDestroy removes the node's wiring and then the node itself, leaving it with
            // no parent.
            first.UnwireAndDestroy();
            Assert.DoesNotContain(first, vi.BlockDiagram.Nodes);
            Assert.Null(first.ParentNode);
            Assert.Same(wire, vi.BlockDiagram.Nodes.OfType<Wire>().Single());
            Assert.Single(wire.SinkTerminals);

            // With its last sink gone the wire is removed, and the constant's output is left
            // unconnected.
            second.UnwireAndDestroy();
            Assert.Empty(vi.BlockDiagram.Nodes.OfType<Wire>());
            Assert.False(constant.OutputTerminal.IsConnected);
        }

        [Fact]
        public void DestroyingAStructureRemovesItsDiagramsBorderNodesAndTheirTerminalsFromTheOuterSide()
        {
            var vi = VirtualInstrument.Create();
            var loop = ForLoop.Create(vi.BlockDiagram);
            // Depth 2 gives the left shift register two outer terminals, which the terminal count
            // below includes.
            loop.CreateShiftRegister(BuiltinDataType.Int32, 2);
            IncrementPrimitive.Create(loop.Diagram);
            Assert.Equal(4, loop.BorderNodes.Count); // index, max, left and right shift register
            Assert.Equal(4, loop.Terminals.Count);   // outer ones: the max's, two of the left register's (depth 2), the right's
            // Destroy clears the loop's border nodes, diagrams and terminals as well as taking it
            // off the block diagram.
            loop.Destroy();

            Assert.Empty(loop.BorderNodes);
            Assert.Empty(loop.Diagrams);
            Assert.Empty(loop.Terminals);
            Assert.DoesNotContain(loop, vi.BlockDiagram.Nodes);
        }

        [Fact]
        public void OrderConnectionsAreRefusedForTheSameNodeBorderNodesAndNodesOnOtherDiagrams()
        {
            var vi = VirtualInstrument.Create();
            var a = IncrementPrimitive.Create(vi.BlockDiagram);
            var b = IncrementPrimitive.Create(vi.BlockDiagram);
            // The loop supplies a border node (its condition) and a diagram other than the block
            // diagram for the refusals below.
            var loop = WhileLoop.Create(vi.BlockDiagram, LoopConditionType.ContinueIfTrue);
            var inner = IncrementPrimitive.Create(loop.Diagram);

            Node.CreateOrderConnection(a, b);
            Node.CreateOrderConnection(a, b); // a repeat adds nothing
            Assert.Equal(new Node[] { b }, a.OrderDownstreamNodes.ToArray());
            Assert.Equal(new Node[] { a }, b.OrderUpstreamNodes.ToArray());

            // A node can't be ordered after itself and a border node can't take an order
            // connection; both throw ArgumentException. Nodes on different diagrams are refused
            // with InvalidOperationException instead.
            Assert.Throws<ArgumentException>(() => Node.CreateOrderConnection(a, a));
            Assert.Throws<ArgumentException>(() => Node.CreateOrderConnection(a, loop.LoopCondition));
            Assert.Throws<InvalidOperationException>(() => Node.CreateOrderConnection(a, inner));

            // Destroying a node drops its order connections from the other end too.
            b.Destroy();
            Assert.Empty(a.OrderDownstreamNodes);
        }

        [Fact]
        public void ReorderingNodesNeedsExactlyTheSameNodes()
        {
            var vi = VirtualInstrument.Create();
            var a = IncrementPrimitive.Create(vi.BlockDiagram);
            var b = IncrementPrimitive.Create(vi.BlockDiagram);
            var elsewhere = VirtualInstrument.Create();
            var stranger = IncrementPrimitive.Create(elsewhere.BlockDiagram);

            // The list must hold exactly the diagram's nodes; here there are only a and b.
            vi.BlockDiagram.ReorderNodes(new Node[] { b, a });
            Assert.Equal(new Node[] { b, a }, vi.BlockDiagram.Nodes.ToArray());
            // A node from another VI in the list is refused.
            Assert.Throws<ArgumentException>(() => vi.BlockDiagram.ReorderNodes(new Node[] { b, stranger }));
        }

        [Fact]
        public void CopyingAWiredStructureRebuildsItsWiresTunnelsAndLinksInTheCopy()
        {
            var vi = VirtualInstrument.Create();
            var loop = ForLoop.Create(vi.BlockDiagram);
            var shiftRegister = loop.CreateShiftRegister(BuiltinDataType.Double, 1);
            // The constant's value is an array, so sharing it between the original and the copy
            // would be visible; the checks at the end rely on this.
            var constant = Constant.Create(vi.BlockDiagram, new[] { 1.0, 2.0 }, BuiltinDataType.DoubleArray1D);
            var inner = IncrementPrimitive.Create(loop.Diagram);
            // The constant is outside the loop, so this wire passes through an input tunnel that
            // the copy must rebuild.
            constant.OutputTerminal.WireTo(inner.Terminals.Single(Terminal.IsInput));

            var target = VirtualInstrument.Create();
            // The copy info maps each original node to its copy in the target.
            NodeCopyInfo copyInfo = target.BlockDiagram.CopyNodesFromDiagram(vi.BlockDiagram);

            var loopCopy = (ForLoop)copyInfo.GetMappingFor(loop);
            var innerCopy = (IncrementPrimitive)copyInfo.GetMappingFor(inner);
            var constantCopy = (Constant)copyInfo.GetMappingFor(constant);
            Assert.Same(target, loopCopy.VI);
            Assert.Same(loopCopy.Diagram, innerCopy.ParentDiagram);
            Assert.NotNull(loopCopy.LoopMax);
            // The copied shift register pair point at each other, not back at the original
            // registers.
            Assert.Same(loopCopy.LeftShiftRegisters.Single().AssociatedRightShiftRegister.AssociatedLeftShiftRegister, loopCopy.LeftShiftRegisters.Single());
            Assert.NotSame(shiftRegister, loopCopy.LeftShiftRegisters.Single());
            // The copy's wire reaches through its rebuilt tunnel to the copied constant, not to
            // the original.
            Assert.Same(constantCopy.OutputTerminal, Terminal.GetUltimateSourceTerminal(innerCopy.Terminals.Single(Terminal.IsInput)));
            // The constant's value is copied, not shared.
            Assert.Equal(new[] { 1.0, 2.0 }, (double[])constantCopy.Value);
            Assert.NotSame(constant.Value, constantCopy.Value);
            // A diagram can't copy its own nodes into itself.
            Assert.Throws<InvalidOperationException>(() => vi.BlockDiagram.CopyNodesFromDiagram(vi.BlockDiagram));
        }

        [Fact]
        public void DisconnectAndMoveCutsThePerimeterAndReturnsWhatWasCut()
        {
            var vi = VirtualInstrument.Create();
            var constant = Constant.Create(vi.BlockDiagram, 1.0, BuiltinDataType.Double);
            var first = IncrementPrimitive.Create(vi.BlockDiagram);
            var last = NegatePrimitive.Create(vi.BlockDiagram);
            constant.OutputTerminal.WireTo(first.Terminals.Single(Terminal.IsInput));
            first.Terminals.Single(Terminal.IsOutput).WireTo(last.Terminals.Single(Terminal.IsInput));
            // An order link from the constant, which stays outside the group, to last, which goes
            // in.
            Node.CreateOrderConnection(constant, last);
            var frame = Frame.Create(vi.BlockDiagram);

            var group = new NodeGroup();
            group.AddNode(first);
            // The wire whose sink lies on last is the one from first; putting it in the group
            // keeps that wire inside.
            group.AddNode(vi.BlockDiagram.Nodes.OfType<Wire>().Single(w => w.SinkTerminals.Any(t => t.ConnectedTerminal.ParentNode == last)));
            group.AddNode(last);
            // Only the wire into "first" crosses the perimeter (the wire between "first" and "last" is
            // inside the group), and the order link from the constant.
            Assert.Equal(1, group.PerimeterTerminals.Count(t => t.IsConnected));
            Assert.True(group.PerimeterContains(constant, last));

            var cutWires = new System.Collections.Generic.Dictionary<Terminal, Terminal>();
            var cutOrders = new System.Collections.Generic.HashSet<OrderConnection>();
            // DisconnectAndMove moves the group into the frame's diagram, cuts whatever crosses
            // the perimeter and records it in the two collections passed in.
            frame.Diagram.DisconnectAndMove(group, cutWires, cutOrders);

            Assert.Same(frame.Diagram, first.ParentDiagram);
            Assert.Same(frame.Diagram, last.ParentDiagram);
            Assert.Single(cutWires);
            // The cut wire is recorded under the group's terminal that lost it.
            Assert.Same(first.Terminals.Single(Terminal.IsInput), cutWires.Keys.Single());
            Assert.Equal(new OrderConnection(constant, last), cutOrders.Single());
            Assert.Empty(constant.OrderDownstreamNodes);
            // The wire inside the group moved with it and is still connected.
            Assert.True(first.Terminals.Single(Terminal.IsOutput).IsConnected);
            // first is still in the group, so adding it again is refused.
            Assert.Throws<ArgumentException>(() => group.AddNode(first));
            var loopIndex = WhileLoop.Create(vi.BlockDiagram, LoopConditionType.StopIfTrue).LoopIndex;
            // Border nodes such as a loop index can't join a group.
            Assert.Throws<ArgumentException>(() => new NodeGroup().AddNode(loopIndex));
        }

        [Fact]
        public void BorderNodeTerminalsFollowTheStructureIntoEveryNewDiagram()
        {
            var vi = VirtualInstrument.Create();
            var caseStructure = CaseStructure.Create(vi.BlockDiagram);
            // The tunnel is made while the case has one diagram, so at first it has inner
            // terminals only in diagram 0.
            var tunnel = caseStructure.CreateTunnel(Direction.Input, TunnelIndexingMode.NonIndexing, BuiltinDataType.Int32, BuiltinDataType.Int32);
            // A new diagram gets the next index, and the existing tunnel gains an inner terminal
            // in it.
            var second = caseStructure.CreateDiagram();

            Assert.Equal(1, second.Index);
            Assert.Equal(1, tunnel.GetNumberOfOuterTerminals());
            Assert.Equal(1, tunnel.GetNumberOfInnerTerminalsPerDiagram());
            // An input tunnel's inner terminal is an output, because inside the structure it acts
            // as a source.
            Assert.Equal(Direction.Output, tunnel.GetInnerTerminal(1, 0).Direction);
            Assert.Same(second, tunnel.GetInnerTerminal(1, 0).ParentDiagram);
            Assert.Same(vi.BlockDiagram, tunnel.GetOuterTerminal(0).ParentDiagram);
            Assert.True(tunnel.IsOuter(tunnel.GetOuterTerminal(0)));
            // Diagram index 2 is out of range, since only 0 and 1 exist.
            Assert.Throws<ArgumentOutOfRangeException>(() => tunnel.GetInnerTerminal(2, 0));
            // IsOuter refuses a terminal that belongs to another border node, here the selector.
            Assert.Throws<ArgumentException>(() => tunnel.IsOuter(caseStructure.Selector.GetOuterTerminal(0)));

            // Diagram 1 exists and takes a range; diagram 2 doesn't, so the next call throws.
            caseStructure.Selector.CreateRange(1, NationalInstruments.SourceModel.Modeling.DataRange.CreateBoundedRange(1, 5));
            Assert.Throws<ArgumentOutOfRangeException>(() => caseStructure.Selector.CreateRange(2, NationalInstruments.SourceModel.Modeling.DataRange.CreateSingleValueRange(0)));
        }
    }
}
