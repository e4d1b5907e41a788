/*
 * Defines a diagram node that reads a text datagram from a UDP connection, with five outputs, four
 * inputs and defaults for timeout and maximum size. Create runs the constructor and then Init. The
 * constructor builds _terminals in a fixed order and sets the icon hotspots.
 * GetDefaultValueForTerminal and SetIconViewGeometry both address terminals by that position.
 * BuildDfirNode asks for a read node whose address output is a UInt32, which matches the address
 * terminal. SpecificKind swaps the element name in the base kind for a text-specific name.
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
    /// UDP Read VIR
    /// </summary>
    [PersistedName(ElementName)]
    public class UdpRead : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name
        /// </summary>
        public const string ElementName = "UdpRead";

        /// <summary>
    /// The node terminals property
    /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<UdpRead>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Holds the nine terminals in order: outputs at indexes 0 to 4, inputs at 5 to 8.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// Constructor
        /// </summary>
        public UdpRead()
        {
            // The address output is PFTypes.UInt32. It has to agree with the
            // AddressOutputType.UInt32 passed in BuildDfirNode.
            _terminals = new OwnerComponentCollection(this)
            {
                // Outputs
                new NodeTerminal(Direction.Output, PFTypes.Error, "error out"),
                new NodeTerminal(Direction.Output, PFTypes.String, "data out"),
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
            // Index 6 is timeout ms, defaulting to 25000, and index 7 is max size, defaulting to
            // 548. Error in and connection ID (5 and 8) and all outputs use the base default.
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
        /// Create a UDP Read node
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns></returns>
        [XmlParserFactoryMethodAttribute(ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static UdpRead Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is public here, but the XML factory still calls Init before handing
            // the node back.
            var node = new UdpRead();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // When both Arrangement and UpdateTerminalMetadata are set, the else-if means only the
            // arrangement branch runs.
            if (hints.HasFlag(EnsureViewHints.Arrangement))
            {
                if (Template == ViewElementTemplate.None)
                {
                    // A node with no template is drawn as the 40 by 40 icon, so its hotspots are
                    // reset.
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasFlag(EnsureViewHints.UpdateTerminalMetadata))
            {
                // Metadata updates re-lay out only the output rows of the list view.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the icon view geometry
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Resets the size to 40 by 40 at the current position; the hotspots below are
            // coordinates inside that box.
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 15);
            terminals[2].Hotspot = new SMPoint(40, 5);
            // Port and address sit on the bottom edge (y 40) at x 25 and 15. The four inputs run
            // down the left edge, from error in at y 35 to connection ID at y 5.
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
            // terminalInfo and helper are unused. The UInt32 address type matches terminal 4, and
            // the string data output matches terminal 1.
            return UdpReadNode.Create(null, AddressOutputType.UInt32);
        }

        /// <inheritdoc/>
        public override string SpecificKind => base.SpecificKind.Replace(ElementName, "UdpReadText");
    }
}
