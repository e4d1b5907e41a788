using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source model element for WaitOnNotificationWithNotifierHistory node.
    /// </summary>
    public class WaitOnNotificationWithNotifierHistory : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The XML element name for saving and loading node element.
        /// </summary>
        private const string ElementName = "WaitOnNotificationWithNotifierHistory";

        /// <summary>
        /// Terminal order is fixed: the index-based properties, the default-value switch and the
        /// icon hotspots all depend on each position, so reordering shifts every one of them.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        /// <summary>
        /// These names serve both as terminal identifiers and as suffixes of the override ids in
        /// TerminalSpecificKind, so renaming one changes the id that terminal reports.
        /// </summary>
        private const string IgnorePreviousOverrideString = "ignore previous";
        private const string TimeoutOverrideString = "timeout in milliseconds";
        private const string ErrorInOverrideString = "error in";

        /// <summary>
        /// WaitOnNotificationWithNotifierHistory node property symbol.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<WaitOnNotificationWithNotifierHistory>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        private WaitOnNotificationWithNotifierHistory()
        {
            // This is the single-notifier counterpart: inputs sit at 0 to 3 and outputs at 4 to 7,
            // and the notification output is a single string rather than an array.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Input, VITypes.VoidNotifier, "notifier"),
                new NodeTerminal(Direction.Input, SolvaNia.Boolean, IgnorePreviousOverrideString),
                new NodeTerminal(Direction.Input, SolvaNia.Int32, TimeoutOverrideString),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in (no error)"),
                new NodeTerminal(Direction.Output, VITypes.VoidNotifier, "notifier out"),
                new NodeTerminal(Direction.Output, SolvaNia.String, "notification"),
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, "timed out?"),
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
            };

            // Icon geometry is applied at construction so a new node has bounds and hotspots
            // before any view hint arrives.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the Notifier In terminal.
        /// </summary>
        public NodeTerminal ReferenceInTerminal => (NodeTerminal)_terminals[0];

        /// <summary>
        /// Gets the Ignore Previous terminal.
        /// </summary>
        public NodeTerminal IgnorePreviousTerminal => (NodeTerminal)_terminals[1];

        /// <summary>
        /// Gets the Timeout terminal.
        /// </summary>
        public NodeTerminal TimeoutTerminal => (NodeTerminal)_terminals[2];

        /// <summary>
        /// Gets the Error In terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => (NodeTerminal)_terminals[3];

        /// <summary>
        /// Gets the Notifier Out terminal.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => (NodeTerminal)_terminals[4];

        /// <summary>
        /// Gets the Notification terminal.
        /// </summary>
        public NodeTerminal ValueOutTerminal => (NodeTerminal)_terminals[5];

        /// <summary>
        /// Gets the Timed Out terminal.
        /// </summary>
        public NodeTerminal TimedOutTerminal => (NodeTerminal)_terminals[6];

        /// <summary>
        /// Gets the Error Out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[7];

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <inheritdoc />
        public override object? GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Index 1 (ignore previous) defaults to false and index 2 (timeout) to -1; every other
            // terminal takes the base default.
            return terminal.Index switch
            {
                1 => false,
                2 => -1,
                _ => base.GetDefaultValueForTerminal(terminal),
            };
        }

        /// <summary>
        /// Instantiates and initializes a new instance of the <see cref="WaitOnNotificationWithNotifierHistory"/> class.
        /// </summary>
        /// <param name="elementCreateInfo">Parsed XML fragment for the element.</param>
        /// <returns>A new instance of the <see cref="WaitOnNotificationWithNotifierHistory"/> class.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaitOnNotificationWithNotifierHistory Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new WaitOnNotificationWithNotifierHistory();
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
            // The 40 by 40 icon places inputs at x 0 and outputs at x 40, in rows at y 5, 15, 25
            // and 35.
            Bounds = new SMRect(Left, Top, 40f, 40f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(0, 5); // Notifier In
            terminals[1].Hotspot = new SMPoint(0, 15); // Ignore Previous
            terminals[2].Hotspot = new SMPoint(0, 25); // Timeout
            terminals[3].Hotspot = new SMPoint(0, 35); // Error In
            terminals[4].Hotspot = new SMPoint(40, 5); // Notifier Out
            terminals[5].Hotspot = new SMPoint(40, 15); // Notification
            terminals[6].Hotspot = new SMPoint(40, 25); // Timed Out
            terminals[7].Hotspot = new SMPoint(40, 35); // Error Out
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.WaitOnNotificationWithNotifierHistoryPrimitive.Create(null);
        }

        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // special case overriding terminal kind for the static terminals that allow for terminal specific kind control
            var specialTerminals = new[]
            {
                IgnorePreviousTerminal,
                TimeoutTerminal,
                ErrorInTerminal,
            };

            // Each id pairs with the terminal at the same position in specialTerminals, so both
            // arrays must stay the same length and order.
            var replacementIds = new[]
            {
                SpecificKind + "." + IgnorePreviousOverrideString,
                SpecificKind + "." + TimeoutOverrideString,
                SpecificKind + "." + ErrorInOverrideString,
            };

            return OverrideTerminalId.OverrideSpecificTerminalsId(terminal, specialTerminals, replacementIds, base.TerminalSpecificKind);
        }
    }
}
