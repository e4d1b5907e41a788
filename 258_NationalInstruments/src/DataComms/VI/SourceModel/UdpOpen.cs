/*
 * Defines a diagram node that opens a UDP connection, with three outputs, five inputs, a default
 * timeout, an icon or list layout and a conversion to a compiler node. The constructor is
 * protected, so Create builds the node and then calls Init. The constructor fills _terminals in a
 * fixed order. GetDefaultValueForTerminal and SetIconViewGeometry both pick terminals by their
 * position in that order, so all three must change together.
 */
using static NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp;
using System;
using System.Collections.Generic;
using System.Linq;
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
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.DataComms.VI.CommonModel;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Dfir.Plugin;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.SourceModel.Node;
using Direction = NationalInstruments.SourceModel.Direction;


namespace NationalInstruments.DataComms.VI.SourceModel
{
/// <summary>
    /// UDP open VIR
    /// </summary>
    [PersistedName(ElementName)]
    public class UdpOpen : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
            /// Element name
            /// </summary>
        public const string ElementName = "UdpOpen";

        /// <summary>
    /// The node terminals property
    /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<UdpOpen>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        private readonly OwnerComponentCollection _terminals;

        /// <summary>
            /// Constructor
            /// </summary>
        protected UdpOpen()
        {
            // Indexes 0 to 2 are the outputs and 3 to 7 the inputs. Reordering these lines shifts
            // which terminal gets the timeout default and which hotspot.
            _terminals = new OwnerComponentCollection(this)
            {
                // Outputs
                new NodeTerminal(Direction.Output, PFTypes.Error, "error out"),
                new NodeTerminal(Direction.Output, PFTypes.UInt16, "actual port"),
                new NodeTerminal(Direction.Output, UdpNetworkConnectionRefnum, "connection ID"),

                // Inputs
                new NodeTerminal(Direction.Input, PFTypes.String, "net address"),
                new NodeTerminal(Direction.Input, PFTypes.Error, "error in"),
                new NodeTerminal(Direction.Input, PFTypes.Int32, "timeout ms"),
                new NodeTerminal(Direction.Input, PFTypes.String, "service name"),
                new NodeTerminal(Direction.Input, PFTypes.UInt16, "port"),
            };

            // Gives a new node its icon geometry before any EnsureView call.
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
            // Only index 5, the sixth terminal added (timeout ms), gets a node-specific default of
            // 25000. Every other terminal, including port and service name, falls back to the base
            // default.
            switch (terminalIndex)
            {
                case 5: // Timeout MS
                    return 25000;
                default:
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
            /// Create a UDP Open node
            /// </summary>
            /// <param name="elementCreateInfo"></param>
            /// <returns></returns>
        [XmlParserFactoryMethodAttribute(ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static UdpOpen Create(IElementCreateInfo elementCreateInfo)
        {
            // Init must run after construction for the node to be fully set up from the parsed
            // element.
            var node = new UdpOpen();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Arrangement is checked first, so if both flags are set the else-if skips
            // ArrangeListViewOutputs.
            if (hints.HasFlag(EnsureViewHints.Arrangement))
            {
                // With no template the node shows as an icon and its fixed hotspots are reapplied;
                // any other template uses the list layout.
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
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the icon view geometry
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and resets the size to 40 by 40, the box the hotspots
            // below are measured in.
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs sit on the right edge (x 40) and net address on the top edge (y 0). The
            // other four inputs run down the left edge, from error in at y 35 to port at y 5.
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 15);
            terminals[2].Hotspot = new SMPoint(40, 5);
            terminals[3].Hotspot = new SMPoint(15, 0);
            terminals[4].Hotspot = new SMPoint(0, 35);
            terminals[5].Hotspot = new SMPoint(0, 25);
            terminals[6].Hotspot = new SMPoint(0, 15);
            terminals[7].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
            /// Builds the node
            /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Neither terminalInfo nor helper is used. The compiler node comes from
            // UdpOpenNode.Create with a null argument.
            return UdpOpenNode.Create(null);
        }
    }
}
