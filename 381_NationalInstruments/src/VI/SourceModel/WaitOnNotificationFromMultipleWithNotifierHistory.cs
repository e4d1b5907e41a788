using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.SourceModel;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel.Implementation;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.SourceModel.Execution;

using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents an xnode whose job it is to express an instance of the PrimaryPrimitive class.
    /// Element of VI visual composition.
    /// </summary>
    public class WaitOnNotificationFromMultipleWithNotifierHistory : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Saved files name this node by this element name, so renaming it breaks loading of
        /// existing files.
        /// </summary>
        public new const string ElementName = "WaitOnNotificationFromMultipleWithNotifierHistory";

        private readonly OwnerComponentCollection _terminals;

        // These string constants come from the DotNet Wait on Notification from Multiple node.
        // These cannot be used without qualification so they cannot be MemberString.Tags here.
        private const string IgnorePreviousOverrideString = "ignore previous";
        private const string TimeoutOverrideString = "timeout in milliseconds";
        private const string ErrorInOverrideString = "error in";

        /// <summary>
        /// Constructs an instance of WaitOnNotificationFromMultipleWithNotifierHistory.
        /// </summary>
        protected WaitOnNotificationFromMultipleWithNotifierHistory()
        {
            // Terminal order here fixes each terminal's index, which the defaults, the hotspots
            // and the override properties all look up by position.
            _terminals = new OwnerComponentCollection(this);

            // Inputs
            _terminals.Add(new NodeTerminal(Direction.Input, VITypes.VoidNotifier, "notifiers"));
            // The names of these three inputs come from the override strings, so
            // TerminalSpecificKind can give them qualified ids.
            _terminals.Add(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, IgnorePreviousOverrideString));
            _terminals.Add(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, TimeoutOverrideString));
            // This terminal is named "error in (no error)", but its override id is built from
            // ErrorInOverrideString, "error in".
            _terminals.Add(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "error in (no error)"));

            // Outputs
            _terminals.Add(new NodeTerminal(Direction.Output, VITypes.VoidNotifier, "notifiers out"));
            // Notifications come out as a one-dimensional string array, one element per notifier.
            _terminals.Add(new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.StringArray1D, "notifications"));
            _terminals.Add(new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Boolean, "timed out?"));
            _terminals.Add(new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "error out"));

            // The icon geometry is set at construction so a new node has bounds and hotspots
            // before any view hint arrives.
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Indexes are positions in _terminals: 1 is "ignore previous" and 2 is the timeout.
            switch (terminal.Index)
            {
                // With no value wired, previous notifications are not ignored.
                case 1:
                    return false;
                // A timeout of -1 means no timeout value is set; any other terminal takes the base
                // default.
                case 2:
                    return -1;
                default:
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Parses a new instance of this primitive from file.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static WaitOnNotificationFromMultipleWithNotifierHistory Create(IElementCreateInfo elementCreateInfo)
        {
            // The factory builds through the protected constructor, then Init applies the values
            // read from the file.
            var element = new WaitOnNotificationFromMultipleWithNotifierHistory();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Arranges the node according to the hints, e.g. directional, bounds and template hints.
        /// </summary>
        /// <param name="hints">Indicates which elements of the layout have been changed.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout; a plain move only needs the list view
            // outputs rearranged.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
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
                // If the primitives in a VI are moved using the X and Y properties, the hints indicate a change
                // in bounds.
                ArrangeListViewOutputs();
            }
        }
        /// <summary>
        /// The icon is 40 by 40. The four inputs sit on the left edge at y = 5, 15, 25 and 35, and
        /// the four outputs sit at the same heights on the right edge, x = 40.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);

            // This indexing needs all eight terminals to be NodeTerminals in constructor order, or
            // the hotspots land on the wrong terminals.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(0, 15);
            terminals[2].Hotspot = new SMPoint(0, 25);
            terminals[3].Hotspot = new SMPoint(0, 35);
            terminals[4].Hotspot = new SMPoint(40, 5);
            terminals[5].Hotspot = new SMPoint(40, 15);
            terminals[6].Hotspot = new SMPoint(40, 25);
            terminals[7].Hotspot = new SMPoint(40, 35);
        }
        /// <inheritdoc />
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiled node takes no settings from terminalInfo or helper, so each call
            // returns a fresh primitive.
            return WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive.Create();
        }

        /// <summary>
        /// Terminal for option ignore previous notifications at time of call
        /// </summary>
        private Terminal IgnorePreviousTerminal => this.Terminals.ElementAt(1);

        /// <summary>
        /// Terminal for timeout [ms]
        /// </summary>
        private Terminal TimeoutTerminal => this.Terminals.ElementAt(2);

        /// <summary>
        /// Terminal for input error data
        /// </summary>
        private Terminal ErrorInTerminal => this.Terminals.ElementAt(3);

        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // The two arrays are matched by position: each terminal gets the string at its own
            // index, and the other terminals keep the base kind.
            var specializedNames = new[] { IgnorePreviousTerminal, TimeoutTerminal, ErrorInTerminal };
            var specializedStrings = new[]
                {
                    SpecificKind + "." + IgnorePreviousOverrideString,
                    SpecificKind + "." + TimeoutOverrideString,
                    SpecificKind + "." + ErrorInOverrideString,
                };

            return OverrideTerminalId.OverrideSpecificTerminalsId(terminal, specializedNames, specializedStrings, base.TerminalSpecificKind);
        }

        /// <summary>
        /// A property that exposes terminals that should be set or unset by toggling their value in the <see cref="Node.TerminalFixedStates"/>.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<WaitOnNotificationFromMultipleWithNotifierHistory>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
