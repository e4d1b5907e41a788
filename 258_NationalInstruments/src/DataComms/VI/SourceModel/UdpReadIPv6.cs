/*
 * Defines a diagram node that reads a text datagram and reports the sender's address as a string
 * rather than a number. It has the same terminal order, defaults and icon layout as the text read
 * node. The protected constructor adds terminals one at a time, and Create runs it and then Init.
 * The default-value switch and the hotspot assignments address terminals by their position in
 * _terminals, so that order must stay fixed. BuildDfirNode reuses UdpReadNode with a string
 * address output, and SpecificKind substitutes a text-specific name into the base kind.
 */
using static NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp;
using System;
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
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.VI.CommonModel;
using NationalInstruments.Dfir.Plugin;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.SourceModel.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// UDP Read VIR (Read From)
    /// </summary>
    [PersistedName(ElementName)]
    public class UdpReadIPv6 : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Kept private, unlike the other read nodes, so other code cannot refer to this element
        /// name through the class. The attributes and the XmlElementName getter still use it.
        /// </summary>
        private const string ElementName = "UdpReadIPv6";

        /// <summary>
        /// The node terminals property
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<UdpReadIPv6>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The nine terminals in insertion order: outputs at indexes 0 to 4, inputs at 5 to 8.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// Constructor
        /// </summary>
        protected UdpReadIPv6()
        {
            // The collection is created empty and filled by the Add calls below. The call order
            // sets each terminal's position.
            _terminals = new OwnerComponentCollection(this);

            // Outputs
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.String, "data out"));
            _terminals.Add(new NodeTerminal(Direction.Output, UdpNetworkConnectionRefnum, "connection ID out"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.UInt16, "port"));
            // The address output is a String here rather than UInt32, which matches
            // AddressOutputType.String in BuildDfirNode.
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.String, "address"));

            // Inputs
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, "error in"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, "timeout ms"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, "max size"));
            // Connection ID is the last terminal at index 8, so its hotspot is the final one set
            // in SetIconViewGeometry.
            _terminals.Add(new NodeTerminal(Direction.Input, UdpNetworkConnectionRefnum, "connection ID"));

            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms");
            }
        }

        /// <inheritdoc/>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            var terminalIndex = terminal.Index;
            // Index 6 (timeout ms) defaults to 25000 and index 7 (max size) to 548. Other
            // terminals get the base default.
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
        public static UdpReadIPv6 Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so this registered factory is the way parsed XML
            // creates the node; Init runs after construction.
            var node = new UdpReadIPv6();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // If both Arrangement and UpdateTerminalMetadata are set, only the arrangement branch
            // runs because of the else-if.
            if (hints.HasFlag(EnsureViewHints.Arrangement))
            {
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
                // Metadata-only updates re-lay out just the outputs of the list view.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the icon view geometry
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The size is reset to 40 by 40 at the current Left and Top; the hotspots below are
            // measured inside that box.
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 15);
            terminals[2].Hotspot = new SMPoint(40, 5);
            // Port at x 25 and address at x 15 sit on the bottom edge (y 40). The inputs follow on
            // the left edge, from y 35 down to y 5.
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
            // This reuses the text read node's compiler node and selects the string address form.
            // terminalInfo and helper are not used.
            return UdpReadNode.Create(null, AddressOutputType.String);
        }

        /// <inheritdoc/>
        public override string SpecificKind => base.SpecificKind.Replace(ElementName, "UdpReadTextIPv6");
    }
}
