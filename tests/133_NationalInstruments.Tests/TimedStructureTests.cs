using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using Heap = NationalInstruments.Conversion.Classic.Heap;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    // The timed structures' converters through the engine, on EngineTests' older project and timed loop.
    public class TimedStructureTests : IClassFixture<ToolHost>
    {
        private readonly ToolHost _toolHost;
        private readonly EngineTests _engine;

        public TimedStructureTests(ToolHost toolHost)
        {
            _toolHost = toolHost;
            _engine = new EngineTests(toolHost);
        }

        // A timed loop whose output node's processor is wired out of the loop, converted by the VI's converter: the
        // right data node's placeholder carries the processor both as the input the loop body sets and as the output
        // at its polymorphic right position, the wired output mapped to it.
        [Fact]
        public void TimedLoopsProcessorOutputIsMappedOnTheRightDataNode()
        {
            var manager = _engine.Load("<Item Name=\"Timed.vi\" Type=\"VI\" URL=\"../Timed.vi\"/>", new[] { Tuple.Create("Timed.vi", EngineTests.LockedVI(false)) });
            var entry = Assert.Single(Assert.Single(manager.AllConversionPackages).AllEntries, e => e.ClassicFileDiskPath.ToString().EndsWith("Timed.vi"));
            var loop = (TimeLoop)EngineTests.AddTimedLoop((VirtualInstrumentBase)entry.ClassicFile).Owner.Owner;
            var processor = new Heap.Terminal { Owner = loop.OutputNode, OwnerSignal = new Signal(), Controller = new InnerChunkSize { IndicatorOnly = true, Type = new NationalInstruments.Conversion.Classic.Types.PascalString { Name = "Processor" } } };
            loop.OutputNode.Terminals.Add(processor);
            var converter = (ClassicConverter)entry.Converter;
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(ClassicConverter).GetField("_nextGenVI", Private).SetValue(converter, NationalInstruments.VI.SourceModel.ScratchVIHelper.CreateScratchVI(_toolHost.Host));
            converter.OnAddedToProject();

            EngineTests.RunOnThisThread(() => (Task)typeof(ClassicConverter).GetMethod("ConvertVIAsync", Private).Invoke(converter, null));

            var right = Assert.Single(Assert.Single(converter.NextGenVirtualInstrument.BlockDiagram.Nodes.OfType<NationalInstruments.VI.SourceModel.TimedLoop>())
                .BorderNodes.OfType<NationalInstruments.SourceModel.PlaceholderBorderNode>());
            Assert.Contains(right.Terminals.OfType<NationalInstruments.SourceModel.BorderNodeTerminal>(), terminal => terminal.TerminalIdentifier == "processor_in");
            var mapped = converter.TerminalMapping.GetMapSubset(new[] { processor })[processor] as NationalInstruments.SourceModel.BorderNodeTerminal;
            Assert.Equal("processor_out", mapped?.TerminalIdentifier);
            Assert.Same(right, mapped.Owner);
        }

    }
}
