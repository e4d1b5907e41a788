/*
 * Defines a diagram node with four fixed terminals: a graph reference in and out, and an error in
 * and out. The protected constructor creates the terminals and lays them out on a 40 by 40 icon.
 * The XML factory Create then calls Init on the new node. EnsureView either rebuilds the icon or
 * list layout when the template changes, or only rearranges the list outputs when the bounds
 * change. BuildDfirNode turns the node into a ClearDataNode, using a graph type that is computed
 * once for the class.
 */
#region Using Directives

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;
using System.Linq;
using System.ComponentModel.Design;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Search.Plugins;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using LVDiagramInterfaces = NationalInstruments.LabVIEW.Diagram.Interop;

#endregion Using Directives

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Defines the ClearData diagram node, which works on a graph reference.
    /// </summary>
    public class ClearData : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This local name, paired with the LabVIEW.VI namespace, is used by both XmlElementName
        /// and the factory attribute on Create. Changing it changes which saved elements are parsed
        /// into this node.
        /// </summary>
        public const string ElementName = "ClearData";

        /// <summary>
        /// Converted once at static initialization and passed only to BuildDfirNode. The reference
        /// terminals convert the same proxy type separately.
        /// </summary>
        private static ValriTor _graphType = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(PanelRuntime.GraphBaseProxy), new DefaultPropertyTypeDescriber(), new Controls.SourceModel.GraphProxyPropertyTypeResolver());

        /// <summary>
        /// SetIconViewGeometry reads the terminals by position, so their order matters: 0 is
        /// reference in, 1 is reference out, 2 is error in and 3 is error out.
        /// </summary>
        private readonly FourItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClearData"/> class.
        /// </summary>
        protected ClearData()
        {
            _terminals = default(FourItemEnumerable<Element>);
            _terminals.Item0 = new NodeTerminal(Direction.ClientToOwner, DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(PanelRuntime.GraphBaseProxy), new DefaultPropertyTypeDescriber(), new Controls.SourceModel.GraphProxyPropertyTypeResolver()), "reference in");
            _terminals.Item1 = new NodeTerminal(Direction.OwnerToClient, DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(PanelRuntime.GraphBaseProxy), new DefaultPropertyTypeDescriber(), new Controls.SourceModel.GraphProxyPropertyTypeResolver()), "reference out");
            _terminals.Item2 = new NodeTerminal(Direction.ClientToOwner, PFTypes.Error, "error in");
            _terminals.Item3 = new NodeTerminal(Direction.OwnerToClient, PFTypes.Error, "error out");
            // This must come after all four terminals are assigned, because it sets a hotspot on
            // each of them.
            SetIconViewGeometry();
        }

        /// <inheritdoc />

        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "XmlElementName is not supposed to throw ArgumentNullException.")]
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="ClearData"/>.
        /// </summary>
        /// <param name="elementCreateInfo">The information used to create the new instance of <see cref="ClearData"/>.</param>
        /// <returns>The new node.</returns>
        [XmlParserFactoryMethod(ClearData.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ClearData Create(IElementCreateInfo elementCreateInfo)
        {
            ClearData node = new ClearData();
            // Init receives the create info only after the constructor has already built the
            // terminals and the icon geometry.
            node.Init(elementCreateInfo);
            return node;
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "EnsureView is not supposed to throw ArgumentNullException.")]
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the whole layout for the chosen template. Without one, a
            // bounds hint only moves the list view outputs. Hints with neither leave the view
            // unchanged.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else // list
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // The bounds changed. Just rearrange listview outputs.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Property symbol that exposes the fixed node terminals of this node.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ClearData>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #region Private helpers
        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and resets the size to 40 by 40.
            this.Bounds = new SMRect(this.Left, this.Top, 40.0f, 40.0f);

            // OfType keeps the terminals in order, and all four are NodeTerminal, so indexes 0 to
            // 3 are valid.
            NodeTerminal[] nodeTerms = _terminals.OfType<NodeTerminal>().ToArray();
            // Inputs sit on the left edge at x = 0 and outputs on the right edge at x = 40. The
            // reference pair is at y = 5 and the error pair at y = 15.
            nodeTerms[0].Hotspot = new SMPoint(0.0f, 5.0f);
            nodeTerms[1].Hotspot = new SMPoint(40.0f, 5.0f);
            nodeTerms[2].Hotspot = new SMPoint(0.0f, 15.0f);
            nodeTerms[3].Hotspot = new SMPoint(40.0f, 15.0f);
        }
        #endregion

        #region IDfirBuilderNodeProvider
        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // No diagram is passed. The new node gets the terminal info and the shared static
            // graph type, not the types held by this node's terminals.
            return ClearDataNode.Create((Diagram)null, terminalInfo, _graphType);
        }
        #endregion
    }
}
