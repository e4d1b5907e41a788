using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using Xunit;

namespace NationalInstruments.DataComms.Tests
{
    /// <summary>
    /// The delete-endpoint node's decomposition: a wired error in goes only to the always-execute input of the error
    /// merge, so the delete runs whatever error comes in and that input has no other source.
    /// </summary>
    public class DeleteEndpointErrorChainTests
    {
        [Fact]
        public void AWiredErrorInGoesToTheFreeAlwaysExecuteInput()
        {
            var root = DfirRoot.Create();
            var node = DeleteEndpointNode.Create(root.BlockDiagram);
            var errorIn = node.GetTerminalByName(DataCommsCoreBaseNode.ErrorInTerminalName);
            Wire.Create(root.BlockDiagram, Constant.Create(root.BlockDiagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error).OutputTerminal, errorIn);
            var associator = new DecompositionTerminalAssociator(node.Terminals);
            var diagram = DfirRoot.Create().BlockDiagram;
            node.DecomposeAsync(diagram, associator, null, CompileCancellationToken.NonCancellableToken).Wait();

            var inner = associator.GetAssociatedTerminalsByIdentifier(errorIn.Identifier).Single();
            Assert.Same(diagram.Nodes.OfType<MergeErrorsNode>().Single().InputTerminals.First(), inner);
            Assert.False(inner.IsConnected);
        }
    }
}
