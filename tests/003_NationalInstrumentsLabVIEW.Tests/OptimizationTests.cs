/*
 * Checks DeadCodeElimination and Inlining on small VIs. EliminateDeadCode sorts the diagrams into
 * execution order before running elimination, and Write creates data-item writes that serve as the
 * sinks that keep code alive. For inlining, Cache serves the VI built by SubVI under its name, and
 * Call places a two-terminal MethodCall to "sub" whose output feeds a negate. The inlining tests
 * check that a call to a reentrant subVI is replaced by three frames chained by order connections,
 * and that a call to a non-reentrant one is kept.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.Compiler.Interfaces;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.DFIR.Transforms.Optimization;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.DataTypes;
using Xunit;
using Direction = NationalInstruments.LabVIEW.DFIR.Direction;

namespace NationalInstruments.LabVIEW.Tests
{
    /// <summary>
    /// The optimizations of the schedules: dead code elimination and the inlining of reentrant subVIs.
    /// </summary>
    public class OptimizationTests
    {
        private static void Run(IDFIRTransform transform, VirtualInstrument vi) => transform.Execute(vi);

        /// <summary>Dead code elimination walks each diagram from its sinks back: the diagrams are in execution order, as semantic analysis leaves them.</summary>
        private static void EliminateDeadCode(VirtualInstrument vi)
        {
            // Sorting has to come first, since elimination relies on the diagrams being in
            // execution order.
            new ExecutionOrderSortingVisitor(vi).SortVI();
            Run(new DeadCodeElimination(), vi);
        }

        /// <summary>Writes a data item: a side effect, so it always stays.</summary>
        private static DataAccessor Write(Diagram diagram, VirtualInstrument vi, string name)
        {
            // Direction.Input makes the accessor take a value in, so its Terminal is the one a
            // wire writes into.
            return DataAccessor.Create(diagram, vi.CreateDataItem(name, BuiltinDataType.Double), Direction.Input);
        }

        [Fact]
        public void DeadCodeGoesWithItsWiresAndTheOrderThatRanThroughItStays()
        {
            var vi = VirtualInstrument.Create();
            var first = Write(vi.BlockDiagram, vi, "first");
            var last = Write(vi.BlockDiagram, vi, "last");
            var unused = Constant.Create(vi.BlockDiagram, 1.0, BuiltinDataType.Double);
            var dead = IncrementPrimitive.Create(vi.BlockDiagram);
            unused.OutputTerminal.WireTo(dead.Terminals.Single(Terminal.IsInput));
            Node.CreateOrderConnection(first, dead);
            // The dead increment sits between first and last in the order chain; removing it must
            // still leave first ordered before last.
            Node.CreateOrderConnection(dead, last);
            var used = Constant.Create(vi.BlockDiagram, 2.0, BuiltinDataType.Double);
            var live = NegatePrimitive.Create(vi.BlockDiagram);
            used.OutputTerminal.WireTo(live.Terminals.Single(Terminal.IsInput));
            // Because live feeds a write, both live and the constant behind it survive.
            live.Terminals.Single(Terminal.IsOutput).WireTo(last.Terminal);

            EliminateDeadCode(vi);

            Assert.DoesNotContain(dead, vi.BlockDiagram.Nodes);
            Assert.DoesNotContain(unused, vi.BlockDiagram.Nodes);
            Assert.Contains(first, vi.BlockDiagram.Nodes);
            Assert.Contains(live, vi.BlockDiagram.Nodes);
            Assert.Contains(used, vi.BlockDiagram.Nodes);
            // Two wires remain, constant to negate and negate to last; the wire into the dead
            // increment was removed with it.
            Assert.Equal(2, vi.BlockDiagram.Nodes.OfType<Wire>().Count());
            Assert.Contains(last, first.OrderDownstreamNodes);
        }

        [Fact]
        public void UnusedBordersOfALiveLoopGoButAnIndexingInputOfAForLoopStays()
        {
            var vi = VirtualInstrument.Create();
            var loop = ForLoop.Create(vi.BlockDiagram);
            // The write inside the loop is a side effect, so the loop itself stays alive.
            Write(loop.Diagram, vi, "effect");
            var array = Constant.Create(vi.BlockDiagram, new[] { 1.0 }, BuiltinDataType.DoubleArray1D);
            var scalar = Constant.Create(vi.BlockDiagram, 1.0, BuiltinDataType.Double);
            // Nothing inside reads this tunnel, yet it stays: its array's size bounds the
            // iteration count, the way ForLoopWireNTransform folds it into LoopMax.
            var indexing = loop.CreateTunnel(Direction.Input, TunnelIndexingMode.Indexing, BuiltinDataType.DoubleArray1D, BuiltinDataType.Double);
            array.OutputTerminal.WireTo(indexing.GetOuterTerminal(0));
            var plain = loop.CreateTunnel(Direction.Input, TunnelIndexingMode.NonIndexing, BuiltinDataType.Double, BuiltinDataType.Double);
            scalar.OutputTerminal.WireTo(plain.GetOuterTerminal(0));
            var output = loop.CreateTunnel(Direction.Output, TunnelIndexingMode.NonIndexing, BuiltinDataType.Double, BuiltinDataType.Double);
            // The output tunnel's outer terminal goes nowhere, so both the tunnel and the constant
            // feeding it go.
            Constant.Create(loop.Diagram, 3.0, BuiltinDataType.Double).OutputTerminal.WireTo(output.GetInnerTerminal(0, 0));
            var unusedRegister = loop.CreateShiftRegister(BuiltinDataType.Double, 1);
            var usedRegister = loop.CreateShiftRegister(BuiltinDataType.Double, 1);
            var sink = Write(vi.BlockDiagram, vi, "sink");
            // Only this register's right half is read outside, and the assertions show each pair
            // is kept or removed as a whole, both halves together.
            usedRegister.AssociatedRightShiftRegister.GetOuterTerminal(0).WireTo(sink.Terminal);

            EliminateDeadCode(vi);

            Assert.Contains(loop, vi.BlockDiagram.Nodes);
            Assert.Contains(indexing, loop.BorderNodes);
            Assert.DoesNotContain(plain, loop.BorderNodes);
            Assert.DoesNotContain(scalar, vi.BlockDiagram.Nodes);
            Assert.DoesNotContain(output, loop.BorderNodes);
            Assert.Empty(loop.Diagram.Nodes.OfType<Constant>());
            Assert.DoesNotContain(unusedRegister, loop.BorderNodes);
            Assert.DoesNotContain(unusedRegister.AssociatedRightShiftRegister, loop.BorderNodes);
            Assert.Contains(usedRegister, loop.BorderNodes);
            Assert.Contains(usedRegister.AssociatedRightShiftRegister, loop.BorderNodes);
        }

        private sealed class Cache : ICompileCache
        {
            /// <summary>
            /// Keyed by VI name; a test can replace the entry between runs to change which subVI a
            /// call reaches.
            /// </summary>
            public readonly Dictionary<string, VirtualInstrument> VIs = new Dictionary<string, VirtualInstrument>();
            /// <summary>
            /// Returns null for a name not in the dictionary.
            /// </summary>
            public VirtualInstrument GetSourceDFIRFor(string viName) => VIs.TryGetValue(viName, out var vi) ? vi : null;
        }

        /// <summary>y = x + count, with x and y on the connector pane and count a local item defaulting to 5.</summary>
        private static VirtualInstrument SubVI(bool reentrant)
        {
            var sub = VirtualInstrument.Create();
            sub.Name = "sub";
            sub.IsReentrant = reentrant;
            // x is the connector-pane input with default 0.0 and y the output; count has default
            // 5.0 and no connector-pane configuration, so it is local to the subVI.
            var x = sub.CreateDataItem("x", BuiltinDataType.Double, 0.0, false, 0, false, new DataItemBindingInfo[0], DataItemConnectorPaneConfiguration.Input, 0);
            var y = sub.CreateDataItem("y", BuiltinDataType.Double, 0.0, false, 0, false, new DataItemBindingInfo[0], DataItemConnectorPaneConfiguration.Output, 0);
            var count = sub.CreateDataItem("count", BuiltinDataType.Double, 5.0, false, 0, false, new DataItemBindingInfo[0]);
            var add = AddPrimitive.Create(sub.BlockDiagram);
            // Output-direction accessors read the items, so the body computes y = x + count.
            DataAccessor.Create(sub.BlockDiagram, x, Direction.Output).Terminal.WireTo(add.XTerminal);
            DataAccessor.Create(sub.BlockDiagram, count, Direction.Output).Terminal.WireTo(add.YTerminal);
            add.XPlusYTerminal.WireTo(DataAccessor.Create(sub.BlockDiagram, y, Direction.Input).Terminal);
            return sub;
        }

        private static MethodCall Call(Diagram diagram, Constant argument, out NegatePrimitive result)
        {
            // The qualified name "sub" matches both the cache key and the subVI's Name; the call
            // has two terminals, the argument first and the result second.
            var call = MethodCall.Create(diagram, new IMethodBase[0], 2, new QualifiedName("sub"));
            call.Terminals[0].Direction = Direction.Input;
            call.Terminals[1].Direction = Direction.Output;
            // A null argument leaves the input unwired, which the second inlining test uses.
            argument?.OutputTerminal.WireTo(call.Terminals[0]);
            result = NegatePrimitive.Create(diagram);
            call.Terminals[1].WireTo(result.Terminals.Single(Terminal.IsInput));
            return call;
        }

        [Fact]
        public void AReentrantSubVIIsCopiedBetweenAFrameThatWritesItsInputsAndOneThatReadsItsOutputs()
        {
            var vi = VirtualInstrument.Create();
            var argument = Constant.Create(vi.BlockDiagram, 2.0, BuiltinDataType.Double);
            var call = Call(vi.BlockDiagram, argument, out var result);
            var cache = new Cache();
            cache.VIs["sub"] = SubVI(reentrant: true);

            // The second argument returns true for whatever it is given, so nothing is excluded
            // from inlining on that account.
            Run(new Inlining(cache, c => true), vi);

            Assert.DoesNotContain(call, vi.BlockDiagram.Nodes);
            var frames = vi.BlockDiagram.Nodes.OfType<Frame>().ToList();
            Assert.Equal(3, frames.Count);
            Frame before = frames.Single(f => f.OrderUpstreamNodes.Count == 0), body = before.OrderDownstreamNodes.Cast<Frame>().Single(),
                after = body.OrderDownstreamNodes.Cast<Frame>().Single();
            Assert.Single(body.Diagram.Nodes.OfType<AddPrimitive>());
            // The argument is written into the copy of x before the body; the result is read from y after it.
            var writeX = before.Diagram.Nodes.OfType<DataAccessor>().Single(a => a.DataItem.Name == "x");
            Assert.Equal(Direction.Input, writeX.Terminal.Direction);
            Assert.Same(argument.OutputTerminal, Terminal.GetUltimateSourceTerminal(writeX.Terminal));
            var readY = (DataAccessor)Terminal.GetUltimateSourceTerminal(result.Terminals.Single(Terminal.IsInput)).ParentNode;
            Assert.Same(after.Diagram, readY.ParentDiagram);
            Assert.Equal("y", readY.DataItem.Name);
            // The local item is reset to its default before every inlined call.
            var resetCount = before.Diagram.Nodes.OfType<DataAccessor>().Single(a => a.DataItem.Name == "count");
            // 5.0 is count's default, written again in the first frame before each inlined call.
            Assert.Equal(5.0, ((Constant)Terminal.GetImmediateSourceTerminal(resetCount.Terminal).ParentNode).Value);
        }

        [Fact]
        public void AnUnwiredInputIsResetToItsDefaultAndANonReentrantSubVIStaysACall()
        {
            var vi = VirtualInstrument.Create();
            var call = Call(vi.BlockDiagram, null, out _);
            var cache = new Cache();
            cache.VIs["sub"] = SubVI(reentrant: true);

            Run(new Inlining(cache, c => true), vi);

            Assert.DoesNotContain(call, vi.BlockDiagram.Nodes);
            var before = vi.BlockDiagram.Nodes.OfType<Frame>().Single(f => f.OrderUpstreamNodes.Count == 0);
            var resetX = before.Diagram.Nodes.OfType<DataAccessor>().Single(a => a.DataItem.Name == "x");
            // With no argument wired, x is written with its default of 0.0 instead.
            Assert.Equal(0.0, ((Constant)Terminal.GetImmediateSourceTerminal(resetX.Terminal).ParentNode).Value);

            var other = VirtualInstrument.Create();
            var kept = Call(other.BlockDiagram, Constant.Create(other.BlockDiagram, 2.0, BuiltinDataType.Double), out _);
            // The same subVI, now not reentrant, replaces the cache entry; the call on the other
            // VI stays and no frames are created.
            cache.VIs["sub"] = SubVI(reentrant: false);
            Run(new Inlining(cache, c => true), other);
            Assert.Contains(kept, other.BlockDiagram.Nodes);
            Assert.Empty(other.BlockDiagram.Nodes.OfType<Frame>());
        }
    }
}
