/*
 * Checks the For loop passes ForLoopWireNTransform, ForLoopHandleZeroNTransform and
 * LoopInvariantCodeMotion by building a loop on a fresh VI, running passes through Run in a chosen
 * order and inspecting the rewritten graph. Several tests run a pass twice to show that what it
 * marked with the semantic-analysis marking token is not processed again. The last test shows that
 * code motion out of a For loop depends on the zero-count gate having wrapped the loop first.
 */
using System.Linq;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition;
using NationalInstruments.LabVIEW.DFIR.Transforms.Optimization;
using NationalInstruments.SourceModel.DataTypes;
using Xunit;
using Direction = NationalInstruments.LabVIEW.DFIR.Direction;

namespace NationalInstruments.LabVIEW.Tests
{
    /// <summary>
    /// The For loop passes as the compile schedules run them: LoopMax wired to the smallest count,
    /// the zero-count gate, then loop-invariant code motion.
    /// </summary>
    public class LoopTransformTests
    {
        private static void Run(IDFIRTransform transform, VirtualInstrument vi) => transform.Execute(vi);

        /// <summary>
        /// Creates an input tunnel that yields one elementType value of the arrayType array per
        /// iteration, and wires the constant to its outer terminal.
        /// </summary>
        private static Tunnel IndexingInput(ForLoop loop, Constant source, IDataType arrayType, IDataType elementType)
        {
            var tunnel = loop.CreateTunnel(Direction.Input, TunnelIndexingMode.Indexing, arrayType, elementType);
            source.OutputTerminal.WireTo(tunnel.GetOuterTerminal(0));
            return tunnel;
        }

        [Fact]
        public void WireNFoldsLoopMaxAndEveryIndexedArraySizeThroughMinNodes()
        {
            var vi = VirtualInstrument.Create();
            var loop = ForLoop.Create(vi.BlockDiagram);
            var count = Constant.Create(vi.BlockDiagram, 10, BuiltinDataType.Int32);
            count.OutputTerminal.WireTo(loop.LoopMax.GetOuterTerminal(0));
            var first = Constant.Create(vi.BlockDiagram, new[] { 1, 2, 3 }, BuiltinDataType.Int32Array1D);
            var second = Constant.Create(vi.BlockDiagram, new[] { 1.0, 2.0 }, BuiltinDataType.DoubleArray1D);
            IndexingInput(loop, first, BuiltinDataType.Int32Array1D, BuiltinDataType.Int32);
            IndexingInput(loop, second, BuiltinDataType.DoubleArray1D, BuiltinDataType.Double);
            // A non-indexing tunnel passes the whole array to every iteration, so its size does
            // not bound the count and gets no size node.
            var plain = loop.CreateTunnel(Direction.Input, TunnelIndexingMode.NonIndexing, BuiltinDataType.Int32Array1D, BuiltinDataType.Int32Array1D);
            first.OutputTerminal.WireTo(plain.GetOuterTerminal(0));

            Run(new ForLoopWireNTransform(), vi);

            // min(size(second), min(size(first), 10)): a size node per indexed tunnel, none for the plain one.
            var sizes = vi.BlockDiagram.Nodes.OfType<ArraySizePrimitive>().ToList();
            Assert.Equal(2, sizes.Count);
            // The cast expects a MaxAndMin node to feed LoopMax directly, replacing the count
            // constant that was wired there.
            var outerMin = (MaxAndMinPrimitive)Terminal.GetImmediateSourceTerminal(loop.LoopMax.GetOuterTerminal(0)).ParentNode;
            Assert.Same(outerMin.MinTerminal, Terminal.GetImmediateSourceTerminal(loop.LoopMax.GetOuterTerminal(0)));
            // The count reaches only the inner min, and the tunnels are folded in creation order:
            // first's size sits in the inner min and second's in the outer.
            var innerMin = (MaxAndMinPrimitive)Terminal.GetImmediateSourceTerminal(outerMin.YTerminal).ParentNode;
            Assert.Same(count.OutputTerminal, Terminal.GetImmediateSourceTerminal(innerMin.YTerminal));
            Assert.Same(first.OutputTerminal, Terminal.GetImmediateSourceTerminal(((ArraySizePrimitive)Terminal.GetImmediateSourceTerminal(innerMin.XTerminal).ParentNode).ArrayTerminal));
            Assert.Same(second.OutputTerminal, Terminal.GetImmediateSourceTerminal(((ArraySizePrimitive)Terminal.GetImmediateSourceTerminal(outerMin.XTerminal).ParentNode).ArrayTerminal));
            // Both the min nodes and every size node the pass added carry this token's attribute.
            var marking = vi.GetNamedSparseAttributeToken<bool>("DFIRTransformSemanticAnalysisNodeMarkingToken");
            Assert.True(outerMin.GetAttribute(marking) && sizes.All(s => s.GetAttribute(marking)));

            // The loop is marked: a second run adds nothing.
            int nodeCount = vi.BlockDiagram.Nodes.Count;
            Run(new ForLoopWireNTransform(), vi);
            Assert.Equal(nodeCount, vi.BlockDiagram.Nodes.Count);
        }

