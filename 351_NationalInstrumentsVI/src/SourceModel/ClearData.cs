/*
 * Models the Clear Data node with four fixed terminals: a graph proxy reference that passes from
 * input to output, and an error cluster that passes through the same way. The constructor builds
 * the terminals and lays out the 40 by 40 icon, and EnsureView redoes the layout when the template
 * or bounds change. BuildDfirNode turns the node into a ClearDataNode for the compiler. It uses
 * the same graph proxy type resolver that typed the reference terminals.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Clear Data Server method node.
    /// </summary>
    public class ClearData : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "ClearData";
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ClearData>(
            PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The order is fixed at construction, and every accessor and hotspot assignment depends on
        /// it: 0 reference in, 1 reference out, 2 error in, 3 error out.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        /// <summary>
        /// Shared by the reference terminal types and by BuildDfirNode, so the editor terminals and
        /// the compiler node resolve the graph proxy type through the same resolver.
        /// </summary>
        private static readonly IDiagramTypeIdResolver _graphProxyTypeResolver = new Controls.SourceModel.GraphProxyPropertyTypeResolver();

        private ClearData()
        {
            // Populate terminals
            var referenceInTerminal = new NodeTerminal(Direction.Input, DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(Controls.Runtime.GraphBaseProxy), DefaultPropertyTypeDescriber.Instance, _graphProxyTypeResolver), "reference in");
            var referenceOutTerminal = new NodeTerminal(Direction.Output, DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(Controls.Runtime.GraphBaseProxy), DefaultPropertyTypeDescriber.Instance, _graphProxyTypeResolver), "reference out");
            var errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            var errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            _terminals = ReadOnlyList.Create(referenceInTerminal, referenceOutTerminal, errorInTerminal, errorOutTerminal);

            // Must run after _terminals is assigned, because SetIconViewGeometry reads the
            // terminals through Components.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The reference input terminal.
        /// </summary>
        public NodeTerminal ReferenceInTerminal => _terminals[0];

        /// <summary>
        /// The reference output terminal.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => _terminals[1];

        /// <summary>
        /// The error input terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => _terminals[2];

        /// <summary>
        /// The error output terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => _terminals[3];

        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod("ClearData", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public new static ClearData Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new ClearData();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the whole layout for the new template. A bounds hint on its
            // own only rearranges the list view outputs. Any other hint leaves the layout as it
            // is.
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
            // Keeps the current position and forces a 40 by 40 box. Inputs sit on the left edge at
            // x 0 and outputs on the right edge at x 40, with the reference pair at y 5 and the
            // error pair at y 15.
            Bounds = new SMRect(Left, Top, 40, 40);
            // Components returns _terminals, so the array positions match the order set in the
            // constructor.
            var insideTerminals = Components.OfType<NodeTerminal>().ToArray();
            insideTerminals[0].Hotspot = new SMPoint(0, 5);
            insideTerminals[1].Hotspot = new SMPoint(40, 5);
            insideTerminals[2].Hotspot = new SMPoint(0, 15);
            insideTerminals[3].Hotspot = new SMPoint(40, 15);
        }

        #region IDfirBuilderNodeProvider Members

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.ClearDataNode.Create(null, terminalInfo.TerminalInfos, _graphProxyTypeResolver);
        }
        #endregion IDfirBuilderNodeProvider Members

    }
}
