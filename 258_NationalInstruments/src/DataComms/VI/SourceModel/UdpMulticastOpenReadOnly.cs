using System;
using System.Collections.Generic;
using System.ComponentModel;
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
    /// Node implementation for UdpMulticastOpenReadOnly.
    /// </summary>
    public class UdpMulticastOpenReadOnly : Node, IDfirBuilderNodeProvider
    {
        /// <summary>Element name for node XML.</summary>
        public const string ElementName = "UdpMulticastOpenReadOnly";

        /// <summary>Property symbol for node terminal collection.</summary>
        /// <remarks>Serialized using an explicit serializer.</remarks>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<UdpMulticastOpenReadOnly>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// This collection owns the seven terminals and is what Components returns.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        
        /// <summary>
        /// This variant has no time-to-live terminal. It therefore does not override
        /// GetDefaultValueForTerminal, and every input uses the base default.
        /// </summary>
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "error out");
        private readonly NodeTerminal _actualPortTerminal = new NodeTerminal(Direction.Output, PFTypes.UInt16, "actual port");
        private readonly NodeTerminal _connectionIdTerminal = new NodeTerminal(Direction.Output, TcpUdp.UdpNetworkConnectionRefnum, "connection ID");
        private readonly NodeTerminal _netAddressTerminal = new NodeTerminal(Direction.Input, PFTypes.String, "net address");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "error in");
        private readonly NodeTerminal _multicastAddressTerminal = new NodeTerminal(Direction.Input, PFTypes.String, "multicast address");
        private readonly NodeTerminal _portTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt16, "port");

        /// <summary>
        /// Initializes a new instance of the <see cref="UdpMulticastOpenReadOnly"/> class.
        /// This constructor is for internal source model use.
        /// </summary>
        protected UdpMulticastOpenReadOnly()
        {
            // The Add order sets the terminal order returned by Components. It matches the
            // read-write variant with time-to-live left out, so multicast address and port each
            // sit one position earlier there.
            _terminals = new OwnerComponentCollection(this);
            _terminals.Add(this._errorOutTerminal);
            _terminals.Add(this._actualPortTerminal);
            _terminals.Add(this._connectionIdTerminal);
            _terminals.Add(this._netAddressTerminal);
            _terminals.Add(this._errorInTerminal);
            _terminals.Add(this._multicastAddressTerminal);
            _terminals.Add(this._portTerminal);

            // Icon geometry is set before Init so the node has bounds even before any saved state
            // is applied.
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
        /// The XML element name for the UdpMulticastOpenReadOnly node.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms"); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UdpMulticastOpenReadOnly"/> class.
        /// </summary>
        /// <param name="elementCreateInfo">Initializes the node from a deserialized XML document.</param>
        /// <returns>A new <see cref="UdpMulticastOpenReadOnly"/>.</returns>
        [XmlParserFactoryMethodAttribute("UdpMulticastOpenReadOnly", "http://www.ni.com/LabVIEW.DataComms")] 
        public static UdpMulticastOpenReadOnly Create(IElementCreateInfo elementCreateInfo)
        {
            UdpMulticastOpenReadOnly createPrim = new UdpMulticastOpenReadOnly();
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
                // The icon has a fixed layout and returns early, skipping the list-view
                // arrangement.
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                    return;
                }

                ArrangeListView();
            }
            else if (hints.HasFlag(EnsureViewHints.Size))
            {
                // This branch runs for size-only changes in either template.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Size is predetermined
            this.Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40f, 40f);

            // Update terminal locations based on new size.
            this._netAddressTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Large, 1);
            // Left-edge rows are port 0, multicast address 1, error in 3. Row 2, which holds
            // time-to-live in the other variants, stays empty so the shared rows line up. Net
            // address is on the top edge at position 1.
            this._portTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 0);
            this._multicastAddressTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 1);
            this._errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 3);

            // Outputs sit on the right edge at x = 40: connection ID on row 0, actual port on row
            // 1, error out on row 3.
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
            // Same compiler node as the other multicast opens, built in ReadOnly mode. No separate
            // time-to-live value exists for it to read from a terminal.
            return new UdpMulticastOpenNode(null, terminalInfo, UdpMulticastOpenMode.ReadOnly);
        }
    }
}
