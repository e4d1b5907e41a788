using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using Xunit;

namespace NationalInstruments.DataComms.Tests
{
    /// <summary>
    /// UDP Write's address: a numeric wire settles on UInt32 and goes straight to the library's primitive; a host name
    /// settles on String and is converted to an IP address that feeds the primitive's address.
    /// </summary>
    public class UdpWriteDecompositionTests
    {
        [Fact]
        public void AHostNameIsConvertedToAnAddressAndANumberIsWiredStraight()
        {
            var byNumber = Decompose((ushort)7, out var numberNode);
            var byName = Decompose("localhost", out var nameNode);

            Assert.Equal(PFTypes.UInt32, numberNode.AddressTerminal.DataType);
            Assert.Single(byNumber.Nodes);
            Assert.Equal(PFTypes.String, nameNode.AddressTerminal.DataType);
            Assert.Contains(byName.Nodes, n => n is StringToIpAddressNode);
            var primitive = byName.Nodes.OfType<LegacyPrimitive>().Single();
            Assert.True(primitive.Terminals[3].IsConnected);
            Assert.Equal(PFTypes.UInt32, primitive.Terminals[3].DataType);
        }

        private static Diagram Decompose(object address, out UdpWriteNode node)
        {
            var root = DfirRoot.Create();
            node = UdpWriteNode.Create(root.BlockDiagram);
            var constant = Constant.Create(root.BlockDiagram, address);
            var wire = Wire.Create(root.BlockDiagram, constant.OutputTerminal, node.AddressTerminal);
            foreach (var terminal in wire.Terminals)
            {
                terminal.DataType = constant.OutputTerminal.DataType; // the wire's own type propagation
            }
            node.DoTypePropagationAsync(node, null, CompileCancellationToken.NonCancellableToken).Wait();
            var diagram = DfirRoot.Create().BlockDiagram;
            node.DecomposeAsync(diagram, new DecompositionTerminalAssociator(node.Terminals), null, CompileCancellationToken.NonCancellableToken).Wait();
            return diagram;
        }
    }
}
