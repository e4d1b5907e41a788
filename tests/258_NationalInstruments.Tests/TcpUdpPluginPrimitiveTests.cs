/*
 * Decomposes two kinds of node into fresh diagrams and follows wires back from primitive inputs to
 * what drives them. UDP Read is created with each address output type and type-propagated first;
 * TCP Write Binary is built from a hand-made terminal list, with its data input wired or not.
 * Source walks one wire back from a sink.
 */
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Restricted.DataComms.VI.CommonModel;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.VI.Dfir;
using Xunit;

namespace NationalInstruments.DataComms.Tests
{
    /// <summary>
    /// The nodes that decompose into the data-comms plug-in primitives: UDP Read's string address is the library
    /// primitive's UInt32 address turned to dot notation by IP To String; TCP Write Binary casts wired data to a string
    /// ahead of TCP Write, and leaves an unwired data input unwired.
    /// </summary>
    public class TcpUdpPluginPrimitiveTests
    {
        [Fact]
        public void UdpReadConvertsTheAddressToTextOnlyWhenAStringIsAsked()
        {
            var asText = DecomposeUdpRead(AddressOutputType.String, out var associator);
            var asNumber = DecomposeUdpRead(AddressOutputType.UInt32, out _);

            // With a UInt32 address the decomposition holds a single node and no conversion.
            Assert.Single(asNumber.Nodes);
            var legacy = asText.Nodes.OfType<LegacyPrimitive>().Single();
            var toText = asText.Nodes.OfType<IpAddressToStringPrimitive>().Single();
            // Terminal 4 of the library primitive is its UInt32 address, which must feed the
            // conversion's net address input.
            Assert.Equal(PFTypes.UInt32, legacy.Terminals[4].DataType);
            Assert.Same(legacy.Terminals[4], Source(toText.NetAddressTerminal));
            // Dot notation is requested by a wired true constant.
            Assert.Equal(true, ((Constant)Source(toText.IsDotNotationTerminal).ParentNode).Value);
            // The node's outer address terminal maps to the conversion's name output, so the text
            // form is what leaves the node.
            Assert.Same(toText.NameTerminal, associator.GetAssociatedTerminalsByIdentifier("address").Single());
        }

        [Fact]
        public void TcpWriteBinaryCastsWiredDataToAString()
        {
            var wired = DecomposeTcpWriteBinary(true);
            var unwired = DecomposeTcpWriteBinary(false);

            var write = wired.Nodes.OfType<TcpWritePrimitive>().Single();
            var cast = wired.Nodes.OfType<TypeCastPrimitive>().Single();
            // The write takes its data from the cast's output, not from the node's data input.
            Assert.Same(cast.TypecastTerminal, Source(write.DataInTerminal));
            Assert.Empty(unwired.Nodes.OfType<TypeCastPrimitive>());
            Assert.False(unwired.Nodes.OfType<TcpWritePrimitive>().Single().DataInTerminal.IsConnected);
        }

        private static Terminal Source(Terminal sink)
        {
            ((Wire)sink.ConnectedTerminal.ParentNode).TryGetSourceTerminal(out var source);
            return source.ConnectedTerminal;
        }

        private static Diagram DecomposeUdpRead(AddressOutputType outputType, out DecompositionTerminalAssociator associator)
        {
            var node = UdpReadNode.Create(DfirRoot.Create().BlockDiagram, outputType);
            // Propagation runs first so the address terminal has its type when decomposition reads
            // it.
            node.DoTypePropagationAsync(node, null, CompileCancellationToken.NonCancellableToken).Wait();
            var diagram = DfirRoot.Create().BlockDiagram;
            // Kept as an out value so the test can map outer identifiers to inner terminals.
            associator = new DecompositionTerminalAssociator(node.Terminals);
            node.DecomposeAsync(diagram, associator, null, CompileCancellationToken.NonCancellableToken).Wait();
            return diagram;
        }

        private static Diagram DecomposeTcpWriteBinary(bool wireData)
        {
            var source = DfirRoot.Create().BlockDiagram;
            // Names in terminal order: the first three are outputs, the rest inputs, and every one
            // is typed Int32.
            var names = new[] { "error out", "bytes written", "connection ID out", "error in", "timeout ms", "data in", "connection ID" };
            var info = new PluginNodeTerminalInfo(names.Select((name, i) => new CommonPluginNodeTerminalInfo
            {
                Name = name,
                Direction = i < 3 ? Direction.Output : Direction.Input,
                DataType = PFTypes.Int32,
            }).ToList());
            var node = new TcpWriteBinaryNode(source, info);
            if (wireData)
            {
                // The Int32 constant 42 is data that is not a string, so the decomposition has to
                // cast it for TCP Write.
                Wire.Create(source, Constant.Create(source, 42).OutputTerminal, node.GetTerminalByName("data in"));
            }
            var diagram = DfirRoot.Create().BlockDiagram;
            node.DecomposeAsync(diagram, new DecompositionTerminalAssociator(node.Terminals), null, CompileCancellationToken.NonCancellableToken).Wait();
            return diagram;
        }
    }
}
