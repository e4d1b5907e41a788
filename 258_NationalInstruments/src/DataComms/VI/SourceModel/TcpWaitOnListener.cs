/*
 * Defines the diagram node that waits on a TCP listener. The constructor builds nine terminals:
 * five outputs, then four inputs. Their positions are shared state: GetDefaultValueForTerminal
 * gives defaults to two inputs by index, and SetIconViewGeometry places hotspots by array
 * position, so changing the terminal order shifts both. The static Create factory is marked for
 * XML parsing of this element and calls Init after construction. EnsureView redoes layout for
 * template or bounds hints, and BuildDfirNode returns the matching compiler primitive.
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
    /// TcpWaitOnListener's source model element.
    /// </summary>
    public class TcpWaitOnListener :
        NationalInstruments.SourceModel.Node,
        NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The primitive xml name
        /// </summary>
        public const string ElementName = "TcpWaitOnListener";

        /// <summary>
        /// The property symbol used to associate persistence information for the terminals.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            NationalInstruments.SourceModel.Node.ExposeFixedNodeTerminalsProperty<TcpWaitOnListener>(
                NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Holds the nine terminals in constructor order. Components exposes this collection
        /// directly, so its order is the index order seen by the default-value lookup.
        /// </summary>
        private readonly NationalInstruments.SourceModel.OwnerComponentCollection _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpWaitOnListener"/> class.
        /// </summary>
        protected TcpWaitOnListener()
        {
            _terminals = new NationalInstruments.SourceModel.OwnerComponentCollection(this);
            // Index order is: error out 0, remote port 1, remote address 2, listener ID out 3,
            // connection ID 4, error in 5, timeout ms 6, resolve remote address 7, listener ID in
            // 8. The two listener ID terminals share a type and differ only by direction and name.
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "error out"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.UInt16, "remote port"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.String, "remote address"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum, "listener ID out"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum, "connection ID"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "error in"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "timeout ms"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "resolve remote address"));
            _terminals.Add(new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum, "listener ID in"));

            // Hotspots are set here as well as in EnsureView, so a freshly built node already has
            // its icon layout before Init runs.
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
            // Index 6 is timeout ms and returns -1. Index 7 is resolve remote address and returns
            // true. These are the only overrides, so listener ID in, error in and all outputs take
            // the base default.
            switch (terminal.Index)
            {
                case 6:
                    return -1;
                case 7:
                    return true;
                default:
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Create an instance of an
        /// <see cref="NationalInstruments.DataComms.VI.SourceModel.TcpWaitOnListener"/>
        /// from deserialized data.
        /// </summary>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.DataComms")]
        public static TcpWaitOnListener Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // The protected constructor forces creation through this factory. Init is applied only
            // after the nine terminals and the icon geometry exist.
            var result = new TcpWaitOnListener();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Ensure the view matches the diagram.
        /// </summary>
        public override void EnsureView(NationalInstruments.SourceModel.EnsureViewHints hints)
        {
            // A template hint chooses between the fixed icon hotspots and the list layout. A
            // bounds hint without a template hint only rearranges the list-view outputs. Any other
            // hints leave the layout as it is.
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
        /// Keeps Left and Top and sets a 40 by 40 box. Four outputs fill the right edge (x 40) at y
        /// 35, 25, 15 and 5. The fifth output, connection ID, goes on the bottom edge at x 25, and
        /// the four inputs go on the left edge (x 0) at y 35 down to 5. This requires exactly nine
        /// NodeTerminals in constructor order.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40, 40);
            var tArray = this._terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();
            tArray[0].Hotspot = new NationalInstruments.Core.SMPoint(40, 35); // error out 
            tArray[1].Hotspot = new NationalInstruments.Core.SMPoint(40, 25); // remote port
            tArray[2].Hotspot = new NationalInstruments.Core.SMPoint(40, 15); // remote address
            tArray[3].Hotspot = new NationalInstruments.Core.SMPoint(40, 5); // listener ID out
            tArray[4].Hotspot = new NationalInstruments.Core.SMPoint(25, 40); // connection ID
            tArray[5].Hotspot = new NationalInstruments.Core.SMPoint(0, 35); // error in
            tArray[6].Hotspot = new NationalInstruments.Core.SMPoint(0, 25); // timeout ms
            tArray[7].Hotspot = new NationalInstruments.Core.SMPoint(0, 15); // resolve remote address
            tArray[8].Hotspot = new NationalInstruments.Core.SMPoint(0, 5); // listener ID in
        }

        /// <summary>
        /// Build a Dfir node from this source model element.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(
            NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo,
            NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Neither terminalInfo nor helper is read; the compiled node is the primitive's Create
            // called with a null argument.
            return TcpWaitOnListenerPrimitive.Create(null);
        }
    }
}
