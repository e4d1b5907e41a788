/*
 * The constructor gives the frame two single-precision input tunnels fed by the constants 3 and 4,
 * and the equations name them A and B. Build parses an equation into a tree and hands it, with
 * those tunnels, to the translator. The translator adds primitives to the frame's diagram and
 * returns the output terminal of the last one. Source walks back from an input terminal to the
 * node that feeds it, and the tests use it to check the wiring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.SemanticAnalysis;
using NationalInstruments.SourceModel.DataTypes;
using VirtualMachine.TextCompiler;
using Xunit;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation.Tests
{
    /// <summary>
    /// An equation block's text, parsed by the text compiler and built into the frame that replaces the block, as the
    /// builder does: the variables A to D are the frame's tunnels in order, each operator one primitive.
    /// </summary>
    public class EquationTests
    {
        private readonly VirtualInstrument _vi = VirtualInstrument.Create();
        private readonly FlatSequenceFrame _frame;
        private readonly List<BorderNode> _variables = new List<BorderNode>();

        public EquationTests()
        {
            _frame = FlatSequenceFrame.Create(_vi.BlockDiagram);
            foreach (float value in new[] { 3f, 4f })
            {
                var tunnel = _frame.CreateTunnel(Direction.Input, TunnelIndexingMode.NonIndexing, BuiltinDataType.Single, BuiltinDataType.Single);
                Constant.Create(_vi.BlockDiagram, value).OutputTerminal.WireTo(tunnel.GetOuterTerminal(0));
                _variables.Add(tunnel);
            }
        }

        /// <summary>
        /// A fresh translator on each call over the same two tunnels; a variable or function it
        /// cannot resolve throws NotImplementedException.
        /// </summary>
        private Terminal Build(string text) => new AstToDFIR(_frame.Diagram, _variables).ToDFIR(new Parser().BuildAst(text));

        /// <summary>
        /// Steps from the input over the node it connects to directly, which must have exactly one
        /// input, to the node feeding that input; Single throws otherwise.
        /// </summary>
        private static Node Source(Terminal input) => input.ConnectedTerminal.ParentNode.Terminals.Single(Terminal.IsInput).ConnectedTerminal.ParentNode;

        [Fact]
        public void AnEquationBecomesOnePrimitivePerOperatorWiredFromItsVariablesAndNumbers()
        {
            // The lowercase b still resolves to the second tunnel, as the assertion on the
            // multiply's Y input checks.
            var result = Build("(A + 2) * b");
            // Wiring the result to an output tunnel gives it a destination before semantic
            // analysis runs.
            var output = _frame.CreateTunnel(Direction.Output, TunnelIndexingMode.NonIndexing, BuiltinDataType.Single, BuiltinDataType.Single);
            result.WireTo(output.GetInnerTerminal(0, 0));

            var multiply = Assert.IsType<MultiplyPrimitive>(result.ParentNode);
            var add = Assert.IsType<AddPrimitive>(Source(multiply.XTerminal));
            Assert.Same(_variables[0], Source(add.XTerminal));
            Assert.Equal(2f, Assert.IsType<Constant>(Source(add.YTerminal)).Value);
            Assert.Same(_variables[1], Source(multiply.YTerminal));
            var analyzer = new SemanticAnalyzer(_vi, new VirtualInstrumentHarness.AnalyzerTarget());
            analyzer.CheckSemantics();
            Assert.False(analyzer.AnyErrors());
            Assert.Same(BuiltinDataType.Single, result.DataType);
        }

        [Fact]
        public void ARemainderGivesTheRemainderAndAnUnknownVariableOrFunctionIsRefused()
        {
            var remainder = Build("B % A");
            Assert.Same(((QuotientAndRemainderPrimitive)remainder.ParentNode).RemainderTerminal, remainder);

            // Only two tunnels exist, so E names no variable, and sign is refused as a function.
            Assert.Throws<NotImplementedException>(() => Build("A + E"));
            Assert.Throws<NotImplementedException>(() => Build("sign(A)"));
        }
    }
}
