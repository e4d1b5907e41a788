/*
 * Small dataflow graphs are built from constants, primitives and data accessors, and
 * SemanticAnalyzer is run over them the way the compiler runs it, checking typing and the messages
 * it attaches to nodes. TestTarget supplies the target hooks: it swaps spaces for underscores in
 * compiled names, reserves the names it was given, adds no checks of its own, refuses recursion
 * and hands copy comparison to CompareDataTypes. Messages flattens the analyzer's node messages
 * into "NodeType: Severity: text" strings so a test can assert the exact wording. Each test builds
 * its graph before analysis, and the incremental test needs a full CheckSemantics before
 * PropagateTypesAfterTransforms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.SourceModel.DataTypes;
using Xunit;
using DataRange = NationalInstruments.SourceModel.Modeling.DataRange;

namespace NationalInstruments.LabVIEW.SemanticAnalysis.Tests
{
    /// <summary>
    /// The compile target the compiler hands the analyzer (192's and 048's targets): names kept, the given names
    /// reserved, copies compared by the source model's rules.
    /// </summary>
    internal sealed class TestTarget : IAnalyzerTarget
    {
        /// <summary>
        /// Returned as given; a TestTarget built with no arguments gets an empty params array and
        /// so reserves no property names.
        /// </summary>
        private readonly string[] _reserved;

        public TestTarget(params string[] reserved)
        {
            _reserved = reserved;
        }

        /// <summary>
        /// Only spaces change, so "loop count" becomes "loop_count" and every other character
        /// passes through.
        /// </summary>
        public string ConvertToValidCompiledName(string name) => name.Replace(' ', '_');

        public IEnumerable<string> GetReservedPropertyNames() => _reserved;

        /// <summary>
        /// Left empty so that the analyzer's own rules produce every message the tests see.
        /// </summary>
        public void TargetCheckNode(Node node, InternalTypePropagationVisitor typePropagationVisitor)
        {
        }

        /// <summary>
        /// Returning false tells the analyzer this target cannot compile recursive calls.
        /// </summary>
        public bool IsRecursionSupported() => false;

        /// <summary>
        /// Copy checks use the source model's own comparison, so coercion warnings and type
        /// conflicts come out as the real compiler would report them.
        /// </summary>
        public CopyCompareResult CompareTypesForCopy(IDataType sourceType, IDataType destinationType) =>
            CompareDataTypes.CompareTypesForCopy(sourceType, destinationType);
    }

    /// <summary>
    /// The analysis as the compiler runs it: a full check of a VI's dataflow graph, then the incremental pass after a
    /// transform has changed the graph.
    /// </summary>
    public class AnalysisTests
    {
        /// <summary>
        /// The severity sits between the node's type name and the message text, e.g. "AddPrimitive:
        /// Warning: ...". Passing includeWarnings as false drops warnings, which is how the first
        /// test shows that a coercion is only a warning.
        /// </summary>
        internal static string[] Messages(SemanticAnalyzer analyzer, bool includeWarnings = true) =>
            analyzer.ListAllNodeUserMessages(includeWarnings)
                .Select(p => p.Node.GetType().Name + ": " + p.Message.Severity + ": " + p.Message)
                .ToArray();

        /// <summary>
        /// Wires two constants into Add's first two input terminals and leaves the output unwired
        /// for the caller. The messages number terminals so that inputs[0] is reported as index 1
        /// and inputs[1] as index 2.
        /// </summary>
        private static AddPrimitive AddOf(Diagram diagram, object x, IDataType xType, object y, IDataType yType)
        {
            var add = AddPrimitive.Create(diagram);
            var inputs = add.Terminals.Where(Terminal.IsInput).ToArray();
            Constant.Create(diagram, x, xType).OutputTerminal.WireTo(inputs[0]);
            Constant.Create(diagram, y, yType).OutputTerminal.WireTo(inputs[1]);
            return add;
        }

        [Fact]
        public void AGoodGraphIsTypedAndOnlyTheCoercedInputIsReported()
        {
            var vi = VirtualInstrument.Create();
            // A Double 3.0 plus an Int32 2: the Int32 input is coerced to Double, so the output is
            // Double and the graph carries one warning but no error.
            var add = AddOf(vi.BlockDiagram, 3.0, BuiltinDataType.Double, 2, BuiltinDataType.Int32);
            var result = vi.CreateDataItem("result", BuiltinDataType.Double);
            // The sum is written to the Double data item "result" through an input accessor, so
            // the output has a consumer of the same type.
            add.Terminals.First(Terminal.IsOutput).WireTo(DataAccessor.Create(vi.BlockDiagram, result, Direction.Input).Terminals.Single());
            var analyzer = new SemanticAnalyzer(vi, new TestTarget());

            var viMessages = analyzer.CheckSemantics();

            Assert.False(analyzer.AnyErrors());
            Assert.False(viMessages.AnyErrorInThisNodeOrItsChildren);
            Assert.True(viMessages.AnyWarningInThisNodeOrItsChildren);
            Assert.Same(BuiltinDataType.Double, add.Terminals.First(Terminal.IsOutput).DataType);
            Assert.Equal(new[] { "AddPrimitive: Warning: Terminal at index 2: This input terminal will convert the type wired to a compatible type." },
                Messages(analyzer));
            // With warnings filtered out the list is empty, confirming that the coercion message
            // is the only one and is not an error.
            Assert.Empty(Messages(analyzer, false));
        }

        [Fact]
        public void AStringWiredIntoAddIsATypeConflictOnThatInput()
        {
            var vi = VirtualInstrument.Create();
            // The String "abc" goes to inputs[0], the terminal reported as index 1 below.
            var add = AddOf(vi.BlockDiagram, "abc", BuiltinDataType.String, 2, BuiltinDataType.Int32);
            NegatePrimitive negate = NegatePrimitive.Create(vi.BlockDiagram);
            add.Terminals.First(Terminal.IsOutput).WireTo(negate.Terminals.Single(Terminal.IsInput));
            var analyzer = new SemanticAnalyzer(vi, new TestTarget());

            Assert.True(analyzer.CheckSemantics().AnyErrorInThisNodeOrItsChildren);

            Assert.True(analyzer.AnyErrors());
            // Only Add is reported, and the Negate downstream gets no message of its own.
            Assert.Equal(new[] { "AddPrimitive: Error: Terminal at index 1: Type conflict" }, Messages(analyzer));
            // The error stays on Add: its output still carries the good input's type downstream.
            Assert.Same(BuiltinDataType.Int32, negate.Terminals.Single(Terminal.IsOutput).DataType);
        }

        [Fact]
        public void ANodeHoldingTheNoErrorMessageListsNoErrorsOrWarnings()
        {
            var vi = VirtualInstrument.Create();
            var add = AddOf(vi.BlockDiagram, 1, BuiltinDataType.Int32, 2, BuiltinDataType.Int32);
            var analyzer = new SemanticAnalyzer(vi, new TestTarget());
            analyzer.CheckSemantics();

            // Adding the NoError message to a node's collection must not produce a listed entry,
            // whether or not warnings are included.
            add.GetSemanticUserMessages(analyzer).AddMessage(SemanticUserMessage.NoError);

            Assert.Empty(Messages(analyzer));
        }

        [Fact]
        public void AfterATransformTheMarkedNodesAreTypedAgainAndTheirMarksCleared()
        {
            var vi = VirtualInstrument.Create();
            AddOf(vi.BlockDiagram, 1, BuiltinDataType.Int32, 2, BuiltinDataType.Int32);
            var analyzer = new SemanticAnalyzer(vi, new TestTarget());
            analyzer.CheckSemantics();
            // A sparse bool attribute marks the nodes that the incremental pass has to visit.
            var modified = vi.CreateSparseAttributeToken<bool>("modified");

            // What a transform does: add nodes and mark them.
            var constant = Constant.Create(vi.BlockDiagram, 2.5f, BuiltinDataType.Single);
            var square = SquareRootPrimitive.Create(vi.BlockDiagram);
            constant.OutputTerminal.WireTo(square.Terminals.Single(Terminal.IsInput));
            constant.SetAttribute(modified, true);
            square.SetAttribute(modified, true);
            // Types only the marked nodes and clears their marks. It relies on the earlier
            // CheckSemantics having typed the rest of the graph.
            var messages = analyzer.PropagateTypesAfterTransforms(modified);

            Assert.False(messages.AnyErrorInThisNodeOrItsChildren);
            // A Single input into SquareRoot gives a Single output, showing the new nodes were
            // typed.
            Assert.Same(BuiltinDataType.Single, square.Terminals.Single(Terminal.IsOutput).DataType);
            Assert.False(square.GetAttribute(modified));
            Assert.False(constant.GetAttribute(modified));
        }
    }
}
