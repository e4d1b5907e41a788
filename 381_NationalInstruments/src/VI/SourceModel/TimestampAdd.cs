namespace NationalInstruments.VI.SourceModel
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.CodeGeneration;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.VI.CommonModel;
    using NationalInstruments.VI.Dfir;

    #endregion

    /// <summary>
    /// This node represents the Timestamp Add overload.
    /// </summary>
    [ExportOverloadInformation("NI:Add")]
    public sealed class TimeStampAdd : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Gets the XML qualified name.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, Namespaces.SourceModel); }
        }
        private ThreeItemEnumerable<Element> _terminals;
        private const string XTerminalId = "x";
        private const string YTerminalId = "y";
        private const string ResultTerminalId = "x+y";

        /// <summary>The XML element name.</summary>
        public const string ElementName = "TimeStampAdd";

        /// <summary>
        /// Parses a Timestamp add node from an element create info.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>A TimeStampAdd.</returns>
        [XmlParserFactoryMethod(ElementName, Namespaces.SourceModel)]
        public static TimeStampAdd Create(IElementCreateInfo elementCreateInfo)
        {
            TimeStampAdd node = new TimeStampAdd();
            node.Init(elementCreateInfo);
            return node;
        }
        private TimeStampAdd()
        {
            // The item numbers differ from the layout order: Item0 holds the output, and Item1 and
            // Item2 hold the inputs x and y.
            _terminals = new ThreeItemEnumerable<Element>
            {
                Item1 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, XTerminalId),
                Item2 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, YTerminalId),
                Item0 = new NodeTerminal(Direction.Output, PFTypes.Timestamp, ResultTerminalId),
            };
            SetIconViewGeometry();
        }
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);

            // The array follows enumeration order, assumed here to be Item0, Item1, Item2, so
            // index 0 is the result and indices 1 and 2 are x and y.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // On a 30 by 30 icon, x sits at y=5 and y at y=20 on the left edge, and the result is
            // centred on the right edge at (30, 15).
            terminals[1].Hotspot = new SMPoint(0, 5);
            terminals[2].Hotspot = new SMPoint(0, 20);
            terminals[0].Hotspot = new SMPoint(30, 15);
        }
        /// <summary>
        /// Gets the Components of this element in the tree hierarchy.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }
        /// <summary>
        /// Initializes the node.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            // The children are created in the constructor, so each one is announced as inserted
            // only after the base initialization has run.
            base.Init(info);

            foreach (Element child in Components)
            {
                OnComponentInserted(child);
            }
        }
        /// <summary>
        /// Ensures that the appropriate view exists.
        /// </summary>
        /// <param name="hints">Any hints to assist in view selection.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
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
                // When only the bounds change, the outputs are kept aligned on the right edge.
                this.ArrangeOutputsOnRight();
            }
        }

        #region IDfirBuilderNodeProvider Members
        /// <summary>
        /// Creates a DfirNode for this source model element.
        /// </summary>
        /// <param name="terminalInfo">Description of the input and output terminals</param>
        /// <param name="helper">IPluginDfirBuilderHelper</param>
        /// <returns>A DFIR node representing the source model element.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The primitive does not depend on any node state, so the terminal info and helper are
            // not used.
            return TimestampAddPrimitive.Create(null);
        }

        #endregion

        /// <summary>
        /// Gets the <see cref="TerminalSpecificKind"/> for the specified terminal.
        /// </summary>
        /// <param name="terminal">The terminal for which the SpecificKind should be returned.</param>
        /// <returns>The SpecificKind of the terminal.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // Every non-input terminal is treated as the sum output when building its help kind.
            if (terminal.Direction != Direction.Input)
                return ".sum";
            return ".input";
        }
        /// <summary>
        /// Describes the <see cref="NodeTerminals"/> and its serialization
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TimeStampAdd>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
