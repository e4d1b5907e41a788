using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.Analysis.Tests
{
    /// <summary>
    /// A node placed on a diagram offers the terminals its compilation node works with: an output the node's
    /// function produces is an output of the placed node and of its compilation node.
    /// </summary>
    public class AnalysisNodeTerminalTests
    {
        [Fact]
        public void TheVariableTimeLimitTestGivesItsOutputT0AsAnOutput()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(AnalysisCompilationTests.TestFeatureSet),
                typeof(VirtualInstrument), typeof(BlockDiagram), typeof(LimitTestingVariableTimeSingleChannelNode)));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var model = LimitTestingVariableTimeSingleChannelNode.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(model));
            Assert.Equal(LimitTestingVariableTimeSingleChannelNode.OutputT0TerminalName,
                LimitTestingVariableTimeSingleChannelNode.GetTerminalAliases["T0"]);
            Assert.Equal(Direction.Output, model.Terminals.OfType<NodeTerminal>().Single(t => t.TerminalIdentifier == "T0").Direction);

            // Its compilation node has it among its outputs, so it can be wired to what reads t0.
            var builder = new VIDfirBuilder(CompileCancellationToken.NonCancellableToken,
                (_, dfirRoot) => dfirRoot.Name = new CompilableDefinitionName(new QualifiedName("Limits.gvi"), CompilableDefinitionName.NoComponent), null);
            builder.VisitVirtualInstrument(vi);
            var node = builder.GraphRoot.BlockDiagram.Nodes.OfType<PluginNode>().Single();
            Assert.Contains(node.OutputTerminals, t => t.Name == "T0");
        }
    }
}