        [Fact]
        public void HandleZeroNGatesTheLoopInACaseWhoseZeroCasePassesDefaultsAndShiftRegisterSeeds()
        {
            var vi = VirtualInstrument.Create();
            var loop = ForLoop.Create(vi.BlockDiagram);
            var count = Constant.Create(vi.BlockDiagram, 4, BuiltinDataType.Int32);
            count.OutputTerminal.WireTo(loop.LoopMax.GetOuterTerminal(0));
            var left = loop.CreateShiftRegister(BuiltinDataType.Double, 1);
            var seed = Constant.Create(vi.BlockDiagram, 1.5, BuiltinDataType.Double);
            // Wiring a seed into the left shift register is what lets the zero case pass it
            // through; the next test leaves it unwired and the loop is not gated.
            seed.OutputTerminal.WireTo(left.GetOuterTerminal(0));
            var history = NegatePrimitive.Create(vi.BlockDiagram);
            left.AssociatedRightShiftRegister.GetOuterTerminal(0).WireTo(history.Terminals.Single(Terminal.IsInput));
            var inner = Constant.Create(loop.Diagram, 2.5, BuiltinDataType.Double);
            var result = NegatePrimitive.Create(vi.BlockDiagram);
            // The result wire leaves the loop; once the gate wraps the loop, result reads from a
            // case tunnel instead.
            inner.OutputTerminal.WireTo(result.Terminals.Single(Terminal.IsInput));
            var before = IncrementPrimitive.Create(vi.BlockDiagram);
            Node.CreateOrderConnection(before, loop);

            Run(new ForLoopHandleZeroNTransform(), vi);

            var gate = vi.BlockDiagram.Nodes.OfType<CaseStructure>().Single();
            Assert.Same(gate.Diagrams[0], loop.ParentDiagram);
            // The loop's diagram 0 is the default, so any count above zero, such as 4, runs the
            // loop.
            Assert.Equal(0, gate.Selector.DefaultDiagramIndex);
            var zeroCase = gate.Selector.Ranges.Single();
            Assert.Equal(1, zeroCase.DiagramIndex);
            Assert.True(zeroCase.Range.IsRangeToNegativeInfinity);
            // The single range covers everything up to 0, so a count of 0 or of -3 selects diagram
            // 1, where the loop does not appear.
            Assert.Equal(0, zeroCase.Range.HighValue);
            // The count feeds both the gate and, through the gate's tunnel, the loop.
            Assert.Same(count.OutputTerminal, Terminal.GetImmediateSourceTerminal(gate.Selector.GetOuterTerminal(0)));
            // The ultimate source is needed because the count now reaches LoopMax through the
            // gate's tunnel.
            Assert.Same(count.OutputTerminal, Terminal.GetUltimateSourceTerminal(loop.LoopMax.GetOuterTerminal(0)));
            // The order connection moves from the loop to the gate, so the work before still
            // precedes everything the gate contains.
            Assert.Equal(new Node[] { before }, gate.OrderUpstreamNodes.ToArray());
            Assert.Empty(loop.OrderUpstreamNodes);

            // In the zero case the output tunnel gives its type's default, the shift register its seed.
            var resultTunnel = (Tunnel)Terminal.GetImmediateSourceTerminal(result.Terminals.Single(Terminal.IsInput)).ParentNode;
            // The first index selects case diagram 1, the zero case; inside it a constant feeds
            // the tunnel that feeds result.
            var zeroValue = (Constant)Terminal.GetImmediateSourceTerminal(resultTunnel.GetInnerTerminal(1, 0)).ParentNode;
            // 0.0 is the default for Double, not the 2.5 the loop body would give.
            Assert.Equal(0.0, zeroValue.Value);
            var historyTunnel = (Tunnel)Terminal.GetImmediateSourceTerminal(history.Terminals.Single(Terminal.IsInput)).ParentNode;
            var seedTunnel = (Tunnel)Terminal.GetImmediateSourceTerminal(historyTunnel.GetInnerTerminal(1, 0)).ParentNode;
            Assert.Same(seed.OutputTerminal, Terminal.GetImmediateSourceTerminal(seedTunnel.GetOuterTerminal(0)));
            // The seed enters the case through one tunnel; in the zero case it flows straight out
            // to history, and in diagram 0 it feeds the left shift register as before.
            Assert.Same(seedTunnel.GetInnerTerminal(0, 0), Terminal.GetImmediateSourceTerminal(left.GetOuterTerminal(0)));

            // A wrapped loop is marked and left alone by a second run.
            Run(new ForLoopHandleZeroNTransform(), vi);
            // Only one case structure exists after the second run, so the wrapped loop was not
            // gated again.
            Assert.Single(vi.BlockDiagram.GetAllNodes().OfType<CaseStructure>());
        }

