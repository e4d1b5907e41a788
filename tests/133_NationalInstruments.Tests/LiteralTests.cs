using System;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    public class LiteralTests : IClassFixture<ToolHost>
    {
        private readonly ICompositionHost _host;
        private readonly EngineTests _engine;

        public LiteralTests(ToolHost toolHost)
        {
            _host = toolHost.Host;
            _engine = new EngineTests(toolHost);
        }

        // A timed loop's data node value that differs from its default becomes a constant, as the converter's definition
        // makes it: 309's literal builder writes the literal as a merge script (its serializable properties by the
        // literal's metadata), which is merged onto the current diagram with its type and value. (The definition then fits
        // a scalar's size to its text, which needs WPF's text measuring.)
        [Fact]
        public void ChangedValueBecomesAConstantWithItsTypeAndValue()
        {
            var vi = NationalInstruments.VI.SourceModel.ScratchVIHelper.CreateScratchVI(_host);
            var definition = new NextGenDefinition(vi, _host);
            definition.PushDiagram(vi.BlockDiagram);
            definition.BeginTransaction();

            var script = definition.CreateLiteralMergeScriptAsync(new CreateLiteralContext(vi.ParentScope, PFTypes.Int64, 5L)).GetAwaiter().GetResult();
            var literal = script.MergeInto<Literal>(definition.CurrentDiagram);

            Assert.Equal(PFTypes.Int64, literal.DataType);
            Assert.Equal(5L, literal.Value);
        }

        // A constant wired through a temporary node, as the overflow primitives' converter places one: the sink takes its
        // value from the node's output, then, once the node goes, from the constant.
        [Fact]
        public void ATemporaryNodePassesItsSourceOnAndJoinsTheWiresWhenItGoes()
        {
            var vi = NationalInstruments.VI.SourceModel.ScratchVIHelper.CreateScratchVI(_host);
            var definition = new NextGenDefinition(vi, _host);
            definition.PushDiagram(vi.BlockDiagram);
            definition.BeginTransaction();
            var literal = definition.CreateLiteralMergeScriptAsync(new CreateLiteralContext(vi.ParentScope, PFTypes.Int64, 5L)).GetAwaiter().GetResult().MergeInto<Literal>(vi.BlockDiagram);
            var temporary = new TemporaryConversionNode(default(Core.SMPoint));
            var sink = new TemporaryConversionNode(new Core.SMPoint(100, 0));
            vi.BlockDiagram.AddNode(temporary);
            vi.BlockDiagram.AddNode(sink);
            definition.WireTerminals(literal.OutputTerminal, new[] { temporary.InputTerminal });
            definition.WireTerminals(temporary.OutputTerminal, new[] { sink.InputTerminal });

            Assert.Same(temporary.OutputTerminal, sink.InputTerminal.GetImmediateSourceTerminal());
            temporary.ReconnectAndDelete();
            Assert.Same(literal.OutputTerminal, sink.InputTerminal.GetImmediateSourceTerminal());
        }

        // A call of the library's space constant VI becomes a string constant holding one space, mapped to the call's
        // output.
        [Fact]
        public void TheSpaceConstantVICallBecomesASpaceStringConstant()
        {
            var manager = _engine.Load("<Item Name=\"Space.vi\" Type=\"VI\" URL=\"../Space.vi\"/>", new[] { Tuple.Create("Space.vi", EngineTests.LockedVI(false)) });
            var entry = Assert.Single(Assert.Single(manager.AllConversionPackages).AllEntries, e => e.ClassicFileDiskPath.ToString().EndsWith("Space.vi"));
            var converter = (ClassicConverter)entry.Converter;
            const System.Reflection.BindingFlags Private = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(ClassicConverter).GetField("_nextGenVI", Private).SetValue(converter, NationalInstruments.VI.SourceModel.ScratchVIHelper.CreateScratchVI(_host));
            converter.OnAddedToProject();
            var context = (BasicObjectConversionContext)typeof(ClassicConverter).GetProperty("Context", Private).GetValue(converter);
            var call = new NationalInstruments.Conversion.Classic.Heap.InstrumentUse();
            var output = new NationalInstruments.Conversion.Classic.Heap.Terminal { Owner = call, Controller = new NationalInstruments.Conversion.Classic.Heap.InnerChunkSize { IndicatorOnly = true } };
            call.Terminals.Add(output);
            context.VirtualInstrument.PushDiagram(context.VirtualInstrument.BlockDiagram);
            context.VirtualInstrument.BeginTransaction();

            EngineTests.RunOnThisThread(() => new SpaceConstantTransformer().TransformAsync(call, context));

            var literal = (Literal)((NationalInstruments.SourceModel.Terminal)converter.TerminalMapping.GetMapSubset(new[] { output })[output]).Owner;
            Assert.Equal(PFTypes.String, literal.DataType);
            Assert.Equal(" ", literal.Value);
        }
    }
}
