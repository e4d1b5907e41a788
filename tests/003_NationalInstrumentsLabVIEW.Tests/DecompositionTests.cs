/*
 * Checks that the plug-in node decomposition and the polymorphic decomposition rewrite a block
 * diagram as expected: each test builds a small graph, runs one transform through Run, then
 * follows wires, parents and order connections to see what replaced the original node.
 * IncrementBody and NestedPluginBody are the implementations handed to PluginNode.Create by
 * CreatePlugin. When the transform calls their Decompose, they script replacement nodes onto the
 * diagram it passes and map the plug-in's "in" and "out" terminals onto them through the
 * associator. IncrementBody records each increment it creates, so a test can find the nodes the
 * transform produced. Markings are checked only in tests that create the sparse bool token under
 * Marking before running the transform.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition;
using NationalInstruments.LabVIEW.DFIRTransforms;
using NationalInstruments.SourceModel.DataTypes;
using Xunit;
using Direction = NationalInstruments.LabVIEW.DFIR.Direction;

namespace NationalInstruments.LabVIEW.Tests
{
    /// <summary>
    /// The decompositions that rewrite a VI's graph before code generation: plug-in nodes replaced by the
    /// nodes their implementations script, polymorphic array primitives exploded into For loops.
    /// </summary>
    public class DecompositionTests
    {
        /// <summary>
        /// Tests that check markings create the bool token under this name on the VI before running
        /// a transform; the second plug-in test never creates it and asserts the VI has no such
        /// token afterwards.
        /// </summary>
        private const string Marking = DFIRTransformNodeMarkingToken.TokenName;

        /// <summary>A plug-in's scripted body: one increment between its "in" and "out" terminals (or only its input).</summary>
        private sealed class IncrementBody : IDecomposeImplementation
        {
            /// <summary>
            /// Returned as SynchronizeAtNodeBoundaries: with true the first test finds the body
            /// wrapped in a Frame, and with false the second and third find it rewired directly
            /// onto the block diagram.
            /// </summary>
            private readonly bool _synchronize;
            /// <summary>
            /// When false, only "in" is mapped, which leaves "out" free to be paired with "in"
            /// through AssociateInputWithOutputTerminalByName, as the in/out pair test does.
            /// </summary>
            private readonly bool _associateOutput;
            /// <summary>
            /// Each increment Decompose created, in call order; tests call Single on it, so they
            /// expect each body to be decomposed exactly once.
            /// </summary>
            public readonly List<IncrementPrimitive> Created = new List<IncrementPrimitive>();

            public IncrementBody(bool synchronize, bool associateOutput = true)
            {
                _synchronize = synchronize;
                _associateOutput = associateOutput;
            }

            public bool SynchronizeAtNodeBoundaries => _synchronize;

            /// <summary>
            /// The increment goes on whichever diagram the transform supplies; the first test shows
            /// that with synchronization this is the new frame's diagram, not the block diagram.
            /// </summary>
            public void Decompose(Diagram diagram, PluginNodeTerminalAssociator terminalAssociator)
            {
                var increment = IncrementPrimitive.Create(diagram);
                Created.Add(increment);
                // An increment has one input and one output terminal, so Single succeeds; the
                // names "in" and "out" must match those CreatePlugin gave the plug-in.
                terminalAssociator.AssociateTerminalByName("in", increment.Terminals.Single(Terminal.IsInput));
                if (_associateOutput)
                {
                    terminalAssociator.AssociateTerminalByName("out", increment.Terminals.Single(Terminal.IsOutput));
                }
            }
        }

        /// <summary>A decomposition that scripts another plug-in node in its own place.</summary>
        private sealed class NestedPluginBody : IDecomposeImplementation
        {
            /// <summary>
            /// Must be set before the transform runs, because Decompose hands it to CreatePlugin as
            /// the nested plug-in's own body.
            /// </summary>
            public IDecomposeImplementation Inner;
            public bool SynchronizeAtNodeBoundaries => false;

            public void Decompose(Diagram diagram, PluginNodeTerminalAssociator terminalAssociator)
            {
                // The replacement is itself a PluginNode, so the transform must also decompose
                // plug-ins that decompositions create; the second test asserts none remain.
                var nested = CreatePlugin(diagram, Inner);
                terminalAssociator.AssociateTerminalByName("in", nested.GetTerminalByName("in"));
                terminalAssociator.AssociateTerminalByName("out", nested.GetTerminalByName("out"));
            }
        }

        /// <summary>
        /// Creates a plug-in with terminals named "in" and "out", makes the first an input and the
        /// second an output, and types both Double so they can take the Double constant and feed
        /// the negate.
        /// </summary>
        private static PluginNode CreatePlugin(Diagram diagram, IDecomposeImplementation body)
        {
            var plugin = PluginNode.Create(diagram, body, null, new[] { "in", "out" });
            var input = plugin.GetTerminalByName("in");
            var output = plugin.GetTerminalByName("out");
            input.Direction = Direction.Input;
            output.Direction = Direction.Output;
            input.DataType = output.DataType = BuiltinDataType.Double;
            return plugin;
        }

        /// <summary>
        /// One pass of the given transform over the whole VI.
        /// </summary>
        private static void Run(IDFIRTransform transform, VirtualInstrument vi) => transform.Execute(vi);

        [Fact]
        public void ASynchronizedPluginNodeBecomesAFrameWhoseTunnelsCarryItsWires()
        {
            var vi = VirtualInstrument.Create();
            var marking = vi.GetOrCreateNamedSparseAttributeToken<bool>(Marking);
            var body = new IncrementBody(synchronize: true);
            var plugin = CreatePlugin(vi.BlockDiagram, body);
            var source = Constant.Create(vi.BlockDiagram, 1.0, BuiltinDataType.Double);
            var sink = NegatePrimitive.Create(vi.BlockDiagram);
            source.OutputTerminal.WireTo(plugin.GetTerminalByName("in"));
            // Source and sink give the test fixed endpoints, so it can trace the connections
            // through whatever replaces the plug-in.
            plugin.GetTerminalByName("out").WireTo(sink.Terminals.Single(Terminal.IsInput));

            Run(new PluginNodeDecomposition(), vi);

            Assert.DoesNotContain(plugin, vi.BlockDiagram.Nodes);
            var frame = vi.BlockDiagram.Nodes.OfType<Frame>().Single();
            var increment = body.Created.Single();
            Assert.Same(frame.Diagram, increment.ParentDiagram);
            // One tunnel carries the source's wire into the frame and the other carries the
            // increment's result out to the sink.
            Assert.Equal(2, frame.Tunnels.Count);
            // The ultimate source is needed because a tunnel now sits between the source and the
            // increment.
            Assert.Same(source.OutputTerminal, Terminal.GetUltimateSourceTerminal(increment.Terminals.Single(Terminal.IsInput)));
            Assert.Same(increment.Terminals.Single(Terminal.IsOutput), Terminal.GetUltimateSourceTerminal(sink.Terminals.Single(Terminal.IsInput)));
            // What the decomposition added is marked, down to the nodes inside the frame.
            Assert.True(frame.GetAttribute(marking) && increment.GetAttribute(marking));
            // The constant existed before the run, so it carries no mark.
            Assert.False(source.GetAttribute(marking));
        }

        [Fact]
        public void AnUnsynchronizedPluginNodeIsRewiredInPlaceAndItsNestedPluginsAreDecomposedToo()
        {
            var vi = VirtualInstrument.Create();
            var inner = new IncrementBody(synchronize: false);
            var plugin = CreatePlugin(vi.BlockDiagram, new NestedPluginBody { Inner = inner });
            var source = Constant.Create(vi.BlockDiagram, 1.0, BuiltinDataType.Double);
            var sink = NegatePrimitive.Create(vi.BlockDiagram);
            source.OutputTerminal.WireTo(plugin.GetTerminalByName("in"));
            plugin.GetTerminalByName("out").WireTo(sink.Terminals.Single(Terminal.IsInput));

            Run(new PluginNodeDecomposition(), vi);

            // No marking token on the VI: nothing is marked, and nothing fails for it.
            Assert.False(vi.HasNamedBaseAttributeToken(Marking));
            // Both the outer plug-in and the one its body scripted are gone.
            Assert.Empty(vi.BlockDiagram.Nodes.OfType<PluginNode>());
            var increment = inner.Created.Single();
            Assert.Same(vi.BlockDiagram, increment.ParentDiagram);
            // The immediate source is enough: with no frame there is no tunnel between the
            // constant and the increment.
            Assert.Same(source.OutputTerminal, Terminal.GetImmediateSourceTerminal(increment.Terminals.Single(Terminal.IsInput)));
            Assert.Same(increment.Terminals.Single(Terminal.IsOutput), Terminal.GetImmediateSourceTerminal(sink.Terminals.Single(Terminal.IsInput)));
        }

        [Fact]
        public void AnInOutPairPassesTheInputsSourceThroughOrAVoidConstantWhenTheInputIsUnwired()
        {
            var vi = VirtualInstrument.Create();
            // With associateOutput false, the body gives "out" no terminal; the pairing on the
            // next line makes "out" pass through whatever feeds "in".
            var wired = CreatePlugin(vi.BlockDiagram, new IncrementBody(synchronize: false, associateOutput: false));
            // The pairing is set on the plug-in's associator before Run, so the transform sees it
            // when it decomposes this node.
            wired.GetTerminalAssociator().AssociateInputWithOutputTerminalByName("in", "out");
            var source = Constant.Create(vi.BlockDiagram, 1.0, BuiltinDataType.Double);
            var sink = NegatePrimitive.Create(vi.BlockDiagram);
            source.OutputTerminal.WireTo(wired.GetTerminalByName("in"));
            wired.GetTerminalByName("out").WireTo(sink.Terminals.Single(Terminal.IsInput));
            var unwired = CreatePlugin(vi.BlockDiagram, new IncrementBody(synchronize: false, associateOutput: false));
            unwired.GetTerminalAssociator().AssociateInputWithOutputTerminalByName("in", "out");
            var otherSink = NegatePrimitive.Create(vi.BlockDiagram);
            // Nothing is wired to this plug-in's "in", so "out" has no source to pass through; the
            // test expects a Void constant to feed otherSink instead.
            unwired.GetTerminalByName("out").WireTo(otherSink.Terminals.Single(Terminal.IsInput));

            Run(new PluginNodeDecomposition(), vi);

            Assert.Same(source.OutputTerminal, Terminal.GetImmediateSourceTerminal(sink.Terminals.Single(Terminal.IsInput)));
            // The cast throws if anything other than a Constant now feeds otherSink.
            var placeholder = (Constant)Terminal.GetImmediateSourceTerminal(otherSink.Terminals.Single(Terminal.IsInput)).ParentNode;
            Assert.Same(BuiltinDataType.Void, placeholder.OutputTerminal.DataType);
            Assert.Empty(vi.BlockDiagram.Nodes.OfType<PluginNode>());
        }

        [Fact]
        public void AnArrayAddIsExplodedIntoAForLoopThatIndexesTheArraysAndKeepsItsOrder()
        {
            var vi = VirtualInstrument.Create();
            var marking = vi.GetOrCreateNamedSparseAttributeToken<bool>(Marking);
            var add = AddPrimitive.Create(vi.BlockDiagram);
            // An array X with a scalar Y and an array result makes this add polymorphic; the
            // explode pass splits it into one add per element.
            add.XTerminal.DataType = BuiltinDataType.DoubleArray1D;
            add.YTerminal.DataType = BuiltinDataType.Double;
            add.XPlusYTerminal.DataType = BuiltinDataType.DoubleArray1D;
            var array = Constant.Create(vi.BlockDiagram, new[] { 1.0, 2.0 }, BuiltinDataType.DoubleArray1D);
            var scalar = Constant.Create(vi.BlockDiagram, 3.0, BuiltinDataType.Double);
            var sink = NegatePrimitive.Create(vi.BlockDiagram);
            array.OutputTerminal.WireTo(add.XTerminal);
            scalar.OutputTerminal.WireTo(add.YTerminal);
            add.XPlusYTerminal.WireTo(sink.Terminals.Single(Terminal.IsInput));
            var before = IncrementPrimitive.Create(vi.BlockDiagram);
            // After the run the order connection is expected on the loop and no longer on the add.
            Node.CreateOrderConnection(before, add);
            var scalarAdd = AddPrimitive.Create(vi.BlockDiagram);
            // This add is left with its default terminal types, so it serves as the control that
            // stays on the block diagram.
            scalar.OutputTerminal.WireTo(scalarAdd.XTerminal);

            Run(new PolymorphicDecomposition(), vi);

            // The add itself is moved: its new diagram belongs to a For loop that sits on the
            // block diagram.
            var loop = (ForLoop)add.ParentDiagram.ParentStructure;
            Assert.Same(vi.BlockDiagram, loop.ParentDiagram);
            Assert.Same(vi.BlockDiagram, scalarAdd.ParentDiagram);
            Assert.Equal(new Node[] { before }, loop.OrderUpstreamNodes.ToArray());
            Assert.Empty(add.OrderUpstreamNodes);
            // The array goes in and comes out element by element; the scalar passes unchanged.
            var x = (Tunnel)Terminal.GetImmediateSourceTerminal(add.XTerminal).ParentNode;
            var y = (Tunnel)Terminal.GetImmediateSourceTerminal(add.YTerminal).ParentNode;
            Assert.True(x.IsAutoIndexed);
            Assert.False(y.IsAutoIndexed);
            Assert.Same(BuiltinDataType.Double, x.GetInnerTerminal(0, 0).DataType);
            // Inside the loop the tunnel gives one Double per iteration, and the add's X terminal
            // is retyped from DoubleArray1D to Double.
            Assert.Same(BuiltinDataType.Double, add.XTerminal.DataType);
            Assert.Same(array.OutputTerminal, Terminal.GetImmediateSourceTerminal(x.GetOuterTerminal(0)));
            // The one output tunnel carries each sum out and, being auto-indexed, collects the
            // sums back into an array for the sink.
            var output = loop.Tunnels.Single(BorderNode.IsOutput);
            Assert.True(output.IsAutoIndexed);
            Assert.Same(output.GetOuterTerminal(0), Terminal.GetImmediateSourceTerminal(sink.Terminals.Single(Terminal.IsInput)));
            Assert.True(loop.GetAttribute(marking) && add.GetAttribute(marking));
        }

        [Fact]
        public void AnAggregateComparisonOfArraysStaysWholeButAnElementwiseOneIsExploded()
        {
            var vi = VirtualInstrument.Create();
            var arrays = Constant.Create(vi.BlockDiagram, new[] { 1.0 }, BuiltinDataType.DoubleArray1D);
            IsEqualPrimitive whole = IsEqualPrimitive.Create(vi.BlockDiagram), elementwise = IsEqualPrimitive.Create(vi.BlockDiagram);
            // Only this compare is set to compare whole arrays; it stays on the block diagram
            // while the other is moved into a loop.
            whole.CompareAggregates = true;
            foreach (var compare in new[] { whole, elementwise })
            {
                // Both compares get array inputs, each wired twice to the same one-element array
                // constant, so the only difference between them is CompareAggregates.
                compare.XTerminal.DataType = compare.YTerminal.DataType = BuiltinDataType.DoubleArray1D;
                arrays.OutputTerminal.WireTo(compare.XTerminal);
                arrays.OutputTerminal.WireTo(compare.YTerminal);
            }

            Run(new PolymorphicDecomposition(), vi);

            Assert.Same(vi.BlockDiagram, whole.ParentDiagram);
            Assert.IsType<ForLoop>(elementwise.ParentDiagram.ParentStructure);
        }
    }
}
