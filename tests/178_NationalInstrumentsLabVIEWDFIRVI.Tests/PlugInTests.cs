/*
 * A test block that supplies its own decomposition, and on request its own type propagation, is
 * wired between a 2.5 literal and a double data accessor. It is then translated, analyzed and
 * reflected back through the shared harness. Without type propagation the translator replaces the
 * block with the negation its Decompose scripts. With it, the translator keeps a plug-in node
 * whose output type comes from DoTypePropagation. Both tests end with the block's model output
 * typed as double.
 */
using System;
using System.Linq;
using NationalInstruments.LabVIEW.Compiler.Interfaces;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using Xunit;
using static NationalInstruments.LabVIEW.DFIRVIModelTranslation.Tests.VirtualInstrumentHarness;
using Dfir = NationalInstruments.LabVIEW.DFIR;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation.Tests
{
    /// <summary>
    /// A node that a plug-in compiles itself (the program that loads the plug-in hands its nodes in): translated to a
    /// plug-in node whose terminals keep the model terminals' directions, then either decomposed into the nodes its
    /// plug-in scripts or typed by the plug-in's own type propagation.
    /// </summary>
    public sealed class PlugInTests : IDisposable
    {
        /// <summary>
        /// A new harness for each test, disposed by xUnit through Dispose after each one.
        /// </summary>
        private readonly VirtualInstrumentHarness _harness = new VirtualInstrumentHarness();

        public void Dispose() => _harness.Dispose();

        /// <summary>A plug-in block: "in" and "out", compiled to one negation between them.</summary>
        private sealed class NegateBlock : Node, IDFIRPlugInProvider, Dfir.IDecomposeImplementation, Dfir.ITypePropagationImplementation
        {
            private readonly bool _typesItself;

            public NegateBlock(bool typesItself)
            {
                _typesItself = typesItself;
                // Both terminals start as Void, and their names are what Decompose and
                // DoTypePropagation look them up by.
                Terminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.Void, "in", PrimitiveGeometries.Input1TerminalGeometry));
                Terminals.Add(new NodeTerminal(Direction.Output, BuiltinDataType.Void, "out", PrimitiveGeometries.Output1TerminalGeometry));
                Width = 28;
                Height = 28;
            }

            public Dfir.IDecomposeImplementation GetDecomposeImplementation() => this;

            /// <summary>
            /// Returning null here sends the translator down the decomposition path, as the first
            /// test checks.
            /// </summary>
            public Dfir.ITypePropagationImplementation GetTypePropagationImplementation() => _typesItself ? this : null;

            public bool SynchronizeAtNodeBoundaries => false;

            /// <summary>
            /// Associating by name ties the block's in and out terminals to the negation's single
            /// input and output, so the model's wires reach the new node.
            /// </summary>
            public void Decompose(Dfir.Diagram diagram, Dfir.PluginNodeTerminalAssociator terminalAssociator)
            {
                var negate = Dfir.NegatePrimitive.Create(diagram);
                terminalAssociator.AssociateTerminalByName("in", negate.Terminals.Single(Dfir.Terminal.IsInput));
                terminalAssociator.AssociateTerminalByName("out", negate.Terminals.Single(Dfir.Terminal.IsOutput));
            }

            public void DoTypePropagation(Dfir.PluginNode node, Dfir.ITypePropagationAccessor typePropagationAccessor)
            {
                // The input types must be pulled first, since in has no type until then; out then
                // copies it, which is double for the 2.5 literal.
                typePropagationAccessor.PullInputTypes(node);
                node.GetTerminalByName("out").DataType = node.GetTerminalByName("in").DataType;
            }
        }

        /// <summary>
        /// Places the literal, the block and the accessor left to right, sets the literal's value
        /// and creates the accessor inside one edit, then joins them with two wires.
        /// </summary>
        private NegateBlock Wired(bool typesItself)
        {
            var vi = _harness.VI;
            var literal = _harness.Add(vi.BlockDiagram, new Literal(), 10, 40);
            var block = _harness.Add(vi.BlockDiagram, new NegateBlock(typesItself), 120, 40);
            DataAccessor result = null;
            _harness.Edit(() =>
            {
                literal.Data = 2.5;
                result = DataAccessor.Create(vi, vi.BlockDiagram, "result", BuiltinDataType.Double, false, 0.0, 0.0);
                result.Left = 240;
                result.Top = 40;
            });
            _harness.Wire(literal.OutputTerminal, Input(block));
            _harness.Wire(Output(block), result.WireableTerminals.Single());
            return block;
        }

        [Fact]
        public void APlugInWithoutTypePropagationIsReplacedByTheNodesItScriptsAndItsOutputTakesTheirType()
        {
            var block = Wired(typesItself: false);

            var builder = _harness.Translate();

            var diagram = builder.DFIRVI.BlockDiagram;
            Assert.Empty(diagram.Nodes.OfType<Dfir.PluginNode>());
            var negate = diagram.Nodes.OfType<Dfir.NegatePrimitive>().Single();
            // Two hops back from the negation's input, over the node in between, lead to the
            // literal's constant.
            Assert.IsType<Dfir.Constant>(negate.Terminals.Single(Dfir.Terminal.IsInput).ConnectedTerminal.ParentNode
                .Terminals.Single(Dfir.Terminal.IsInput).ConnectedTerminal.ParentNode);
            var analyzer = Analyze(builder);
            Assert.False(analyzer.AnyErrors());

            // Reflect carries the analysis back to the model, where the block's output type is
            // then read.
            _harness.Reflect(builder, analyzer);

            Assert.Same(BuiltinDataType.Double, Output(block).DataType);
            Assert.Empty(_harness.TypePropagationMessages);
        }

        [Fact]
        public void APlugInThatTypesItselfStaysAPlugInNodeWithTheModelsDirectionsAndIsTypedByItsPlugIn()
        {
            var block = Wired(typesItself: true);

            var builder = _harness.Translate();

            // The builder's map leads from the model block to the node it became.
            var plugIn = Assert.IsType<Dfir.PluginNode>(builder.Map.GetDFIRNode(block));
            Assert.Equal(Dfir.Direction.Input, plugIn.GetTerminalByName("in").Direction);
            Assert.Equal(Dfir.Direction.Output, plugIn.GetTerminalByName("out").Direction);
            var analyzer = Analyze(builder);
            Assert.False(analyzer.AnyErrors());
            // DoTypePropagation types the plug-in node's output by copying the literal's double
            // type from its input.
            Assert.Same(BuiltinDataType.Double, plugIn.GetTerminalByName("out").DataType);

            _harness.Reflect(builder, analyzer);

            Assert.Same(BuiltinDataType.Double, Output(block).DataType);
        }
    }
}
