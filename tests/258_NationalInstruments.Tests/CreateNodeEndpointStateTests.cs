using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using Xunit;

namespace NationalInstruments.DataComms.Tests
{
    /// <summary>
    /// The tag and message create nodes decompose into a create-endpoint step made in the state of their kind
    /// (a tag write-only and stopped, a message endpoint idle), which in turn sets that state on the new endpoint.
    /// </summary>
    public class CreateNodeEndpointStateTests
    {
        [Fact]
        public void ATagIsCreatedWriteOnlyStoppedAndAMessageEndpointIdle()
        {
            var tag = TagCreateNode.Create(DfirRoot.Create().BlockDiagram, null, Enumerable.Empty<DfirDependency>());
            var message = MessageCreateEndpointNode.Create(DfirRoot.Create().BlockDiagram, null, Enumerable.Empty<DfirDependency>());

            AssertCreatedIn(DataCommsEndpointState.WriteonlyStopped, Decompose(tag));
            AssertCreatedIn(DataCommsEndpointState.Idle, Decompose(message));
        }

        private static void AssertCreatedIn(DataCommsEndpointState state, Diagram decomposed)
        {
            var create = decomposed.Nodes.OfType<CreateEndpointNode>().Single();
            Assert.Equal(state, create.InitialState);
            var stateConstant = Decompose(create).Nodes.OfType<Constant>().Single(c => c.Value is ushort);
            Assert.Equal((ushort)state, (ushort)stateConstant.Value);
            Assert.True(stateConstant.OutputTerminal.IsConnected);
        }

        private static Diagram Decompose<T>(T node) where T : Node, IDecomposeImplementation
        {
            var diagram = DfirRoot.Create().BlockDiagram;
            node.DecomposeAsync(diagram, new DecompositionTerminalAssociator(node.Terminals), null, CompileCancellationToken.NonCancellableToken).Wait();
            return diagram;
        }
    }
}
