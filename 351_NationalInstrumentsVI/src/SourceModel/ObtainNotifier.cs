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
    using NationalInstruments.VI.DataTypes;

    /// <summary>
    /// Represents a User Event Notifier for Delivery VI.
    /// </summary>
    public class ObtainNotifier : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Saved files name this node by this element; renaming it stops existing files from
        /// loading as an ObtainNotifier.
        /// </summary>
        private const string ElementName = "ObtainNotifier";
        private readonly OwnerComponentCollection _terminals;

        private const string NameOverrideString = "name";
        private const string CreateOverrideString = "create if not found";
        private const string ErrorInOverrideString = "error in";

        private ObtainNotifier()
        {
            // Order is fixed: the terminal properties, the default-value switch and the icon
            // hotspots all index into this list by position, so inserting or reordering a terminal
            // shifts every one of them.
            _terminals = new OwnerComponentCollection(this)
                {
                    new NodeTerminal(Direction.Input, SolvaNia.String, NameOverrideString),
                    new NodeTerminal(Direction.Input, SolvaNia.Void, "element data type"),
					new NodeTerminal(Direction.Input, SolvaNia.Boolean, CreateOverrideString),
                    new NodeTerminal(Direction.Input, SolvaNia.Error, ErrorInOverrideString),
					new NodeTerminal(Direction.Output, VITypes.VoidNotifier, "notifier out"),
					new NodeTerminal(Direction.Output, SolvaNia.Boolean, "created new?"),
                    new NodeTerminal(Direction.Output, SolvaNia.Error, "error out")
                };
            // Runs in the constructor so a node has its 40 by 40 icon bounds and hotspots before
            // Initialize or any view hint arrives.
            this.SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the Terminal for the Notifier Name.
        /// </summary>
        public NodeTerminal NameTerminal => (NodeTerminal)this._terminals[0];

        /// <summary>
        /// Gets the Terminal for the Notifier Type.
        /// </summary>
        public NodeTerminal TypeTerminal => (NodeTerminal)this._terminals[1];

        /// <summary>
        /// Gets the Terminal for creating the Notifier if it is not found.
        /// </summary>
        public NodeTerminal CreateIfNotFoundTerminal => (NodeTerminal)this._terminals[2];

        /// <summary>
        /// Gets the Terminal for the error-in wire.
        /// </summary>
        public NodeTerminal ErrorInTerminal => (NodeTerminal)this._terminals[3];

        /// <summary>
        /// Gets the Terminal for the notifer-out wire.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => (NodeTerminal)this._terminals[4];

        /// <summary>
        /// Gets the Terminal for whether the Notifier was created by the ObtainNotifier.
        /// </summary>
        public NodeTerminal CreatedNewTerminal => (NodeTerminal)this._terminals[5];

        /// <summary>
        /// Gets the Terminal for the error-out wire.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)this._terminals[6];
 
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
            // Terminal.Index follows the order of the terminal list, so case 2 is "create if not
            // found"; reordering the terminals silently moves this default onto another input.
            switch (terminal.Index)
            {
                // This represents the default value for the "create if not found" input.
                // This is set to true since otherwise most use cases of this VI will results in an error so this allows users
                // to just create the notifier by default and have to be deliberate about telling the VI it does not need to create it if found.
                case 2:
                    return true;

                default:
                    // Every other terminal, including the name, type and error inputs, keeps the
                    // base default.
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Creates the ObtainNotifier node.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Ignore our own style.")]
        public static ObtainNotifier Create(IElementCreateInfo elementCreateInfo)
        {
            var wire = new ObtainNotifier();
            // Initialize runs after construction so the loaded or new element state is applied to
            // terminals that already exist.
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
                // Only the icon view uses the fixed hotspots; any other template is laid out as a
                // list.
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
                // A bounds change without a template change only rearranges the outputs, leaving
                // the input positions as they were.
                this.ArrangeListViewOutputs();
            }
        }

        #endregion

        #region Helpers
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40f, 40f);

            // The array keeps list order, so index 0 here is the name terminal, matching the
            // terminal properties above.
            var allTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Inputs sit on the left edge at 5, 15, 25 and 35, spaced 10 apart down the 40-high
            // icon.
            allTerminals[0].Hotspot = new SMPoint(0, 5f);
            allTerminals[1].Hotspot = new SMPoint(0, 15f);
            allTerminals[2].Hotspot = new SMPoint(0, 25f);
            allTerminals[3].Hotspot = new SMPoint(0, 35f);
            // Outputs sit on the right edge at x = 40; nothing is placed at y = 15 on this side.
            allTerminals[4].Hotspot = new SMPoint(40, 5f);
            allTerminals[5].Hotspot = new SMPoint(40, 25);
            allTerminals[6].Hotspot = new SMPoint(40, 35f);
        }

        /// <summary>
        /// Builds the DFIR node for this node.
        /// </summary>
        /// <param name="terminalInfo">The plugin node terminal information.</param>
        /// <param name="helper">The current DFIR builder context.</param>
        /// <returns>The new dfir node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node is created the same way regardless of the terminal info or builder
            // helper passed in.
            return ObtainNotifierPrimitive.Create(null);
        }


        /// <summary>
        /// Modifies default specific kind values to include terminal information.
        /// </summary>
        /// <param name="terminal">Terminal to get the id of.</param>
        /// <returns>Identifier of the terminal.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Only name, create if not found and error in get an overridden id; the two arrays
            // pair by position, so they must keep the same length and order.
            var notifierTerminals = new []{NameTerminal, CreateIfNotFoundTerminal, ErrorInTerminal};
            // Each id is the node kind plus a dot plus the terminal label, for example
            // SpecificKind + ".name".
            var ids = new []{SpecificKind + '.' + NameOverrideString,
                                 SpecificKind + '.' + CreateOverrideString,
                                 SpecificKind + '.' + ErrorInOverrideString };
            return OverrideTerminalId.OverrideSpecificTerminalsId(terminal, notifierTerminals, ids, base.TerminalSpecificKind);
        }

        #endregion

        /// <summary>
        /// Safe way to manage the data type dynamic property for an element.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ObtainNotifier>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
