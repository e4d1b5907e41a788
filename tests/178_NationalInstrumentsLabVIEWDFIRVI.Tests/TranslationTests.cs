/*
 * Walks one VI through the whole round trip: the model is translated into a DFIR graph, the graph
 * is checked, the semantic analyzer types it, Reflect writes the results back onto the model, and
 * a second translation picks up what was written back. Reflect needs the same builder and analyzer
 * from that run, because it maps DFIR results to model elements through builder.Map. A second test
 * checks that the builder provider keeps a builder only for a VI with one particular name.
 */
using System;
using System.Linq;
using System.Windows;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using Xunit;
using static NationalInstruments.LabVIEW.DFIRVIModelTranslation.Tests.VirtualInstrumentHarness;
using Dfir = NationalInstruments.LabVIEW.DFIR;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation.Tests
{
    /// <summary>
    /// The translation job as the compiler service runs it: a VI of the model to a DFIR graph, the graph through the
    /// semantic analysis, the analysis's types and messages back onto the model.
    /// </summary>
    public sealed class TranslationTests : IDisposable
    {
        private readonly VirtualInstrumentHarness _harness = new VirtualInstrumentHarness();

        public void Dispose() => _harness.Dispose();

        [Fact]
        public void ALoopWithAComparisonAndAConversionBecomesAGraphThatTheAnalysisTypesAndTheModelIsToldOf()
        {
            var vi = _harness.VI;
            // limit (a control) -> tunnel -> i >= limit -> the loop's stop condition; i -> to double -> tunnel -> last (an indicator).
            DataAccessor limit = null, last = null;
            _harness.Edit(() =>
            {
                // Both accessors are created in one edit. The control starts at 10; the indicator
                // is a Double starting at 0.0.
                limit = DataAccessor.Create(vi, vi.BlockDiagram, "limit", BuiltinDataType.Int32, true, 10, 10);
                last = DataAccessor.Create(vi, vi.BlockDiagram, "last", BuiltinDataType.Double, false, 0.0, 0.0);
            });
            // The loop is added and sized in its own edit before nodes are placed on its nested
            // diagram.
            var loop = new WhileLoop();
            _harness.Edit(() =>
            {
                vi.BlockDiagram.Children.Add(loop);
                loop.Bounds = new Rect(100, 10, 300, 200);
            });
            var compare = _harness.Add(loop.NestedDiagram, new IsGreaterOrEqual(), 120, 120);
            var convert = _harness.Add(loop.NestedDiagram, new Primitive(), 120, 40);
            LoopTunnel into = null, outOf = null;
            _harness.Edit(() =>
            {
                convert.Kind = PrimitiveKind.ToDoublePrecisionFloat;
                // Neither tunnel is given a direction; the assertions after Reflect show that
                // direction comes from the wiring through analysis.
                into = loop.MakeSimpleTunnel<LoopTunnel>();
                outOf = loop.MakeSimpleTunnel<LoopTunnel>();
            });
            _harness.Wire(limit.WireableTerminals.Single(), into.PrimaryOuterTerminal);
            _harness.Wire(into.InnerTerminal, Input(compare, 1));
            // The iteration output is wired twice, to compare input 0 here and to the conversion
            // below. This makes one branching wire with three ends.
            _harness.Wire(Output(loop.Iteration), Input(compare, 0));
            // The comparison drives the loop's condition, which is left at its default and so
            // translates to StopIfTrue.
            _harness.Wire(Output(compare), Input(loop.Condition));
            _harness.Wire(Output(loop.Iteration), Input(convert));
            _harness.Wire(Output(convert), outOf.InnerTerminal);
            _harness.Wire(outOf.PrimaryOuterTerminal, last.WireableTerminals.Single());

            var builder = _harness.Translate();

            var dfir = builder.DFIRVI;
            var accessors = dfir.BlockDiagram.Nodes.OfType<Dfir.DataAccessor>().ToDictionary(a => a.DataItem.Name);
            // Directions are seen from the accessor's node: the control's DFIR accessor supplies
            // data, so its terminal is Output, and the indicator's is Input.
            Assert.Equal(Dfir.Direction.Output, accessors["limit"].Terminal.Direction);
            Assert.Equal(Dfir.Direction.Input, accessors["last"].Terminal.Direction);
            var dfirLoop = (Dfir.WhileLoop)builder.Map.GetDFIRNode(loop);
            Assert.Equal(Dfir.LoopConditionType.StopIfTrue, dfirLoop.LoopCondition.Condition);
            var dfirConvert = Assert.IsType<Dfir.ToDoublePrecisionFloatPrimitive>(builder.Map.GetDFIRNode(convert));
            var dfirCompare = Assert.IsType<Dfir.IsGreaterOrEqualPrimitive>(builder.Map.GetDFIRNode(compare));
            // The conversion is placed in the loop's own DFIR diagram, not in the block diagram.
            Assert.Same(dfirLoop.Diagram, dfirConvert.ParentDiagram);
            Assert.Same(compare, builder.Map.GetModelElement(dfirCompare));
            // The loop index's first terminal connects to the branching wire. The wire's terminals
            // lead to the index, the compare and the convert nodes. OrderBy fixes their order,
            // since the order of the wire's terminals is not part of the check.
            var index = (Dfir.Wire)dfirLoop.LoopIndex.Terminals[0].ConnectedTerminal.ParentNode;
            Assert.Equal(new Dfir.Node[] { dfirLoop.LoopIndex, dfirCompare, dfirConvert },
                index.Terminals.Select(t => t.ConnectedTerminal.ParentNode).OrderBy(n => n == dfirLoop.LoopIndex ? 0 : n == dfirCompare ? 1 : 2));
            // Follows the input tunnel's outer terminal to its wire, takes the wire's single input
            // terminal, and expects that end to connect to the limit accessor.
            Assert.Same(accessors["limit"], ((Dfir.Wire)builder.Map.GetDFIRTerminal(into.PrimaryOuterTerminal).ConnectedTerminal.ParentNode)
                .Terminals.Single(Dfir.Terminal.IsInput).ConnectedTerminal.ParentNode);

            var analyzer = Analyze(builder);

            Assert.False(analyzer.AnyErrors());
            // Types come only from analysis: the conversion outputs Double, and both compare
            // inputs are Int32, from the Int32 control and the iteration count.
            Assert.Same(BuiltinDataType.Double, dfirConvert.Terminals.Single(Dfir.Terminal.IsOutput).DataType);
            Assert.All(dfirCompare.Terminals.Where(Dfir.Terminal.IsInput), t => Assert.Same(BuiltinDataType.Int32, t.DataType));

            // Reflect writes the analyzer's types and messages back in a NonUser transaction
            // separate from the edits.
            _harness.Reflect(builder, analyzer);

            Assert.Same(BuiltinDataType.Double, Output(convert).DataType);
            Assert.Empty(_harness.TypePropagationMessages);
            // The tunnels' model directions are now set: into reads from outside and outOf writes
            // outward.
            Assert.Equal(Direction.Input, into.PrimaryOuterTerminal.Direction);
            Assert.Equal(Direction.Output, outOf.PrimaryOuterTerminal.Direction);
            // Translated again, the tunnels take the directions the analysis found.
            var again = _harness.Translate();
            Assert.Equal(Dfir.Direction.Input, ((Dfir.Tunnel)again.Map.GetDFIRNode(into)).Direction);
            Assert.Equal(Dfir.Direction.Output, ((Dfir.Tunnel)again.Map.GetDFIRNode(outOf)).Direction);
        }

        [Fact]
        public void OnlyTheDataLoggingMastersTemplateIsKeptForTheDataLoggingBlocksToCopy()
        {
            // The provider is the exported part from the translation's assembly, which the harness
            // adds to the host.
            var provider = _harness.Host.GetExportedValue<X3DFIRBuilderProvider>();

            _harness.Translate();
            // An ordinary VI name leaves nothing stored in the provider after translation.
            Assert.Null(provider.GetDFIRBuilder(_harness.VI));

            _harness.Edit(() => _harness.VI.Name = new NationalInstruments.SourceModel.Naming.QualifiedName(
                "X3Placeholder_2A058539-ED76-4476-93FE-CCE8AA559C5A_DataLogMasterOn.vix"));
            // After the rename, the provider returns the exact builder this translation produced.
            var builder = _harness.Translate();
            Assert.Same(builder, provider.GetDFIRBuilder(_harness.VI));
        }
    }
}
