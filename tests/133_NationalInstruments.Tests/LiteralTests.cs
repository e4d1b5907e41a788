using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    public class LiteralTests : IClassFixture<ToolHost>
    {
        private readonly ICompositionHost _host;

        public LiteralTests(ToolHost toolHost)
        {
            _host = toolHost.Host;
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
    }
}
