/*
 * Swaps classic TCP, UDP and IP-to-string primitives for nodes in the DataComms namespace. One
 * lazily built table from PrimitiveId to node name decides both whether this transformer applies
 * and which node to create. For each supported primitive, the transform creates the node and
 * registers it against the classic primitive. For TcpRead with an unwired "bytes to read" input,
 * it also adds a zero Int32 literal and wires it into the new node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.SourceModel.Node;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;
using PrimitiveId = NationalInstruments.Conversion.Classic.Heap.PrimitiveId;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
    [Export(typeof(IBasicObjectConversionTransformer))]
    internal class DataCommsPrimitiveConverter : SingleTypeConversionTransformer<Primitive>
    {
        /// <summary>
        /// Static and lazy, so the table is built once on first use and shared by every instance of
        /// the transformer.
        /// </summary>
        private static readonly Lazy<Dictionary<PrimitiveId, string>> _primitiveIdToNameMap =
            new Lazy<Dictionary<PrimitiveId, string>>(CreatePrimitiveIDToStringMap);

        protected override bool ShouldTransformOfT(Primitive obj)
        {
            // A primitive is transformed exactly when its id is a key in the table, so lookups in
            // TransformOfTAsync are expected to succeed.
            return SupportsPrimitiveId(obj.PrimitiveId);
        }

        public static bool SupportsPrimitiveId(PrimitiveId id)
        {
            return _primitiveIdToNameMap.Value.ContainsKey(id);
        }

        protected override async Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            string targetName;
            bool foundPrimitiveInMap = _primitiveIdToNameMap.Value.TryGetValue(obj.PrimitiveId, out targetName);
            // Only primitives that passed SupportsPrimitiveId reach this point, so the assert
            // flags any mismatch between that check and the table.
            Log.Assert(1305699460u, foundPrimitiveInMap, "Primitive " + obj.PrimitiveId + " says it is supported, but is not in mapping");

            // all nodes in any VI
            var datacommsNode = context.VirtualInstrument.CreateNode<Node>(targetName, "http://www.ni.com/LabVIEW.DataComms");
            // Registers the new node as the replacement for the classic primitive in the
            // conversion context.
            context.AddNode(obj, datacommsNode);
            if (obj.PrimitiveId == PrimitiveId.TcpRead)
            {
                // graph cleanup - set the number of bytes to read to 0
                // to eliminate bogus corruption reports in both VI and XControl due to the conversion process
                var tcpBytesToReadInput = obj.InputTerminals.First(terminal => terminal.TerminalName == "bytes to read");
                // A connected input keeps its wire; only an unconnected terminal gets the zero
                // literal.
                if (tcpBytesToReadInput.OwnerSignal == null)
                {
                    // The new node's terminal is matched by ReferenceName, while the classic
                    // terminal above was matched by TerminalName.
                    var tcpReadTerminalBytesToRead = datacommsNode.WireableTerminals.First(terminal => terminal.ReferenceName == "bytes to read");
                    var literal = await context.VirtualInstrument.CreateLiteralAsync(PFTypes.Int32, 0);
                    // The literal is registered against the same classic primitive as the TcpRead
                    // node itself.
                    context.AddNode(obj, literal);
                    datacommsNode.Diagram.WireWithin(literal.OutputTerminal, tcpReadTerminalBytesToRead);
                }
            }
        }

        /// <summary>
        /// Ten entries. Most names match the id, but UdpMulticastOpen maps to
        /// "UdpMulticastOpenReadWrite" and IPToString to "IpAddressToString".
        /// </summary>
        private static Dictionary<PrimitiveId, string> CreatePrimitiveIDToStringMap()
        {
            var map = new Dictionary<PrimitiveId, string>();
            map[PrimitiveId.TcpCreateListener] = "TcpCreateListener";
            map[PrimitiveId.TcpOpenConnection] = "TcpOpenConnection";
            map[PrimitiveId.TcpRead] = "TcpRead";
            map[PrimitiveId.TcpWaitOnListener] = "TcpWaitOnListener";
            map[PrimitiveId.TcpWrite] = "TcpWrite";

            map[PrimitiveId.UdpMulticastOpen] = "UdpMulticastOpenReadWrite";
            map[PrimitiveId.UdpOpen] = "UdpOpen";
            map[PrimitiveId.UdpRead] = "UdpRead";
            map[PrimitiveId.UdpWrite] = "UdpWrite";

            // this is really in the networking palette, but since it's data related, I'm putting in the datacomms palette
            map[PrimitiveId.IPToString] = "IpAddressToString";

            return map;
        }
    }
}
