namespace NationalInstruments.VI.SourceModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    using NationalInstruments.Compiler;
    using NationalInstruments.CommonModel;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.VI.Dfir;

    /// <summary>
    /// Represents a One Button Dialog for Delivery VI.
    /// </summary>
    public class OneButtonDialog : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Saved files name this node by this element; renaming it stops existing files from
        /// loading as a OneButtonDialog.
        /// </summary>
        private const string ElementName = "OneButtonDialog";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private OneButtonDialog()
        {
            // This label is also the terminal identifier that GetDefaultValueForTerminal matches
            // against its own copy of the literal, so both strings must change together.
            const string okButtonTextString = "button name (\"OK\")";

            var returnOut = new NodeTerminal(Direction.Output, SolvaNia.Boolean, "true");
            var okButtonTextIn = new NodeTerminal(Direction.Input, SolvaNia.String, okButtonTextString);
            var messageIn = new NodeTerminal(Direction.Input, SolvaNia.String, "message");

            // Outputs come first: index 0 is the result, then button text and message; the
            // terminal properties and hotspots depend on this order.
            _terminals = ReadOnlyList.Create(returnOut, okButtonTextIn, messageIn);
            // Runs in the constructor so a node has its icon geometry before Initialize or any
            // view hint arrives.
            this.SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the Terminal for the dialog result.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// Gets the Terminal for the OK Button Text.
        /// </summary>
        public NodeTerminal OKButtonTextTerminal => _terminals[1];

        /// <summary>
        /// Gets the Terminal for the Message.
        /// </summary>
        public NodeTerminal MessageTerminal => _terminals[2];

        /// <summary>
        /// Gets the Components.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets the XML element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets the default value for a terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The default value.</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Matching is by identifier rather than index, so reordering the terminals keeps this
            // default on the button-text input, but changing the label breaks it.
            if (terminal.TerminalIdentifier == "button name (\"OK\")")
            {
                // The default button text comes from the compiler node class, so the editor
                // default and the compiled behaviour come from one place.
                return OneButtonDialogNode.DefaultOKButtonText;
            }

            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Creates the OneButtonDialog node.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static OneButtonDialog Create(IElementCreateInfo elementCreateInfo)
        {
            var wire = new OneButtonDialog();
            wire.Initialize(elementCreateInfo);
            return wire;
        }

        #region Overrides

        /// <summary>
        /// Ensures the view.
        /// </summary>
        /// <param name="hints">The hints.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        #endregion

        #region Helpers
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40f, 40f);
         
            var allTerminals = _terminals.OfType<NodeTerminal>().ToArray();
         
            // The result output is on the right edge at y = 5; the message input is at y = 5 and
            // the button text at y = 15 on the left edge.
            allTerminals[0].Hotspot = new SMPoint(40f, 5f);
            allTerminals[1].Hotspot = new SMPoint(0, 15f);
            allTerminals[2].Hotspot = new SMPoint(0, 5f);
        }

        /// <summary>
        /// Builds the DFIR node for this node.
        /// </summary>
        /// <param name="terminalInfo">The plugin node terminal information.</param>
        /// <param name="helper">The current DFIR builder context.</param>
        /// <returns>The new dfir node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal infos pass through unchanged, so the compiler node receives terminals
            // in this node's list order.
            return new OneButtonDialogNode(null, terminalInfo.TerminalInfos);
        }

        #endregion

        /// <summary>
        /// Safe way to manage the data type dynamic property for an element.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<OneButtonDialog>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
