/*
 * Defines the diagram node for opening a TCP connection. The constructor builds a fixed, ordered
 * set of seven terminals. Two other members depend on that order: GetDefaultValueForTerminal
 * selects a terminal by index and SetIconViewGeometry by array position, so reordering or
 * inserting a terminal shifts both. Instances come from the static Create factory, which is marked
 * as the XML parser factory for this element and calls Init after construction. EnsureView re-runs
 * layout when the editor passes template or bounds hints, and BuildDfirNode maps the node to its
 * compiler primitive.
 */
using static NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using static NationalInstruments.SourceModel.EnsureViewHintsExtensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// TcpOpenConnection's source model element.
    /// </summary>
    public class TcpOpenConnection :
        NationalInstruments.SourceModel.Node,
        NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The primitive xml name
        /// </summary>
        public const string ElementName = "TcpOpenConnection";

        /// <summary>
        /// The property symbol used to associate persistence information for the terminals.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            NationalInstruments.SourceModel.Node.ExposeFixedNodeTerminalsProperty<TcpOpenConnection>(
                NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Holds the node's terminals in the order the constructor adds them. Components returns
        /// this same collection, and its positions are the indices that the default-value and
        /// hotspot code rely on.
        /// </summary>
        private readonly NationalInstruments.SourceModel.OwnerComponentCollection _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpOpenConnection"/> class.
        /// </summary>
        protected TcpOpenConnection()
        {
            _terminals = new NationalInstruments.SourceModel.OwnerComponentCollection(this);
            // Outputs are added first, then inputs, giving indices 0 to 6: error out 0, connection
            // ID 1, local port 2, error in 3, timeout ms 4, remote port or service name 5, address
            // 6.
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "error out"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum, "connection ID"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.UInt16, "local port"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "error in"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "timeout ms"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.UInt16, "remote port or service name"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.String, "address"));

            // Icon geometry is applied during construction, so a new node already has bounds and
            // hotspots before Init or any EnsureView call.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the components of this element.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Primitive's xml element name.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/LabVIEW.DataComms");

        /// <summary>
        /// Get default value for terminal. The default value will be serialized but is not used for persistence.
        /// </summary>
        public override object GetDefaultValueForTerminal(
            NationalInstruments.SourceModel.WireableTerminal terminal)
        {
            // Index 4 is timeout ms, so that input reads 60000 by default. Every other terminal,
            // including both port inputs and address, falls back to the base default.
            switch (terminal.Index)
            {
                case 4:
                    return 60000;
                default:
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Create an instance of an
        /// <see cref="NationalInstruments.DataComms.VI.SourceModel.TcpOpenConnection"/>
        /// from deserialized data.
        /// </summary>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.DataComms")]
        public static TcpOpenConnection Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so instances are obtained through this factory. Init
            // runs after construction, so the seven terminals and the icon geometry already exist
            // when the create info is applied.
            var result = new TcpOpenConnection();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Ensure the view matches the diagram.
        /// </summary>
        public override void EnsureView(NationalInstruments.SourceModel.EnsureViewHints hints)
        {
            // A template hint switches the whole layout: the icon view re-applies the fixed
            // hotspots, and any other template uses the list layout. A bounds hint alone only
            // rearranges the list-view outputs. With neither hint, nothing changes.
            if (hints.HasTemplateHint())
            {
                if (Template == NationalInstruments.SourceModel.ViewElementTemplate.IconView)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Keeps the current Left and Top and sets a 40 by 40 box. Outputs go on the right edge (x
        /// 40) and inputs on the left edge (x 0), at y values from 5 to 35 in steps of 10. Local
        /// port sits alone on the bottom edge at x 15. The array must hold the seven NodeTerminals
        /// in constructor order, or a hotspot lands on the wrong terminal.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40, 40);
            var tArray = this._terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
            tArray[0].Hotspot = new NationalInstruments.Core.SMPoint(40, 35); // error out
            tArray[1].Hotspot = new NationalInstruments.Core.SMPoint(40, 5); // connection ID
            tArray[2].Hotspot = new NationalInstruments.Core.SMPoint(15, 40); // local port
            tArray[3].Hotspot = new NationalInstruments.Core.SMPoint(0, 35); // error in
            tArray[4].Hotspot = new NationalInstruments.Core.SMPoint(0, 25); // timeout ms
            tArray[5].Hotspot = new NationalInstruments.Core.SMPoint(0, 15); // remote port or service name
            tArray[6].Hotspot = new NationalInstruments.Core.SMPoint(0, 5); // address
        }

        /// <summary>
        /// Build a Dfir node from this source model element.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(
            NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo,
            NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // terminalInfo and helper are not used; the result is the primitive's Create called
            // with a null argument.
            return TcpOpenConnectionPrimitive.Create(null);
        }
    }
}
