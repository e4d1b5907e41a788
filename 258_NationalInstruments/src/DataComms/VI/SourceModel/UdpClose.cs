using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;


namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// Node implementation for UdpClose.
    /// </summary>
    public class UdpClose : Node, IDfirBuilderNodeProvider
    {
        /// <summary>Width of the node in the icon view.</summary>
        public const float NodeWidth = 40f;

        /// <summary>Height of the node in the icon view.</summary>
        public const float NodeHeight = 40f;

        /// <summary>Element name for node XML.</summary>
        public const string ElementName = "UdpClose";

        /// <summary>
        /// Initializes a new instance of the UdpClose class.
        /// </summary>
        /// <param name="elementCreateInfo">Initializes the node from a deserialized XML document.</param>
        /// <returns>A new <see cref="UdpClose"/>.</returns>
        [XmlParserFactoryMethodAttribute("UdpClose", "http://www.ni.com/LabVIEW.DataComms")] 
        public static UdpClose Create(IElementCreateInfo elementCreateInfo)
        {
            // The private constructor has already set the icon bounds and hotspots before Init
            // runs on the new node.
            UdpClose createPrim = new UdpClose();
            createPrim.Init(elementCreateInfo);
            return createPrim;
        }

        /// <summary>
        /// Virtual method used to initialize new nodes. Derived classes can override this to provide custom initialization,
        /// but should still call the base implementation.
        /// </summary>
        /// <param name="info">Context for node initialization.</param>
        /// <remarks>Virtual method <see cref="Init(IElementCreateInfo)"/> should be called from the static Create method in the derived class.</remarks>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // The terminals are plain fields rather than members of an owned collection, so each
            // one is passed to OnComponentInserted here. This happens only after base.Init has
            // applied the deserialized state.
            this.Components.ForEach(component => this.OnComponentInserted(component));
        }

        /// <summary>
        /// The connection ID is an input with no matching output, so the reference is not passed on
        /// past this node. Only the error cluster flows through.
        /// </summary>
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(Direction.Input, TcpUdp.UdpNetworkConnectionRefnum, "connection ID");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "error in");
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "error out");

        /// <summary>
        /// Initializes a new instance of the UdpClose. This constructor is for internal source model use. 
        /// See <see cref="Create"/> for a factory method that returns a new UdpClose based on new and updated property values and definitions.
        /// </summary>
        private UdpClose()
        {
            this.SetIconViewGeometry();
        }

        /// <summary>
        /// The XML element name for the UdpClose node.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms"); }
        }
               
        /// <summary>NodeTerminal for connection ID.</summary>
        /// <value>A reference to the internal instance member. It is never null.</value>
        public NodeTerminal RefInTerminal
        {
            get { return this._refInTerminal; }
        }

        /// <summary>
        /// A list of the child components contained in this node.
        /// </summary>
        /// <value>List of child component <see cref="Element"/>s.</value>
        public override IEnumerable<Element> Components
        {
            get
            {
                // This yield order, error out then error in then connection ID, is the order Init
                // walks in and the order the fixed node-terminals property sees. Reordering it
                // changes both.
                yield return _errorOutTerminal;
                yield return _errorInTerminal;
                yield return _refInTerminal;
            }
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
                // The icon layout is fixed, so it returns here and never also arranges the list
                // view.
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                    return;
                }

                ArrangeListView();
            }
            else if (hints.HasFlag(EnsureViewHints.Size))
            {
                // A size-only change re-arranges just the list-view outputs. This branch does not
                // check the template.
                ArrangeListViewOutputs();
            }
        }
        
        private void SetIconViewGeometry()
        {
            // Left and Top are kept, but width and height are always reset to NodeWidth by
            // NodeHeight. Any size left over from the list view is discarded.
            this.Bounds = new NationalInstruments.Core.SMRect(Left, Top, NodeWidth, NodeHeight);

            // Update terminal locations based on new size
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, NodeWidth, 3);
            // On the left edge, connection ID takes row 0 and error in takes row 3, so rows 1 and
            // 2 stay empty. Error out is placed against NodeWidth, on the right edge, on the same
            // row as error in.
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 3);
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 0);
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
            // Only the terminal map is handed to the compiler node, and the first argument is
            // always null.
            return new UdpCloseNode(null, terminalInfo);
        }
        
        /// <summary>Exposes node terminals.</summary>
        /// <remarks>Serialized using an explicit serializer.</remarks>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<UdpClose>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
