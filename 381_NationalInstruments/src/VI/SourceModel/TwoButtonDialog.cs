/*
 * Models a dialog node with a Boolean output and three string inputs: the false button text, the
 * true button text and the message. It supplies defaults for the two button texts. Create builds
 * the node and then calls Init; the constructor has already applied a 40 by 40 icon layout.
 * EnsureView reapplies the layout when the template or bounds change. BuildDfirNode passes the
 * terminal info to the Dfir dialog node, whose constants provide the terminal names and both
 * default texts.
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
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source Model for Two Button Dialog Node
    /// </summary>
    public class TwoButtonDialog : Node, IDfirBuilderNodeProvider
    {
        #region PropertySymbols
        /// <summary>
        /// Property symbol for NodeTerminals
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = 
            ExposeFixedNodeTerminalsProperty<TwoButtonDialog>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        /// <summary>
        /// Element Name
        /// </summary>
        public const string ElementName = "TwoButtonDialog";

        /// <summary>
        /// The item order sets each terminal's index: 0 is the output, 1 the false text, 2 the true
        /// text and 3 the message. Both GetDefaultValueForTerminal and SetIconViewGeometry rely on
        /// it.
        /// </summary>
        private readonly FourItemEnumerable<Element> _terminals = new FourItemEnumerable<Element>
        {
            Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, Dfir.TwoButtonDialog.OutputTermName),
            Item1 = new NodeTerminal(Direction.Input, PFTypes.String, Dfir.TwoButtonDialog.FalseButtonTextTermName),
            Item2 = new NodeTerminal(Direction.Input, PFTypes.String, Dfir.TwoButtonDialog.TrueButtonTextTermName),
            Item3 = new NodeTerminal(Direction.Input, PFTypes.String, Dfir.TwoButtonDialog.MessageTermName)
        };

        /// <summary>
        /// Constructor for TwoButtonDialog model
        /// </summary>
        protected TwoButtonDialog() : base()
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
                // The name and namespace match the XmlParserFactoryMethod attribute on Create, so
                // a saved node is read back by that factory.
                return XName.Get(ElementName, VINamespaces.ViXmlNamespace);
            }
        }

        /// <inheritdoc/>
        /// <remarks>
        /// Overridden to set default values for False and True button text terminals
        /// </remarks>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The cases line up with the item order in _terminals, so moving an item changes which
            // terminal receives each default.
            switch (terminal.Index)
            {
                case 1: // False Button terminal
                    return Dfir.TwoButtonDialog.DefaultFalseButtonText;
                case 2: // True Button terminal
                    return Dfir.TwoButtonDialog.DefaultTrueButtonText;
                default:
                    // The output at index 0 and the message at index 3 use the base default.
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// The parser factory method used when loading from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Information about the source model element being created.</param>
        /// <returns>The newly created TwoButtonDialog node.</returns>
        [XmlParserFactoryMethod(ElementName, VINamespaces.ViXmlNamespace)]
        public static TwoButtonDialog Create(IElementCreateInfo elementCreateInfo)
        {
            TwoButtonDialog model = new TwoButtonDialog();
            model.Init(elementCreateInfo);
            return model;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint. If neither hint is set, nothing
            // changes.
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
                // A bounds-only change rearranges only the outputs, whatever the template.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Left and Top are preserved; only the size changes.
            Bounds = new SMRect(Left, Top, 40, 40);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output is at (40, 5) on the right edge. The left-edge inputs run bottom to top
            // in _terminals order: false text at y 25, true text at 15 and message at 5, so the
            // message ends up topmost.
            terminals[0].Hotspot = new SMPoint(40, 5);
            terminals[1].Hotspot = new SMPoint(0, 25);
            terminals[2].Hotspot = new SMPoint(0, 15);
            terminals[3].Hotspot = new SMPoint(0, 5);
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The Dfir node is built from null and the given terminal info, and the helper is
            // ignored.
            return new Dfir.TwoButtonDialog(null, terminalInfo);
        }
    }
}
