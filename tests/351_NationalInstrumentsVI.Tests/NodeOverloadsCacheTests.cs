using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Compiler;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The node overloads cache's lookup of every overload for a node, through 351's own code.
    /// </summary>
    public class NodeOverloadsCacheTests
    {
        [Fact]
        public void AllOverloadsOfANodeOnAVIOutsideAProjectAreTheBuiltInOnes()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(BufferedDataElementTests.UnusedActivityManager), typeof(NodeOverloadsCache));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var increment = Increment.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(increment));

            // No envoy reflects the VI, so the node has no target scope to search for user-defined overloads.
            var overloads = host.GetNodeOverloadsCache().GetAllOverloadInstancesAsync(increment).Result;

            Assert.NotEmpty(overloads);
            Assert.All(overloads.Values.SelectMany(instances => instances), instance => Assert.IsType<BuiltInOverloadInstanceInfo>(instance));
        }
    }
}
