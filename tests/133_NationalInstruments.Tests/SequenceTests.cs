using System.Drawing;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    // A stacked sequence's tunnels placed on the flat sequence that replaces it.
    public class SequenceTests : IClassFixture<ToolHost>
    {
        private readonly ICompositionHost _host;

        public SequenceTests(ToolHost toolHost)
        {
            _host = toolHost.Host;
        }

        // A tunnel in the second of three frames sits past the first frame and its divider, at its own X inside
        // its frame: frames 60 and 100 wide give 60 + 5 + 7.
        [Fact]
        public void ATunnelInALaterFrameSitsPastTheFramesBeforeIt()
        {
            var vi = ScratchVIHelper.CreateScratchVI(_host);
            using var transaction = vi.TransactionManager.BeginTransaction("convert", NationalInstruments.SourceModel.TransactionPurpose.NonUser);
            var flatSequence = FlatSequence.Create(NationalInstruments.SourceModel.ElementCreateInfo.ForNew);
            vi.BlockDiagram.AddNode(flatSequence);
            while (flatSequence.NestedDiagrams.Count() < 3)
            {
                flatSequence.AddFrame(new FlatSequenceDiagram());
            }
            flatSequence.NestedDiagrams.ElementAt(0).Width = 60;
            var tunnel = flatSequence.CreateBorderTunnel<NationalInstruments.VI.SourceModel.FlatSequenceTunnel>(flatSequence.NestedDiagrams.ElementAt(1), vi.BlockDiagram, true);
            var classicTunnel = new NationalInstruments.Conversion.Classic.Heap.SequenceTunnel { TerminalBounds = new Rectangle(7, 20, 8, 8) };

            new SequenceTunnelConverter().ConvertTunnel(classicTunnel, tunnel);

            Assert.Equal(72f, tunnel.Left);
        }
    }
}
