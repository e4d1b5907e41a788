/*
 * Models a node with a single path-typed output terminal, lays it out as a 30 by 30 icon and turns
 * it into a Dfir node for compilation. Loading goes through Create, which builds the node and then
 * calls Init. The constructor has already applied the icon geometry, so a new node has bounds and
 * a hotspot before Init runs. EnsureView re-lays the node out when its template or bounds change,
 * and BuildDfirNode builds the compiled counterpart from the terminal info it is given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A source model for the Get Component Directory node.
    /// </summary>
    public class GetComponentDirectory : Node, IDfirBuilderNodeProvider
    {
        #region PropertySymbols
        /// <summary>
        /// Property symbol for NodeTerminals
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<GetComponentDirectory>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        /// <summary>
        /// Element Name
        /// </summary>
        public const string ElementName = "GetComponentDirectory";

        /// <summary>
        /// This is the only terminal. It is created in a field initializer, so it exists before the
        /// constructor body calls SetIconViewGeometry, which reads it as element 0.
        /// </summary>
        private readonly OneItemEnumerable<Element> _terminals = new OneItemEnumerable<Element>
        {
            Item0 = new NodeTerminal(Direction.Output, PFTypes.Path, "Path")
        };

        /// <summary>
        /// Constructor for GetComponentDirectory model
        /// </summary>
        protected GetComponentDirectory() : base()
        {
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
            get
            {
                // Uses the same name and namespace as the XmlParserFactoryMethod attribute on
                // Create, so a saved node is read back by that factory.
                return XName.Get(GetComponentDirectory.ElementName, VINamespaces.ViXmlNamespace);
            }
        }

        /// <summary>
        /// The parser factory method used when loading from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Information about the source model element being created.</param>
        /// <returns>The newly created GetComponentDirectory node.</returns>
        [XmlParserFactoryMethod(ElementName, VINamespaces.ViXmlNamespace)]
        public static GetComponentDirectory Create(IElementCreateInfo elementCreateInfo)
        {
            GetComponentDirectory model = new GetComponentDirectory();
            model.Init(elementCreateInfo);
            return model;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint. With neither hint the layout is
            // left as it is.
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
                // A bounds-only change rearranges just the outputs, whatever the current template
                // is.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // The position is kept from Left and Top; only the size is reset.
            Bounds = new SMRect(Left, Top, 30, 30);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The hotspot is at the middle of the right edge: x equals the width, 30, and y is
            // half the height, 15.
            terminals[0].Hotspot = new SMPoint(30, 15);
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The Dfir node gets a null first argument and the given terminal info. The helper is
            // not used.
            return new Dfir.GetComponentDirectory(null, terminalInfo);
        }
    }
}
