/*
 * Models a dialog node with a Boolean output and two string inputs, the message and the OK button
 * text. It supplies a default value for the button text terminal. Create builds the node and then
 * calls Init; the constructor has already set a 40 by 40 icon layout. EnsureView reapplies the
 * layout on template or bounds changes. BuildDfirNode hands the terminal info to the Dfir dialog
 * node, whose constants also supply the terminal names and the default button text used here.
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
    /// A source model for the One Button Dialog node.
    /// </summary>
    public class OneButtonDialog : Node, IDfirBuilderNodeProvider
    {
        #region PropertySymbols
        /// <summary>
        /// Property symbol for NodeTerminals
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<OneButtonDialog>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        /// <summary>
        /// Element Name
        /// </summary>
        public const string ElementName = "OneButtonDialog";

        /// <summary>
        /// Terminal names come from the Dfir node's constants, so both models share them. Item1,
        /// the OK text terminal, is the index that GetDefaultValueForTerminal checks, so reordering
        /// these items changes which terminal gets that default.
        /// </summary>
        private readonly ThreeItemEnumerable<Element> _terminals = new ThreeItemEnumerable<Element>
        {
            Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, Dfir.OneButtonDialog.OutputTermName),
            Item1 = new NodeTerminal(Direction.Input, PFTypes.String, Dfir.OneButtonDialog.OKButtonTextTermName),
            Item2 = new NodeTerminal(Direction.Input, PFTypes.String, Dfir.OneButtonDialog.MessageTermName)
        };

        /// <summary>
        /// Constructor for OneButtonDialog model
        /// </summary>
        protected OneButtonDialog() : base()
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
                // a saved node loads through that factory.
                return XName.Get(ElementName, VINamespaces.ViXmlNamespace);
            }
        }

        /// <inheritdoc/>
        /// <remarks>
        /// Overridden to set a default value for the OK Button text terminal
        /// </remarks>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The index follows the order of _terminals: 0 is the Boolean output, 1 is the OK
            // button text and 2 is the message.
            int index = terminal.Index;
            if (index == 1) // OK Button terminal
            {
                return Dfir.OneButtonDialog.DefaultOKButtonText;
            }
            // The output at index 0 and the message at index 2 get the base default.
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// The parser factory method used when loading from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Information about the source model element being created.</param>
        /// <returns>The newly created OneButtonDialog node.</returns>
        [XmlParserFactoryMethod(ElementName, VINamespaces.ViXmlNamespace)]
        public static OneButtonDialog Create(IElementCreateInfo elementCreateInfo)
        {
            OneButtonDialog model = new OneButtonDialog();
            model.Init(elementCreateInfo);
            return model;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence; a bounds hint is only considered when no template
            // hint is present.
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
                // A bounds-only change rearranges just the outputs, whatever the template.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Left and Top are kept; only the size is set.
            Bounds = new SMRect(Left, Top, 40, 40);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits near the top of the right edge at (40, 5). On the left edge the
            // message is above the OK text, at y 5 and 15, which is the reverse of their order in
            // _terminals.
            terminals[0].Hotspot = new SMPoint(40, 5);
            terminals[1].Hotspot = new SMPoint(0, 15);
            terminals[2].Hotspot = new SMPoint(0, 5);
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The Dfir node receives null and the terminal info, and the helper goes unused.
            return new Dfir.OneButtonDialog(null, terminalInfo);
        }
    }
}
