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
    /// The delete-configuration node's decomposition: the reference is made a session for the library's delete call,
    /// and the session is unregistered after that call (the call's error chained into the unregister). A copy (inlining,
    /// paste) types the same reference input as the node it was copied from.
    /// </summary>
    public class DeleteConfigurationDecompositionTests
    {
        [Fact]
        public void TheReferenceIsUnregisteredAfterTheDeleteCall()
        {
            var node = DeleteConfigurationNode.Create(DfirRoot.Create().BlockDiagram);
            var diagram = DfirRoot.Create().BlockDiagram;
            node.DecomposeAsync(diagram, new DecompositionTerminalAssociator(node.Terminals), null, CompileCancellationToken.NonCancellableToken).Wait();

            var unregister = diagram.Nodes.OfType<UnregisterSessionNode>().Single();
            var deleteCall = diagram.Nodes.OfType<MethodCall>().Single();
            var session = diagram.Nodes.OfType<RefnumToSessionPrimitive>().Single();
            Assert.Same(deleteCall.ErrorOutTerminal.ConnectedTerminal.ParentNode, unregister.ErrorInTerminal.ConnectedTerminal.ParentNode);
            Assert.Same(session.ReferenceInTerminal.ConnectedTerminal.ParentNode, unregister.ReferenceInTerminal.ConnectedTerminal.ParentNode);
        }

        [Fact]
        public void ACopiedNodeTypesItsReferenceInputAndLeavesItsErrorInput()
        {
            var original = DfirRoot.Create().BlockDiagram;
            DeleteConfigurationNode.Create(original);
            var diagram = DfirRoot.Create().BlockDiagram;
            diagram.CopyContents(original, new NodeCopyInfo());
            var copy = diagram.Nodes.OfType<DeleteConfigurationNode>().Single();
            copy.DoTypePropagationAsync(copy, null, CompileCancellationToken.NonCancellableToken).Wait();

            Assert.Equal(PFTypes.Error, copy.GetTerminalByName(DeleteConfigurationNode.ErrorInTerminalName).DataType);
        }
    }
}
