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
    /// Node implementation for UdpMulticastOpenReadWrite.
    /// </summary>
    public class UdpMulticastOpenReadWrite : Node, IDfirBuilderNodeProvider
    {
        /// <summary>Element name for node XML.</summary>
        public const string ElementName = "UdpMulticastOpenReadWrite";

        /// <summary>Property symbol for node terminal collection.</summary>
        /// <remarks>Serialized using an explicit serializer.</remarks>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<UdpMulticastOpenReadWrite>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// This collection owns the terminals and is what Components returns.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        #region Terminals
        /// <summary>Terminal for error out.</summary>
        public Terminal ErrorOutTerminal
        {
            // Each accessor reads NodeTerminals by position, assuming it follows the order of the
            // Add calls in the constructor. Reordering, inserting or removing an Add silently
            // rebinds every property below to a different terminal.
            get { return this.NodeTerminals.ElementAt(0); }
        }

        /// <summary>Terminal for actual port.</summary>
        public Terminal ActualPortTerminal
        {
            get { return this.NodeTerminals.ElementAt(1); }
        }

        /// <summary>Terminal for connection ID.</summary>
        public Terminal ConnectionIdTerminal
        {
            get { return this.NodeTerminals.ElementAt(2); }
        }

        /// <summary>Terminal for net address.</summary>
        public Terminal NetAddressTerminal
        {
            get { return this.NodeTerminals.ElementAt(3); }
        }

        /// <summary>Terminal for error in.</summary>
        public Terminal ErrorInTerminal
        {
            get { return this.NodeTerminals.ElementAt(4); }
        }

        /// <summary>Terminal for time-to-live.</summary>
        public Terminal TimeToLiveTerminal
        {
            get { return this.NodeTerminals.ElementAt(5); }
        }

        /// <summary>Terminal for multicast address.</summary>
        public Terminal MulticastAddressTerminal
        {
            get { return this.NodeTerminals.ElementAt(6); }
        }

        /// <summary>Terminal for port.</summary>
        public Terminal PortTerminal
        {
            get { return this.NodeTerminals.ElementAt(7); }
        }
        #endregion Terminals

        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "error out");
        /// <summary>
        /// Actual port is a UInt16 output, so it ranges from 0 to 65535.
        /// </summary>
        private readonly NodeTerminal _actualPortTerminal = new NodeTerminal(Direction.Output, PFTypes.UInt16, "actual port");
        private readonly NodeTerminal _connectionIdTerminal = new NodeTerminal(Direction.Output, TcpUdp.UdpNetworkConnectionRefnum, "connection ID");
        private readonly NodeTerminal _netAddressTerminal = new NodeTerminal(Direction.Input, PFTypes.String, "net address");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "error in");
        private readonly NodeTerminal _timeToLiveTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt16, "time-to-live");
        private readonly NodeTerminal _multicastAddressTerminal = new NodeTerminal(Direction.Input, PFTypes.String, "multicast address");
        private readonly NodeTerminal _portTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt16, "port");

        /// <summary>
        /// Initializes a new instance of the <see cref="UdpMulticastOpenReadWrite"/> class.
        /// This constructor is for internal source model use.
        /// </summary>
        protected UdpMulticastOpenReadWrite()
        {
            // The Add order, outputs first then inputs, fixes the positions used by the accessors
            // above. Index 5 is time-to-live and index 7 is port.
            _terminals = new OwnerComponentCollection(this);
            _terminals.Add(this._errorOutTerminal);
            _terminals.Add(this._actualPortTerminal);
            _terminals.Add(this._connectionIdTerminal);
            _terminals.Add(this._netAddressTerminal);
            _terminals.Add(this._errorInTerminal);
            _terminals.Add(this._timeToLiveTerminal);
            _terminals.Add(this._multicastAddressTerminal);
            _terminals.Add(this._portTerminal);

            // Geometry is set here so a newly built node already has bounds and hotspots before
            // Create calls Init.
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
        /// The XML element name for the UdpMulticastOpenReadWrite node.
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
            // subnet. The value is boxed as ushort to match the UInt16 terminal type. The match
            // compares against this node's own terminal instance.
            if (terminal.Equals(this._timeToLiveTerminal))
                return (ushort)1;
            // Every other terminal falls back to the base default.
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UdpMulticastOpenReadWrite"/> class.
        /// </summary>
        /// <param name="elementCreateInfo">Initializes the node from a deserialized XML document.</param>
        /// <returns>A new <see cref="UdpMulticastOpenReadWrite"/>.</returns>
        [XmlParserFactoryMethodAttribute("UdpMulticastOpenReadWrite", "http://www.ni.com/LabVIEW.DataComms")] 
        public static UdpMulticastOpenReadWrite Create(IElementCreateInfo elementCreateInfo)
        {
            UdpMulticastOpenReadWrite createPrim = new UdpMulticastOpenReadWrite();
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
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                    return;
                }

                ArrangeListView();
            }
            else if (hints.HasFlag(EnsureViewHints.Size))
            {
                // Size-only changes re-arrange just the list-view outputs, whatever the template.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Size is predetermined
            this.Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40f, 40f);

            // Update terminal locations based on new size.
            this._netAddressTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Large, 1);
            // Left-edge rows run port 0, multicast address 1, time-to-live 2, error in 3. Net
            // address sits on the top edge at position 1 rather than on the left.
            this._portTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 0);
            this._multicastAddressTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 1);
            this._timeToLiveTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 2);
            this._errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 3);

            // Outputs are placed against the 40-unit width, so they land on the right edge.
            // Connection ID takes row 0, actual port row 1, error out row 3, and row 2 is unused.
            this._connectionIdTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40f, 0);
            this._actualPortTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40f, 1);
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
            // The same compiler node class serves all three multicast variants. Only the mode
            // differs, and here it is ReadWrite.
            return new UdpMulticastOpenNode(null, terminalInfo, UdpMulticastOpenMode.ReadWrite);
        }
    }
}
