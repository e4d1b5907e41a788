using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A fixed node used to unflatten data from a JSON.
    /// </summary>
    public class UnflattenFromJson : Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "UnflattenFromJson";

        /// <summary>
        /// The "error in (no error)" terminal reports its specific kind under this shorter id
        /// through TerminalSpecificKind.
        /// </summary>
        private const string OverrideString = "error in";

        /// <summary>
        /// Private constructor to force the use of the Create method.
        /// </summary>
        private UnflattenFromJson()
        {
            // Inputs occupy indices 0 to 6 and outputs 7 and 8. The accessors, the index 5 default
            // and the hotspots all rely on this order.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.String, "JSON string"),
                new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Void, "type and defaults"),
                new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Error, "error in (no error)"),
                new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.StringArray1D, "path"),
                new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Boolean, "default null elements"),
                new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Boolean, "enable LabVIEW extensions"),
                new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Boolean, "strict validation"),
                new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.Void, "value"),
                new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.Error, "error out"),
            };
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets an enumeration of all the children of this element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        private readonly OwnerComponentCollection _terminals;
        /// <summary>
        /// This terminal's xml tag.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The "enable LabVIEW extensions" input defaults to true.
            if(terminal.Index == 5)
                return true;
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Create parser.
        /// </summary>
        /// <param name="elementCreateInfo">Create info.</param>
        /// <returns>New element.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static UnflattenFromJson Create(IElementCreateInfo elementCreateInfo)
        {
            var unflattenFromJson = new UnflattenFromJson();
            unflattenFromJson.Initialize(elementCreateInfo);
            return unflattenFromJson;
        }
        #region Notifications
        /// <summary>
        /// Schedules effected user interface elements for update when this structure changes.
        /// </summary>
        /// <param name="hints">Hints that distinguish the reason for calling this virtual function.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays the whole view. A bounds change only rearranges the list
            // view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // The icon is 40 by 40. Edge inputs sit at x=0, the path and extension inputs on the
            // top edge (y=0), the null-default and strict inputs on the bottom edge (y=40), and
            // outputs at x=40.
            Bounds = new SMRect(Left, Top, 40, 40);

            var nodeTerms = _terminals.OfType<NodeTerminal>().ToArray();
            nodeTerms[0].Hotspot = new SMPoint(0, 5);
            nodeTerms[1].Hotspot = new SMPoint(0, 15);
            nodeTerms[2].Hotspot = new SMPoint(0, 35);
            nodeTerms[3].Hotspot = new SMPoint(15, 0);
            nodeTerms[4].Hotspot = new SMPoint(15, 40);
            nodeTerms[5].Hotspot = new SMPoint(25, 0);
            nodeTerms[6].Hotspot = new SMPoint(25, 40);
            nodeTerms[7].Hotspot = new SMPoint(40, 5);
            nodeTerms[8].Hotspot = new SMPoint(40, 35);
        }
        #endregion Notifications
        #region IDfirProvider implementation
        /// <summary>
        /// Constructs the Dfir node for this fixed UnflattenFromJson node.
        /// </summary>
        /// <param name="terminalInfo">Locations of the terminals on the node (after layout).</param>
        /// <param name="helper">Helper functions for constructing Dfir.</param>
        /// <returns>The Dfir node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The DFIR node is built the same way whatever the layout; neither terminalInfo nor
            // helper is used.
            return Dfir.UnflattenFromJsonPrimitive.Create(null);
        }
        #endregion IDfirProvider implementation
        #region Fixed Node
        /// <summary>
        /// From string node terminal.
        /// </summary>
        public NodeTerminal StringInTerminal => NodeTerminals.ElementAt(0);

        /// <summary>
        /// Type and defaults node terminal.
        /// </summary>
        public NodeTerminal TypeAndDefaultValueTerminal => NodeTerminals.ElementAt(1);

        /// <summary>
        /// Error in node terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => NodeTerminals.ElementAt(2);

        /// <summary>
        /// Unflatten item path node terminal.
        /// </summary>
        public NodeTerminal ItemPathTerminal => NodeTerminals.ElementAt(3);

        /// <summary>
        /// Default null values node terminal.
        /// </summary>
        public NodeTerminal UseDefaultForNullValuesTerminal => NodeTerminals.ElementAt(4);

        /// <summary>
        /// Enable LabVIEW extensions node terminal.
        /// </summary>
        public NodeTerminal EnableLabVIEWExtensionsTerminal => NodeTerminals.ElementAt(5);

        /// <summary>
        /// Use strict validation node terminal.
        /// </summary>
        public NodeTerminal UseStrictValidationTerminal => NodeTerminals.ElementAt(6);

        /// <summary>
        /// Value (ignore error on input path) node terminal.
        /// </summary>
        public NodeTerminal ValueOutTerminal => NodeTerminals.ElementAt(7);

        /// <summary>
        /// Error out node terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => NodeTerminals.ElementAt(8);

        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Only ErrorInTerminal gets the "error in" kind id; every other terminal defers to the
            // base TerminalSpecificKind.
            return OverrideTerminalId.OverrideSpecificTerminalId(terminal, ErrorInTerminal, SpecificKind + "." + OverrideString, base.TerminalSpecificKind);
        }

        /// <summary>
        /// The Property Symbol associated with the terminal property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<UnflattenFromJson>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion Fixed Node
    }
}
