using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Gets the value from a VI control
    /// </summary>
    public class GetControlValue : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        // Element name
        private const string ElementName = "GetControlValue";

        // Terminals
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        #region Constructor

        /// <summary>
        /// Constructor - default - used by the create method
        /// </summary>
        protected GetControlValue()
        {
            // The creation order here fixes the index of each terminal: outputs first at 0 to 2,
            // inputs at 3 to 5, and the accessor properties and icon hotspots below both depend on
            // that order.
            var errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var valueOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Variant, "control value");
            var referenceOutTerminal = new NodeTerminal(Direction.Output, DfirTypes.VIReference, "reference out");
            var errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            var controlNameTerminal = new NodeTerminal(Direction.Input, SolvaNia.String, "control name");
            var referenceInTerminal = new NodeTerminal(Direction.Input, DfirTypes.VIReference, "reference in");

            // Terminals
            _terminals = ReadOnlyList.Create(errorOutTerminal, valueOutTerminal, referenceOutTerminal, errorInTerminal, controlNameTerminal, referenceInTerminal);

            // Geometry is set last because it indexes into _terminals, which must already hold all
            // six terminals.
            SetIconViewGeometry();
        }
        #endregion

        #region NodeModel Implementation
        /// <summary>
        /// GetControlValue terminals
        /// </summary>
        public override IEnumerable<Element> Components
        {
            // Only the terminals are exposed as child components, so the node owns no other
            // elements.
            get { return _terminals; }
        }

        /// <summary>
        /// Returns the element name registered with the XML serializer.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
        #endregion

        /// <summary>
        /// The error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => NodeTerminals.ElementAt(0);

        /// <summary>
        /// Value out terminal
        /// </summary>
        public NodeTerminal ValueOutTerminal => NodeTerminals.ElementAt(1);

        /// <summary>
        /// Reference out terminal
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => NodeTerminals.ElementAt(2);

        /// <summary>
        /// The error in.
        /// </summary>
        public NodeTerminal ErrorInTerminal => NodeTerminals.ElementAt(3);

        /// <summary>
        /// The control name.
        /// </summary>
        public NodeTerminal ControlNameTerminal => NodeTerminals.ElementAt(4);

        /// <summary>
        /// Reference in
        /// </summary>
        public NodeTerminal ReferenceInTerminal => NodeTerminals.ElementAt(5);

        #region Create Method
        /// <summary>
        /// Factory method used by fx parser to create elements.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static GetControlValue Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor builds terminals and icon geometry before Initialize applies the
            // creation info, so Initialize sees a node that already has its full terminal set.
            var node = new GetControlValue();
            node.Initialize(elementCreateInfo);
            return node;
        }
        #endregion
        /// <summary>
        /// Called to update various aspects.
        /// </summary>
        /// <param name="hints"></param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change takes priority over a bounds change; when both hints arrive only
            // the template branch runs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // Reset the icon view in case we switched back to it.
                    SetIconViewGeometry();
                }
                else
                {
                    // Any template other than the icon is laid out as a list view.
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // On a bounds-only change just the output side of the list view is rearranged.
                ArrangeListViewOutputs();
            }
        }

        #region Geometry
        /// <summary>
        /// Set the default geometry based on icon view
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The icon is 40 by 40 and keeps its current Left and Top, so resetting the view never
            // moves the node.
            Bounds = new SMRect(
                Left,
                Top,
                40,
                40);

            // Array slots follow creation order: 0 error out, 1 control value, 2 reference out, 3
            // error in, 4 control name, 5 reference in.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs sit on the right edge at x 40 and inputs on the left edge at x 0; each error
            // terminal is at y 35 and each reference at y 5, so they line up across the node.
            nodeTerminals[0].Hotspot = new SMPoint(40, 35);
            nodeTerminals[1].Hotspot = new SMPoint(40, 15);
            nodeTerminals[2].Hotspot = new SMPoint(40, 5);
            nodeTerminals[3].Hotspot = new SMPoint(0, 35);
            nodeTerminals[4].Hotspot = new SMPoint(0, 15);
            nodeTerminals[5].Hotspot = new SMPoint(0, 5);
        }
        #endregion

        #region Property Symbols
        /// <summary>
        /// Used internally for the optimized Terminals binding (not in the DFIR)
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<GetControlValue>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #endregion

        #region IDfirNodeBuilderProvider Members

        /// <summary>
        /// Create the DFIR representation of this primitive.
        /// </summary>
        /// <returns>DFIR representation of this primitive.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node is built without reading terminalInfo or helper.
            return GetControlValueNode.Create(null);
        }

        #endregion
    }
}
