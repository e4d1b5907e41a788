/*
 * Defines a diagram node that reads a UDP datagram as a byte array, with five outputs, four inputs
 * and defaults for timeout and maximum size. Create runs the constructor and then Init. The
 * constructor builds _terminals in a fixed order and sets the icon hotspots, and
 * GetDefaultValueForTerminal relies on that same order. It differs from the text read node in its
 * UInt8Array1D data output and in passing terminalInfo on to the compiler node. It does not
 * override SpecificKind, so the base kind is kept unchanged.
 */
using static NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataComms.VI;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Reflection;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Dfir;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.VI.CommonModel;
using NationalInstruments.Dfir.Plugin;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.SourceModel.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// UDP Read Binary VIR
    /// </summary>
    [PersistedName(ElementName)]
    public class UdpReadBinary : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name
        /// </summary>
        public const string ElementName = "UdpReadBinary";

        /// <summary>
        /// The node terminals property
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<UdpReadBinary>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Nine terminals in a fixed order: outputs at indexes 0 to 4, inputs at 5 to 8.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// Constructor
        /// </summary>
        public UdpReadBinary()
        {
            // Data out is a one-dimensional UInt8 array rather than a string. The address output
            // is a UInt32, matching AddressOutputType.UInt32 in BuildDfirNode.
            _terminals = new OwnerComponentCollection(this)
            {
                // Outputs
                new NodeTerminal(Direction.Output, PFTypes.Error, "error out"),
                new NodeTerminal(Direction.Output, PFTypes.UInt8Array1D, "data out"),
                new NodeTerminal(Direction.Output, UdpNetworkConnectionRefnum, "connection ID out"),
                new NodeTerminal(Direction.Output, PFTypes.UInt16, "port"),
                new NodeTerminal(Direction.Output, PFTypes.UInt32, "address"),

                // Inputs
                new NodeTerminal(Direction.Input, PFTypes.Error, "error in"),
                new NodeTerminal(Direction.Input, PFTypes.Int32, "timeout ms"),
                new NodeTerminal(Direction.Input, PFTypes.Int32, "max size"),
                new NodeTerminal(Direction.Input, UdpNetworkConnectionRefnum, "connection ID")
            };

            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms");

        /// <inheritdoc/>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            var terminalIndex = terminal.Index;
            // Index 6 (timeout ms) defaults to 25000 and index 7 (max size) to 548. Every other
            // index, inputs 5 and 8 included, uses the base default.
            switch (terminalIndex)
            {
                case 6: // Timeout MS
                    return 25000;
                case 7: // Max Size
                    return 548;
                default:
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Create a UDP Read Binary node
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns></returns>
        [XmlParserFactoryMethodAttribute(ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static UdpReadBinary Create(IElementCreateInfo elementCreateInfo)
        {
            // Init must follow construction so the node takes on the parsed element's settings.
            var node = new UdpReadBinary();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Arrangement wins over UpdateTerminalMetadata: if both flags are set, only the first
            // branch runs.
            if (hints.HasFlag(EnsureViewHints.Arrangement))
            {
                // No template means icon view, which reapplies the fixed hotspots; any other
                // template uses the list arrangement.
                if (Template == ViewElementTemplate.None)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasFlag(EnsureViewHints.UpdateTerminalMetadata))
            {
                // A metadata-only update re-lays out the list view's outputs without touching the
                // icon geometry.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the icon view geometry
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The size is reset to 40 by 40 while Left and Top are kept, so the node does not
            // move.
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 15);
            terminals[2].Hotspot = new SMPoint(40, 5);
            // Port (x 25) and address (x 15) go on the bottom edge, and inputs on the left edge
            // step up from error in at y 35 to connection ID at y 5.
            terminals[3].Hotspot = new SMPoint(25, 40);
            terminals[4].Hotspot = new SMPoint(15, 40);
            terminals[5].Hotspot = new SMPoint(0, 35);
            terminals[6].Hotspot = new SMPoint(0, 25);
            terminals[7].Hotspot = new SMPoint(0, 15);
            terminals[8].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// Builds the node
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Unlike the text read node, this passes terminalInfo to the compiler node factory;
            // helper is still unused.
            return UdpReadBinaryNode.Create(null, terminalInfo, AddressOutputType.UInt32);
        }
    }
}
