using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// Node implementation for UdpMulticastOpenWriteOnly.
    /// </summary>
    public class UdpMulticastOpenWriteOnly : Node, IDfirBuilderNodeProvider
    {
        /// <summary>Element name for node XML.</summary>
        public const string ElementName = "UdpMulticastOpenWriteOnly";

        /// <summary>Property symbol for node terminal collection.</summary>
        /// <remarks>Serialized using an explicit serializer.</remarks>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<UdpMulticastOpenWriteOnly>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// This collection owns the six terminals and is what Components returns.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "error out");
        private readonly NodeTerminal _connectionIdTerminal = new NodeTerminal(Direction.Output, TcpUdp.UdpNetworkConnectionRefnum, "connection ID");
        private readonly NodeTerminal _netAddressTerminal = new NodeTerminal(Direction.Input, PFTypes.String, "net address");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "error in");
        private readonly NodeTerminal _timeToLiveTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt16, "time-to-live");
        private readonly NodeTerminal _portTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt16, "port");

        /// <summary>
        /// Initializes a new instance of the <see cref="UdpMulticastOpenWriteOnly"/> class.
        /// This constructor is for internal source model use.
        /// </summary>
        protected UdpMulticastOpenWriteOnly()
        {
            // The Add order, outputs first then inputs, sets the order Components returns. This
            // variant has no actual port or multicast address, so its six terminals do not line up
            // by position with the read-write variant.
            _terminals = new OwnerComponentCollection(this);
            _terminals.Add(this._errorOutTerminal);
            _terminals.Add(this._connectionIdTerminal);
            _terminals.Add(this._netAddressTerminal);
            _terminals.Add(this._errorInTerminal);
            _terminals.Add(this._timeToLiveTerminal);
            _terminals.Add(this._portTerminal);

            // Geometry is fixed at construction, so Create hands Init a node that already has
            // bounds and hotspots.
            this.SetIconViewGeometry();
        }

        /// <summary>
        /// A list of the child components contained in this node.
        /// </summary>
        /// <value>List of child component <see cref="Element"/>s.</value>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// The XML element name for the UdpMulticastOpenWriteOnly node.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms"); }
        }

        /// <summary>
        /// Provides the default value for a node terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The default value for this terminal.</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // An unwired time-to-live defaults to 1, which keeps multicast datagrams on the local
            // subnet. The value is returned as ushort to match the UInt16 terminal.
            if (terminal.Equals(this._timeToLiveTerminal))
                return (ushort)1;
            // All other terminals use the base default.
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UdpMulticastOpenWriteOnly"/> class.
        /// </summary>
        /// <param name="elementCreateInfo">Initializes the node from a deserialized XML document.</param>
        /// <returns>A new <see cref="UdpMulticastOpenWriteOnly"/>.</returns>
        [XmlParserFactoryMethodAttribute("UdpMulticastOpenWriteOnly", "http://www.ni.com/LabVIEW.DataComms")] 
        public static UdpMulticastOpenWriteOnly Create(IElementCreateInfo elementCreateInfo)
        {
            UdpMulticastOpenWriteOnly createPrim = new UdpMulticastOpenWriteOnly();
            createPrim.Init(elementCreateInfo);
            return createPrim;
        }

        /// <summary>
        /// Ensures the view reflects changes made to this element.
        /// </summary>
        /// <param name="hints">Describes what updates are necessary to ensure the view reflects the changes made to this element.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Always handle structural changes, such as changes to terminals or whether or not error terminals are showing.
            if (hints.HasFlag(EnsureViewHints.Structure))
            {
                // In icon view the layout is fixed, so it returns without arranging the list view.
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                    return;
                }

                ArrangeListView();
            }
            else if (hints.HasFlag(EnsureViewHints.Size))
            {
                // Size-only changes re-arrange just the list-view outputs, regardless of template.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Size is predetermined
            this.Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40f, 40f);

            // Update terminal locations based on new size.
            this._netAddressTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Large, 1);
            // Left-edge rows are port 0, time-to-live 2, error in 3. Row 1, which holds multicast
            // address when reading, stays empty. Net address is on the top edge at position 1.
            this._portTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 0);
            this._timeToLiveTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 2);
            this._errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 3);

            // Only two outputs exist, connection ID on row 0 and error out on row 3, both against
            // the 40-unit width on the right edge.
            this._connectionIdTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40f, 0);
            this._errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40f, 3);
        }

        /// <summary>
        /// Builds a Dfir.Node from this PluginNode.
        /// </summary>
        /// <param name="terminalInfo">
        /// Contains the PluginNode inputs and outputs.
        /// Use terminalInfo.TerminalMap to map the source Terminals to Dfir.Terminals.
        /// </param>
        /// <param name="helper">Provides services to make Dfir instantiation easier.</param>
        /// <returns>The Dfir node that implements this PluginNode</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Same compiler node as the other multicast opens, in WriteOnly mode. Time-to-live is
            // wired here but absent from the read-only variant.
            return new UdpMulticastOpenNode(null, terminalInfo, UdpMulticastOpenMode.WriteOnly);
        }
    }
}
