using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source model element for WaitOnOccurrence node.
    /// </summary>
    public class WaitOnOccurrence : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The XML element name for saving and loading node element.
        /// </summary>
        private const string ElementName = "WaitOnOccurrence";

        /// <summary>
        /// WaitOnOccurrence node property symbol.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<WaitOnOccurrence>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The list order, not the order the locals are declared, fixes the indices: 0 timed out, 1
        /// ignore previous, 2 occurrence, 3 timeout.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private WaitOnOccurrence()
        {
            var timedOut = new NodeTerminal(Direction.Output, SolvaNia.Boolean, "timed out");
            var ignorePrevious = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "ignore previous");
            var occurrenceIn = new NodeTerminal(Direction.Input, SolvaNia.Int32, "occurrence");
            var timeout = new NodeTerminal(Direction.Input, SolvaNia.Int32, "timeout in milliseconds");

            // The output comes first here, unlike the notifier nodes, so indices used elsewhere in
            // this class follow this order.
            _terminals = ReadOnlyList.Create(
                timedOut,
                ignorePrevious,
                occurrenceIn,
                timeout);

            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the Timed Out terminal.
        /// </summary>
        public NodeTerminal TimedOutTerminal => _terminals[0];

        /// <summary>
        /// Gets the Ignore Previous terminal.
        /// </summary>
        public NodeTerminal IgnorePreviousTerminal => _terminals[1];

        /// <summary>
        /// Gets the Occurrence In terminal.
        /// </summary>
        public NodeTerminal ReferenceInTerminal => _terminals[2];

        /// <summary>
        /// Gets the Timeout terminal.
        /// </summary>
        public NodeTerminal TimeoutTerminal => _terminals[3];

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <inheritdoc />
        public override object? GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Unlike the notifier nodes, ignore previous (index 1) defaults to true here, and the
            // timeout sits at index 3 with a default of -1.
            return terminal.Index switch
            {
                1 => true,
                3 => -1,
                _ => base.GetDefaultValueForTerminal(terminal),
            };
        }

        /// <summary>
        /// Instantiates and initializes a new instance of the <see cref="WaitOnOccurrence"/> class.
        /// </summary>
        /// <param name="elementCreateInfo">Parsed XML fragment for the element.</param>
        /// <returns>A new instance of the <see cref="WaitOnOccurrence"/> class.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaitOnOccurrence Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new WaitOnOccurrence();
            // Initialize runs after the constructor so that loaded XML is applied over terminals
            // that already exist.
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the whole layout for the chosen template; a bounds hint
            // alone re-arranges only the list-view outputs.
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
            Bounds = new SMRect(Left, Top, 40f, 40f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The left edge stacks timeout at y 10, occurrence at y 20 and ignore previous at y
            // 30, so the listed order is not the vertical order. The single output sits mid-height
            // on the right.
            terminals[0].Hotspot = new SMPoint(40, 20); // Timed Out
            terminals[1].Hotspot = new SMPoint(0, 30); // Ignore Previous
            terminals[2].Hotspot = new SMPoint(0, 20); // Occurrence In
            terminals[3].Hotspot = new SMPoint(0, 10); // Timeout
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.WaitOnOccurrencePrimitive.Create(null);
        }
    }
}
