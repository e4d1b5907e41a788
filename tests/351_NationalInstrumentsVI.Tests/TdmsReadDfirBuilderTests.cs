using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The TDMS Read node on a VI's block diagram is built to DFIR as the TDMS Read primitive (which 313's primitive id map names),
    /// with its terminals mapped in the primitive's order.
    /// </summary>
    public class TdmsReadDfirBuilderTests
    {
        [Fact]
        public void ATdmsReadNodeIsBuiltToDfirAsTheTdmsReadPrimitive()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost();
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var read = TdmsRead.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(read));

            var builder = new VIDfirBuilder(
                CompileCancellationToken.NonCancellableToken,
                (_, root) => root.Name = new CompilableDefinitionName(new QualifiedName("Read.gvi"), CompilableDefinitionName.NoComponent),
                null);
            builder.VisitVirtualInstrument(vi);

            var node = Assert.IsType<NationalInstruments.VI.Dfir.TdmsReadPrimitive>(builder.Map.GetDfirNode(read));
            Assert.Same(builder.GraphRoot.BlockDiagram, node.ParentDiagram);
            Assert.Equal(read.Terminals.Count(), node.Terminals.Count);
            Assert.Same(node.TypeTerminal, builder.Map.GetDfirTerminal(read.TypeTerminal));
        }
    }
}
