using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Dfir;
using Xunit;

namespace NationalInstruments.DataComms.Tests
{
    /// <summary>
    /// The create-endpoint node's decomposition into the data-comms library calls: create, then register the refnum;
    /// an endpoint made in a state of its own also gets that state set, the state passed as its UInt16 value, and the
    /// node's error out is that last step's.
    /// </summary>
    public class CreateEndpointDecompositionTests
    {
        [Fact]
        public void AnEndpointMadeInAStateGetsASetStateCallAndOneMadeClosedDoesNot()
        {
            var closed = Decompose(CreateEndpointNode.Create(DfirRoot.Create().BlockDiagram));
            var active = Decompose(CreateEndpointNode.Create(DfirRoot.Create().BlockDiagram, DataCommsEndpointState.Active));

            Assert.Equal(2, closed.Nodes.OfType<MethodCall>().Count());
            Assert.DoesNotContain(closed.Nodes.OfType<Constant>(), c => c.Value is ushort);
            Assert.Equal(3, active.Nodes.OfType<MethodCall>().Count());
            var state = active.Nodes.OfType<Constant>().Single(c => c.Value is ushort);
            Assert.Equal((ushort)DataCommsEndpointState.Active, (ushort)state.Value);
            Assert.True(state.OutputTerminal.IsConnected);
        }

        [Fact]
        public void AnEndpointMadeInAStateGivesTheSetStateErrorsOut()
        {
            var node = CreateEndpointNode.Create(DfirRoot.Create().BlockDiagram, DataCommsEndpointState.Active);
            var associator = new DecompositionTerminalAssociator(node.Terminals);
            node.DecomposeAsync(DfirRoot.Create().BlockDiagram, associator, null, CompileCancellationToken.NonCancellableToken).Wait();

            Assert.False(associator.GetAssociatedTerminalsByIdentifier(CreateEndpointNode.ErrorOutTerminalName).Single().IsConnected);
        }

        private static Diagram Decompose(CreateEndpointNode node)
        {
            var diagram = DfirRoot.Create().BlockDiagram;
            node.DecomposeAsync(diagram, new DecompositionTerminalAssociator(node.Terminals), null, CompileCancellationToken.NonCancellableToken).Wait();
            return diagram;
        }
    }
}
