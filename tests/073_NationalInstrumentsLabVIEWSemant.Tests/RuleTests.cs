/*
 * Runs the semantic analyzer with a TestTarget over small VIs built in code and checks what it
 * reports. WiringRuleTests covers a wire with two sources and unwired required inputs.
 * PrimitiveTypeRuleTests covers the types primitives give their terminals and a primitive the
 * analysis does not handle. CaseStructureRuleTests checks selector ranges against the frames and
 * the selector's type, and DataItemNameRuleTests checks compiled names of data items.
 * AnalysisTests.Messages renders findings as "Node: Severity: text" strings for comparison.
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
    /// Wiring and direction rules: sources, sinks and unwired inputs.
    /// </summary>
    public class WiringRuleTests
    {
        [Fact]
        public void AWireWithTwoSourcesAndAnUnwiredRequiredInputAreErrors()
        {
            var vi = VirtualInstrument.Create();
            var first = Constant.Create(vi.BlockDiagram, 1.0, BuiltinDataType.Double);
            var second = Constant.Create(vi.BlockDiagram, 2.0, BuiltinDataType.Double);
            var negate = NegatePrimitive.Create(vi.BlockDiagram);
            first.OutputTerminal.WireTo(negate.Terminals.Single(Terminal.IsInput));
            // Wiring second's output onto first's output joins both constants to one wire, which
            // then has two sources.
            second.OutputTerminal.WireTo(first.OutputTerminal);
            // This negate is left without any wire. The expected list holds the unwired-input
            // error twice, at terminal index 1.
            NegatePrimitive.Create(vi.BlockDiagram);
            var analyzer = new SemanticAnalyzer(vi, new TestTarget());

            analyzer.CheckSemantics();

            Assert.Equal(new[]
            {
                "Wire: Error: This wire has too many sources.",
                "NegatePrimitive: Error: Terminal at index 1: This required input terminal is unwired.",
                "NegatePrimitive: Error: Terminal at index 1: This required input terminal is unwired.",
            }, AnalysisTests.Messages(analyzer));
        }

        [Fact]
        public void AWhileLoopWithoutAStopConditionIsAnError()
        {
            var vi = VirtualInstrument.Create();
            // StopIfTrue needs its loop condition wired, and nothing is wired to it here.
            var loop = WhileLoop.Create(vi.BlockDiagram, LoopConditionType.StopIfTrue);
            var wait = WaitPrimitive.Create(loop.Diagram);
            // Wiring the wait's input keeps a second unwired-input error out of the expected list.
            Constant.Create(loop.Diagram, 100, BuiltinDataType.Int32).OutputTerminal.WireTo(wait.Terminals.Single(Terminal.IsInput));
            var analyzer = new SemanticAnalyzer(vi, new TestTarget());

            analyzer.CheckSemantics();

            Assert.Equal(new[] { "LoopCondition: Error: Terminal at index 0: This required input terminal is unwired." }, AnalysisTests.Messages(analyzer, false));
        }
    }

    /// <summary>
    /// Type propagation of the primitives the VI model's translation makes: one per dispatch branch.
    /// </summary>
    public class PrimitiveTypeRuleTests
    {
        /// <summary>
        /// Each row gives the create method, the two constant values and the expected output type.
        /// A constant's type comes from its CLR value, so 2 is Int32 and 1.5 is Double.
        /// </summary>
        public static IEnumerable<object[]> BinaryCases => new[]
        {
            // Arithmetic widens: Int32 and Double give Double.
            new object[] { (Func<Diagram, Primitive>)AddPrimitive.Create, 2, 1.5, BuiltinDataType.Double },
            // Divide promotes integers to Double.
            new object[] { (Func<Diagram, Primitive>)DividePrimitive.Create, 7, 2, BuiltinDataType.Double },
            // x^y keeps x's type.
            new object[] { (Func<Diagram, Primitive>)PowerOfXPrimitive.Create, 2.0, 3, BuiltinDataType.Double },
            // Logic on Booleans stays Boolean.
            new object[] { (Func<Diagram, Primitive>)AndPrimitive.Create, true, false, BuiltinDataType.Boolean },
            // Logic on floats works on their bits as UInt32.
            new object[] { (Func<Diagram, Primitive>)OrPrimitive.Create, 1.0, 2.0, BuiltinDataType.UInt32 },
            // Comparisons give a Boolean.
            new object[] { (Func<Diagram, Primitive>)IsLessPrimitive.Create, 1.0, 2, BuiltinDataType.Boolean },
        };

        [Theory]
        [MemberData(nameof(BinaryCases))]
        public void ABinaryPrimitiveGetsItsOutputType(Func<Diagram, Primitive> create, object x, object y, IDataType expected)
        {
            var vi = VirtualInstrument.Create();
            var primitive = create(vi.BlockDiagram);
            // Inputs are taken in terminal order: x goes to the first input and y to the second.
            var inputs = primitive.Terminals.Where(Terminal.IsInput).ToArray();
            Constant.Create(vi.BlockDiagram, x, BuiltinDataType.FromType(x.GetType())).OutputTerminal.WireTo(inputs[0]);
            Constant.Create(vi.BlockDiagram, y, BuiltinDataType.FromType(y.GetType())).OutputTerminal.WireTo(inputs[1]);
            var analyzer = new SemanticAnalyzer(vi, new TestTarget());

            analyzer.CheckSemantics();

            Assert.False(analyzer.AnyErrors(), string.Join("; ", AnalysisTests.Messages(analyzer)));
            // Assert.Same is used because built-in types are compared as their shared instances.
            Assert.Same(expected, primitive.Terminals.First(Terminal.IsOutput).DataType);
        }

        [Fact]
        public void PowerNarrowsItsExponentToInt32AndWaitTakesItsOwnTypes()
        {
            var vi = VirtualInstrument.Create();
            var power = PowerOfXPrimitive.Create(vi.BlockDiagram);
            var powerInputs = power.Terminals.Where(Terminal.IsInput).ToArray();
            Constant.Create(vi.BlockDiagram, 2.0, BuiltinDataType.Double).OutputTerminal.WireTo(powerInputs[0]);
            // A Double exponent of 0.5 goes in, yet the analysis gives power's second input Int32.
            Constant.Create(vi.BlockDiagram, 0.5, BuiltinDataType.Double).OutputTerminal.WireTo(powerInputs[1]);
            var wait = WaitPrimitive.Create(vi.BlockDiagram);
            Constant.Create(vi.BlockDiagram, 10, BuiltinDataType.Int32).OutputTerminal.WireTo(wait.Terminals.Single(Terminal.IsInput));
            var analyzer = new SemanticAnalyzer(vi, new TestTarget());

            analyzer.CheckSemantics();

            Assert.Same(BuiltinDataType.Int32, powerInputs[1].DataType);
            // Wait's terminals become UInt32, so the Int32 constant draws the coercion warning at
            // index 1. Only messages from the wait node are compared.
            Assert.Same(BuiltinDataType.UInt32, wait.Terminals.Single(Terminal.IsInput).DataType);
            Assert.Same(BuiltinDataType.UInt32, wait.Terminals.Single(Terminal.IsOutput).DataType);
            Assert.Equal(new[] { "WaitPrimitive: Warning: Terminal at index 1: This input terminal will convert the type wired to a compatible type." },
                AnalysisTests.Messages(analyzer).Where(m => m.StartsWith("Wait", StringComparison.Ordinal)));
        }

        [Fact]
        public void APrimitiveTheAnalysisDoesNotKnowIsMarkedUnsupportedAndStopsIt()
        {
            var vi = VirtualInstrument.Create();
            var increment = IncrementPrimitive.Create(vi.BlockDiagram);
            Constant.Create(vi.BlockDiagram, 1, BuiltinDataType.Int32).OutputTerminal.WireTo(increment.Terminals.Single(Terminal.IsInput));
            var analyzer = new SemanticAnalyzer(vi, new TestTarget());

            // CheckSemantics throws for the increment primitive, but the unsupported-node message
            // is already on the node when it does.
            Assert.Throws<NotImplementedException>(() => analyzer.CheckSemantics());

            Assert.Contains(CommonNodeUserMessages.UnsupportedNode, analyzer.GetNodeUserMessages(increment).Messages);
        }
    }

    /// <summary>
    /// Case structures: the selector's ranges against its type and the frames.
    /// </summary>
    public class CaseStructureRuleTests
    {
        /// <summary>
        /// Makes one frame, wires an Int32 constant to the selector and lets the caller set ranges
        /// and the default frame. It then runs the analysis, handing back both the analyzer and the
        /// structure for message lookups.
        /// </summary>
        private static SemanticAnalyzer Analyze(Action<CaseSelector> setRanges, out CaseStructure caseStructure)
        {
            var vi = VirtualInstrument.Create();
            caseStructure = CaseStructure.Create(vi.BlockDiagram);
            caseStructure.CreateDiagram();
            Constant.Create(vi.BlockDiagram, 1, BuiltinDataType.Int32).OutputTerminal.WireTo(caseStructure.Selector.GetOuterTerminal(0));
            setRanges(caseStructure.Selector);
            var analyzer = new SemanticAnalyzer(vi, new TestTarget());
            analyzer.CheckSemantics();
            return analyzer;
        }

        [Fact]
        public void DistinctRangesWithADefaultAreFine()
        {
            var analyzer = Analyze(s =>
            {
                s.CreateRange(0, DataRange.CreateSingleValueRange(1));
                s.CreateRange(1, DataRange.CreateSingleValueRange(2));
                // Frame 1 is the default, so values other than 1 and 2 still have a frame.
                s.DefaultDiagramIndex = 1;
            }, out _);

            Assert.False(analyzer.AnyErrors(), string.Join("; ", AnalysisTests.Messages(analyzer)));
        }

        [Fact]
        public void OverlappingRangesAndAFrameWithoutARangeAreReported()
        {
            var analyzer = Analyze(s =>
            {
                // Both ranges go to frame 0, and 3 lies inside 1 to 5, so they overlap.
                s.CreateRange(0, DataRange.CreateBoundedRange(1, 5));
                s.CreateRange(0, DataRange.CreateSingleValueRange(3));
                s.DefaultDiagramIndex = 0;
            }, out var caseStructure);

            var messages = analyzer.GetNodeUserMessages(caseStructure).Messages;
            Assert.Contains(StructureSpecificUserMessages.CaseRangeOverlap, messages);
            Assert.Contains(StructureSpecificUserMessages.CaseWithNoRange, messages);
        }

        [Fact]
        public void AStringRangeOnAnIntegerSelectorIsATypeMismatch()
        {
            var analyzer = Analyze(s =>
            {
                // The range holds a string while the selector is wired to an Int32 constant.
                s.CreateRange(0, DataRange.CreateSingleValueRange("one"));
                s.DefaultDiagramIndex = 1;
            }, out var caseStructure);

            Assert.Contains(StructureSpecificUserMessages.RangeCaseSelectorTypeMismatch, analyzer.GetNodeUserMessages(caseStructure).Messages);
        }
    }

    /// <summary>
    /// The names data items are compiled under.
    /// </summary>
    public class DataItemNameRuleTests
    {
        [Fact]
        public void NamesAreMadeValidAndTakenOnceAroundTheTargetsReservedNames()
        {
            var vi = VirtualInstrument.Create();
            // Two names are equal, one contains a space, and one is spelled the way that space is
            // rewritten.
            var items = new[] { "Value", "Value", "a b", "a_b" }.Select(n => vi.CreateDataItem(n, BuiltinDataType.Double)).ToArray();

            // The target reserves "Value", so both Value items are numbered from 2. "a b" becomes
            // "a_b", which pushes the real "a_b" on to "a_b2".
            new SemanticAnalyzer(vi, new TestTarget("Value")).CheckSemantics();

            Assert.Equal(new[] { "Value2", "Value3", "a_b", "a_b2" }, items.Select(i => i.CompiledName).ToArray());
        }
    }
}
