using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.VI.Dfir;
using Xunit;

namespace NationalInstruments.DataComms.Tests
{
    /// <summary>
    /// Message Send writes its message through the library's blocking write, which takes a variant: a wired message
    /// of another type is converted to a variant first, an unwired one goes straight to the write.
    /// </summary>
    public class MessageSendDecompositionTests
    {
        [Fact]
        public void AWiredMessageIsSentAsAVariantAndAnUnwiredOneIsNotConverted()
        {
            Assert.Single(Decompose(wireMessage: true).Nodes.OfType<ToVariantPrimitive>());
            Assert.Empty(Decompose(wireMessage: false).Nodes.OfType<ToVariantPrimitive>());
        }

        private static Diagram Decompose(bool wireMessage)
        {
            var root = DfirRoot.Create();
            var node = MessageSendNode.Create(root.BlockDiagram, Enumerable.Empty<DfirDependency>());
            if (wireMessage)
            {
                var message = node.GetTerminalByName(MessageSendNode.MessageInTermName);
                Wire.Create(root.BlockDiagram, Constant.Create(root.BlockDiagram, 7).OutputTerminal, message);
                message.DataType = PFTypes.Int32;
            }
            var diagram = DfirRoot.Create().BlockDiagram;
            node.DecomposeAsync(diagram, new DecompositionTerminalAssociator(node.Terminals), null, CompileCancellationToken.NonCancellableToken).Wait();
            return diagram;
        }
    }
}
