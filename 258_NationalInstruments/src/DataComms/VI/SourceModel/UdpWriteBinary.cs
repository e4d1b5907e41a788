using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>A node that writes to UDP connections</summary>
    public class UdpWriteBinary : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        /// <summary>The XML element name</summary>
        public const string ElementName = "UdpWriteBinary";

        /// <summary>The terminals which correspond to the Node terminals</summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>Constructor of the instance</summary>
        protected UdpWriteBinary()
        {
            // The add order fixes each terminal's position. GetDefaultValueForTerminal and
            // SetIconViewGeometry both address terminals by that position, so inserting or
            // reordering an add here shifts which terminal they touch.
            _terminals = new OwnerComponentCollection(this);
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));
            _terminals.Add(new NodeTerminal(Direction.Output, TcpUdp.UdpNetworkConnectionRefnum, "connection ID out"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.UInt16, "port or service name"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, "address"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, "error in"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, "timeout ms"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.UInt8Array1D, "data in"));
            _terminals.Add(new NodeTerminal(Direction.Input, TcpUdp.UdpNetworkConnectionRefnum, "connection ID"));

            // Geometry is set at construction, so a node has its 40 x 40 icon layout before any
            // view hint arrives.
            SetIconViewGeometry();
        }

        /// <inheritdoc /> 
        public override IEnumerable<Element> Components
        {
            // Returning the terminal collection makes the terminals the child elements of this
            // node.
            get { return _terminals; }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // The name and namespace here must stay the same as in the factory attribute on
            // Create, so saved diagrams holding this element map back to this class.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms"); }
        }

        /// <summary>Overridable method that returns the default values of a terminal.
        /// Derived classes are allowed to override GetDefaultValueForTerminal and return custom values.</summary>
        /// <param name="terminal">The terminal to return a default value for</param>
        /// <returns>The default value of the terminal</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            var index = ((Terminal)terminal).Index;
            // Index 5 is "timeout ms", the sixth terminal added in the constructor. An unwired
            // timeout defaults to 25000 ms, which is 25 seconds. Every other terminal uses the
            // base default.
            if (index == 5) // Timeout
            {
                return 25000;
            }
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary> Creates an instance of the UdpWriteBinary.</summary>
        /// <param name="elementCreateInfo">Element creation information.</param>
        /// <returns>New instance of the UdpWriteBinary element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static UdpWriteBinary Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so loading goes through this factory. Init runs here
            // rather than in the constructor, so the node gets its creation info only by this
            // path.
            var elem = new UdpWriteBinary();
            elem.Init(elementCreateInfo);
            return elem;
        }

        /// <inheritdoc /> 
        public override void EnsureView(EnsureViewHints hints)
        {
            // A freshly created element gets the layout for its current template. Icon view uses
            // the fixed hotspots below, and any other template is arranged as a list.
            if (hints.HasFlag(EnsureViewHints.Initialize))
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
                
            }
            else if (hints.HasFlag(EnsureViewHints.WiresChanged | EnsureViewHints.OcmComponentsChanged))
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the geometry info appropriate for icon view.
        /// </summary>
        private void SetIconViewGeometry()
        {

            Bounds = new SMRect(Left, Top, 40f, 40f);
            // nt follows the constructor's add order. 0 and 1 are the outputs on the right edge (x
            // = 40), and 2 and 3 sit on the top edge (y = 0). 4 to 7 are inputs on the left edge,
            // stepping by 10 from y = 35 up to y = 5.
            var nt = _terminals.OfType<NodeTerminal>().ToArray();

            nt[0].Hotspot = new SMPoint(40, 35);
            nt[1].Hotspot = new SMPoint(40, 5);

            nt[2].Hotspot = new SMPoint(25, 0);
            nt[3].Hotspot = new SMPoint(15, 0);

            nt[4].Hotspot = new SMPoint(0, 35);
            nt[5].Hotspot = new SMPoint(0, 25);
            nt[6].Hotspot = new SMPoint(0, 15);
            nt[7].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// Builds dfir node.
        /// </summary>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="helper">The helper.</param>
        /// <returns>Dfir Node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new UdpWriteBinaryNode(null, terminalInfo);
        }

        /// <summary>Defines the node terminal property</summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<UdpWriteBinary>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
