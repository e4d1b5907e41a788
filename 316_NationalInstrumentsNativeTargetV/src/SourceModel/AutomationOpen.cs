using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.NativeTarget.VI.Dfir;
using System.Xml.Linq;
using SixItemEnumerable = NationalInstruments.SourceModel.SixItemEnumerable<NationalInstruments.SourceModel.Element>;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.NativeTarget.VI.SourceModel
{
    /// <summary>
    /// Node model for the ActiveX Automation Open primitive which opens a connection
    /// to an ActiveX server and creates an an object within that server.
    /// Has an output terminal with a LabVIEWDataType of ClassicActiveXNITypeRefnum.
    /// </summary>
    public class AutomationOpen : Node, IDfirBuilderNodeProvider
    {
        /// <summary>Name of the XML node</summary>
        public const string ElementName = "AutomationOpen";

        private readonly SixItemEnumerable _terminals;

        /// <summary>
        /// Property symbol exposing the fixed node terminals of this node.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<AutomationOpen>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Standard constructor to create a AutomationOpen node not using the XSE
        /// factory method.
        /// </summary>
        protected AutomationOpen()
        {
            // The six terminals are always created in this order, and SetIconViewGeometry places
            // hotspots by this same index, so reordering them here moves terminals on the icon.
            _terminals = new SixItemEnumerable();

            // Outputs sit on the right edge of the 40x40 icon: error out at the bottom (y 35), the
            // refnum output at the top (y 5).
            _terminals.Item0 = new NodeTerminal(
                Direction.Output,
                PFTypes.Error,
                "error out");

            _terminals.Item1 = new NodeTerminal(
                Direction.Output,
                ActiveXNITypeHelper.EmptyActiveXType,
                "Automation Refnum Output");

            // Inputs sit on the left edge, from the bottom up: error in at 35, open new instance
            // at 25, machine name at 15, refnum input at 5.
            _terminals.Item2 = new NodeTerminal(
                Direction.Input,
                PFTypes.Error,
                "error in (no error)");

            _terminals.Item3 = new NodeTerminal(
                Direction.Input,
                PFTypes.Boolean,
                "open new instance (false)");

            _terminals.Item4 = new NodeTerminal(
                Direction.Input,
                PFTypes.String,
                "machine name (\"\":  open local reference)");

            _terminals.Item5 = new NodeTerminal(
                Direction.Input,
                ActiveXNITypeHelper.EmptyActiveXType,
                "Automation Refnum Input");

            // Geometry is set at construction so a node that is never asked to EnsureView still
            // has valid bounds and hotspots.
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
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// This method is called by the element to create an empty instance of itself,
        /// so it can be initialized during deserializing.
        /// </summary>
        /// <param name="elementCreateInfo">A struct provided by the element factory, used to initialize a
        /// new element.</param>
        /// <returns>AutomationOpen</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static AutomationOpen Create(IElementCreateInfo elementCreateInfo)
        {
            var autoOpen = new AutomationOpen();
            autoOpen.Init(elementCreateInfo);
            return autoOpen;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout; a bounds-only change only rearranges
            // the outputs of the list view.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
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

        private void SetIconViewGeometry()
        {
            // The icon is always 40 by 40 regardless of the current size; only the position is
            // kept.
            Bounds = new SMRect(Left, Top, 40, 40);

            // This will throw an exception if there comes to a point we have non-NodeTerminals
            // in _terminals
            var terminalArray = _terminals.OfType<NodeTerminal>().ToArray();

            // Index n here matches the Itemn terminal from the constructor, since OfType keeps
            // enumeration order.
            terminalArray[0].Hotspot = new SMPoint(40, 35);
            terminalArray[1].Hotspot = new SMPoint(40, 5);
            terminalArray[2].Hotspot = new SMPoint(0, 35);
            terminalArray[3].Hotspot = new SMPoint(0, 25);
            terminalArray[4].Hotspot = new SMPoint(0, 15);
            terminalArray[5].Hotspot = new SMPoint(0, 5);
        }

        /// <summary>
        /// Create the dfir node that represents this AutomationOpen node.
        /// </summary>
        /// <param name="terminalInfo">Mapping from source model terminals to the dfir plugin node and terminals.</param>
        /// <param name="helper">Used to build the dfir, dummy node will be created if <c>null</c>.</param>
        /// <returns>The Dfir Node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(
            PluginNodeTerminalInfo terminalInfo,
            IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal mapping and helper are not used; the primitive is created the same way
            // for every node.
            return AutomationOpenPrimitive.Create(null);
        }
    }
}
