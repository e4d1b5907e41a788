using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A fixed node used to unflatten data from an XML.
    /// </summary>
    public class UnflattenFromXml : Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "UnflattenFromXml";

        private UnflattenFromXml()
        {
            var errOut = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.Error, "error out");
            var value = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.Void, "value");
            var errIn = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Error, "error in");
            var type = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Void, "type");
            var xml = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.String, "xml string");

            // The read-only list fixes both the terminal count and the order for the lifetime of
            // the node: outputs at 0 and 1, inputs at 2 to 4, matching the schema sequence.
            _terminals = ReadOnlyList.Create(errOut, value, errIn, type, xml);
            SetIconViewGeometry();
        }

        #region Fixed Node
        /// <summary>
        /// Error out node terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => _terminals[0];

        /// <summary>
        /// Value (ignore error on input path) node terminal.
        /// </summary>
        public NodeTerminal ValueOutTerminal => _terminals[1];

        /// <summary>
        /// Error in node terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => _terminals[2];

        /// <summary>
        /// Type node terminal.
        /// </summary>
        public NodeTerminal TypeTerminal => _terminals[3];

        /// <summary>
        /// XML string node terminal.
        /// </summary>
        public NodeTerminal StringInTerminal => _terminals[4];

        /// <summary>
        /// The Property Symbol associated with the terminal property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<UnflattenFromXml>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion Fixed Node

        /// <summary>
        /// Gets an enumeration of all the children of this element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        private readonly IReadOnlyList<NodeTerminal> _terminals;

        #region XmlSchema
        //<xs:element name="UnflattenFromXml">
        //    <xs:complexType>
        //      <xs:choice minOccurs="0" maxOccurs="unbounded">
        //        <xs:element name="Triangle" type="n1:TrianglePrimitive-Terminals" />
        //        </xs:choice>
        //... All necessary references via reference mechanism of node.
        //<xs:complexType name="TrianglePrimitive-Terminals">
        //    <xs:sequence>
        //    <xs:element name="error out" type="dt:Error" />
        //    <xs:element name="value" type="dt:Void" />
        //    <xs:element name="error in" type="dt:Error" />
        //    <xs:element name="type" type="dt:Void" />
        //    <xs:element name="xml string" type="dt:String" />
        //    </xs:sequence>
        //</xs:complexType>
        #endregion

        /// <summary>
        /// This terminal's xml tag.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        #region Creation and Initialization

        /// <summary>
        /// Create parser.
        /// </summary>
        /// <param name="elementCreateInfo">Create info.</param>
        /// <returns>New element.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static UnflattenFromXml Create(IElementCreateInfo elementCreateInfo)
        {
            var unflattenFromXml = new UnflattenFromXml();
            unflattenFromXml.Initialize(elementCreateInfo);
            return unflattenFromXml;
        }
        #endregion Creation and Initialization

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
            // The icon is 40 by 40. Outputs sit on the right edge (x=40) at y 35 and 25, and
            // inputs on the left edge at y 35, 25 and 15, in list order.
            Bounds = new SMRect(Left, Top, 40, 40);
            var nodeTerms = _terminals.OfType<NodeTerminal>().ToArray();
            nodeTerms[0].Hotspot = new SMPoint(40, 35);
            nodeTerms[1].Hotspot = new SMPoint(40, 25);
            nodeTerms[2].Hotspot = new SMPoint(0, 35);
            nodeTerms[3].Hotspot = new SMPoint(0, 25);
            nodeTerms[4].Hotspot = new SMPoint(0, 15);
        }
        #endregion Notifications

        #region IDfirProvider implementation
        /// <summary>
        /// Constructs the DFIR node for this fixed UnflattenFromXml node.
        /// </summary>
        /// <param name="terminalInfo">Locations of the terminals on the node (after layout).</param>
        /// <param name="helper">Helper functions for constructing DFIR.</param>
        /// <returns>The DFIR node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The DFIR primitive is created the same way regardless of layout; neither argument is
            // used.
            return Dfir.UnflattenFromXmlPrimitive.Create(null);
        }
        #endregion IDfirProvider implementation
    }
}
