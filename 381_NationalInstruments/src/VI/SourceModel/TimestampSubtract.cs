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
    /// This node represents the Timestamp Subtract overload.
    /// </summary>
    [ExportOverloadInformation("NI:Subtract")]
    public sealed class TimeStampSubtract : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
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
        private const string ResultTerminalId = "x-y";

        /// <summary>The XML element name.</summary>
        public const string ElementName = "TimeStampSubtract";

        /// <summary>
        /// Parses a Timestamp subtract node from an element create info.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>A TimeStampSubtract.</returns>
        [XmlParserFactoryMethod(ElementName, Namespaces.SourceModel)]
        public static TimeStampSubtract Create(IElementCreateInfo elementCreateInfo)
        {
            TimeStampSubtract node = new TimeStampSubtract();
            node.Init(elementCreateInfo);
            return node;
        }
        private TimeStampSubtract()
        {
            // Here Item1 is y, a Double, and Item2 is x, a Timestamp, so the node subtracts a
            // number from a timestamp.
            _terminals = new ThreeItemEnumerable<Element>
            {
                Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, YTerminalId),
                Item2 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, XTerminalId),
                Item0 = new NodeTerminal(Direction.Output, PFTypes.Timestamp, ResultTerminalId),
            };
            SetIconViewGeometry();
        }
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30.0f, 30.0f);

            // Indices follow Item0, Item1, Item2: the result is on the right, y at y=20 and x at
            // y=5, so x sits above y, as it does on the add node.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30.0f, 15);
            terminals[1].Hotspot = new SMPoint(0, 20);
            terminals[2].Hotspot = new SMPoint(0, 5);
        }
        /// <summary>
        /// Gets the components.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }
        /// <summary>
        /// Intializes the node.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // The terminals exist from the constructor, so they are announced as inserted after
            // the base initialization.
            foreach (Element child in Components)
            {
                OnComponentInserted(child);
            }
        }
        /// <summary>
        /// Ensures the view is an icon or listview.
        /// </summary>
        /// <param name="hints">Hints as to what view to prefer.</param>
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
            // The terminal info and helper are not used; the subtract primitive is created the
            // same way every time.
            return TimestampSubtractPrimitive.Create(null);
        }
        #endregion
        /// <summary>
        /// Describes the <see cref="NodeTerminals"/> and its serialization
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TimeStampSubtract>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
