/*
 * Builds a link node on its own diagram and decomposes it into a fresh one through Decompose, then
 * inspects where the error chain lands. The URL case types both reference inputs before
 * decomposing; the reference case keeps the types the node is created with.
 */
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;
using Xunit;

namespace NationalInstruments.DataComms.Tests
{
    /// <summary>
    /// The link node's decomposition into the retry loop: the error in reaches the loop when both ends are URLs, and
    /// runs through both sessions' registrations first when both ends are references.
    /// </summary>
    public class EndpointLinkErrorChainTests
    {
        [Fact]
        public void TwoUrlsTakeTheErrorInIntoTheRetryLoop()
        {
            var node = LinkEndpointNode.Create(DfirRoot.Create().BlockDiagram);
            // Both reference inputs are typed String directly, with no wires and no type
            // propagation, so both ends are URLs.
            node.RefIn.DataType = node.OtherRefIn.DataType = PFTypes.String;
            var diagram = Decompose(node);

            var errorIn = diagram.Nodes.OfType<Constant>().Single(c => c.OutputTerminal.DataType == PFTypes.Error);
            // Follows the constant's output wire to its single sink, a border node's terminal
            // whose structure must be a loop.
            var sink = ((Wire)errorIn.OutputTerminal.ConnectedTerminal.ParentNode).SinkTerminals.Single().ConnectedTerminal;
            Assert.IsAssignableFrom<Loop>(((BorderNode)sink.ParentNode).ParentStructure);
        }

        [Fact]
        public void TwoReferencesChainTheErrorThroughBothSessions()
        {
            var diagram = Decompose(LinkEndpointNode.Create(DfirRoot.Create().BlockDiagram));

            var sessions = diagram.Nodes.OfType<RefnumToSessionPrimitive>().ToList();
            // One session conversion per reference end, each with its error input wired.
            Assert.Equal(2, sessions.Count);
            Assert.All(sessions, s => Assert.True(s.ErrorInTerminal.IsConnected));
        }

        private static Diagram Decompose(LinkEndpointNode node)
        {
            var diagram = DfirRoot.Create().BlockDiagram;
            node.DecomposeAsync(diagram, new DecompositionTerminalAssociator(node.Terminals), null, CompileCancellationToken.NonCancellableToken).Wait();
            return diagram;
        }
    }
}