        [Fact]
        public void HandleZeroNLeavesALoopWithAnUnseededShiftRegister()
        {
            var vi = VirtualInstrument.Create();
            var loop = ForLoop.Create(vi.BlockDiagram);
            Constant.Create(vi.BlockDiagram, 4, BuiltinDataType.Int32).OutputTerminal.WireTo(loop.LoopMax.GetOuterTerminal(0));
            // Nothing is wired into this shift register, so there is no seed to pass out in the
            // zero case, and the pass leaves the loop unwrapped.
            loop.CreateShiftRegister(BuiltinDataType.Int32, 1);

            Run(new ForLoopHandleZeroNTransform(), vi);

            Assert.Same(vi.BlockDiagram, loop.ParentDiagram);
            Assert.Empty(vi.BlockDiagram.Nodes.OfType<CaseStructure>());
        }

        [Fact]
        public void InvariantCodeMovesOutOfAWhileLoopAndOnlyTheIndexDependentNodeStays()
        {
            var vi = VirtualInstrument.Create();
            var loop = WhileLoop.Create(vi.BlockDiagram, LoopConditionType.StopIfTrue);
            var outside = Constant.Create(vi.BlockDiagram, 2.0, BuiltinDataType.Double);
            var increment = IncrementPrimitive.Create(loop.Diagram);
            var negate = NegatePrimitive.Create(loop.Diagram);
            var add = AddPrimitive.Create(loop.Diagram);
            outside.OutputTerminal.WireTo(increment.Terminals.Single(Terminal.IsInput));
            increment.Terminals.Single(Terminal.IsOutput).WireTo(negate.Terminals.Single(Terminal.IsInput));
            negate.Terminals.Single(Terminal.IsOutput).WireTo(add.XTerminal);
            // Only the add reads the loop index, which changes every iteration; increment and
            // negate depend only on the outer constant.
            loop.LoopIndex.GetInnerTerminal(0, 0).WireTo(add.YTerminal);

            Run(new LoopInvariantCodeMotion(), vi);

            // Both nodes of the invariant chain are now on the block diagram, keeping their order:
            // increment still feeds negate.
            Assert.Same(vi.BlockDiagram, increment.ParentDiagram);
            Assert.Same(vi.BlockDiagram, negate.ParentDiagram);
            Assert.Same(loop.Diagram, add.ParentDiagram);
            // The hoisted chain reads the outer constant directly; its result enters the loop through a tunnel.
            Assert.Same(outside.OutputTerminal, Terminal.GetImmediateSourceTerminal(increment.Terminals.Single(Terminal.IsInput)));
            var into = (Tunnel)Terminal.GetImmediateSourceTerminal(add.XTerminal).ParentNode;
            Assert.Same(negate.Terminals.Single(Terminal.IsOutput), Terminal.GetImmediateSourceTerminal(into.GetOuterTerminal(0)));
            var marking = vi.GetNamedSparseAttributeToken<bool>("DFIRTransformSemanticAnalysisNodeMarkingToken");
            // Every border node of the loop carries the mark, including the tunnel the pass
            // created and the ones the loop already had.
            Assert.True(loop.BorderNodes.All(b => b.GetAttribute(marking)));
        }

        [Fact]
        public void InvariantCodeStaysInAForLoopUntilTheZeroCountGateHasWrappedIt()
        {
            var vi = VirtualInstrument.Create();
            var loop = ForLoop.Create(vi.BlockDiagram);
            Constant.Create(vi.BlockDiagram, 3, BuiltinDataType.Int32).OutputTerminal.WireTo(loop.LoopMax.GetOuterTerminal(0));
            var outside = Constant.Create(vi.BlockDiagram, 2.0, BuiltinDataType.Double);
            var increment = IncrementPrimitive.Create(loop.Diagram);
            outside.OutputTerminal.WireTo(increment.Terminals.Single(Terminal.IsInput));

            // With no gate, the increment stays in the loop even though the count is a constant 3.
            Run(new LoopInvariantCodeMotion(), vi);
            Assert.Same(loop.Diagram, increment.ParentDiagram);

            // Gated, the loop may run no iteration only inside the case, so the code moves to the case's diagram.
            Run(new ForLoopHandleZeroNTransform(), vi);
            Run(new LoopInvariantCodeMotion(), vi);
            // The increment lands in the case diagram that now holds the loop, not on the block
            // diagram.
            Assert.Same(loop.ParentDiagram, increment.ParentDiagram);
            Assert.IsType<CaseStructure>(loop.ParentDiagram.ParentStructure);
        }
    }
}
