using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PropertySymbol = NationalInstruments.DynamicProperties.PropertySymbol;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// An element that Waits on a notification to be delivered
    /// </summary>
    public class WaitOnNotification : Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "WaitOnNotification";

        /// <summary>
        /// Property symbol exposing the fixed node terminals of <see cref="WaitOnNotification"/>.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<WaitOnNotification>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Terminal order is fixed, and the index-based properties, default values, geometry and
        /// persistence all depend on it: inputs are indexes 0 to 3 and outputs are indexes 4 to 7.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        private const string IgnorePreviousOverrideString = "ignore previous";
        private const string TimeoutOverrideString = "timeout in milliseconds";
        private const string ErrorInOverrideString = "error in";

        private WaitOnNotification()
        {
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Input, VITypes.VoidNotifier, "notifier"),
                new NodeTerminal(Direction.Input, SolvaNia.Boolean, IgnorePreviousOverrideString),
                new NodeTerminal(Direction.Input, SolvaNia.Int32, TimeoutOverrideString),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in (no error)"),
                new NodeTerminal(Direction.Output, VITypes.VoidNotifier, "notifier out"),
                new NodeTerminal(Direction.Output, SolvaNia.String, "notification"),
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, "timed out?"),
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out")
            };

            SetIconViewGeometry();
        }

        /// <summary>
        /// The terminal for the notifier to be waited upon
        /// </summary>
        public NodeTerminal ReferenceInTerminal
        {
            // The cast is valid because the collection only ever holds NodeTerminals.
            get { return (NodeTerminal)_terminals[0]; }
        }

        /// <summary>
        /// The terminal for the "ignore previous notification" parameter of the <see cref="WaitOnNotification"/> node
        /// </summary>
        public NodeTerminal IgnorePreviousTerminal
        {
            get { return (NodeTerminal)_terminals[1]; }
        }

        /// <summary>
        /// Determines the maximum amount of time (in milliseconds) that the node waits for a notification, given that no value is wired to the
        ///"timeout in milliseconds" terminal on the left in the Source Model.
        /// </summary>
        public NodeTerminal TimeoutTerminal
        {
            get { return (NodeTerminal)_terminals[2]; }
        }

        /// <summary>
        /// The value of this terminal follows the value to be passed in the error parameter, only if the
        /// incoming error is not already an error.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get { return (NodeTerminal)_terminals[3]; }
        }

        /// <summary>
        /// The terminal for the notifier from which the node waited
        /// </summary>
        public NodeTerminal ReferenceOutTerminal
        {
            get { return (NodeTerminal)_terminals[4]; }
        }

        /// <summary>
        /// The terminal for the value of the notification
        /// </summary>
        public NodeTerminal ValueOutTerminal
        {
            get { return (NodeTerminal)_terminals[5]; }
        }

        /// <summary>
        /// The terminal for a value of "DTRUE" if node failed to receive a notification due to a time out
        /// </summary>
        public NodeTerminal TimedOutTerminal
        {
            get { return (NodeTerminal)_terminals[6]; }
        }

        /// <summary>
        /// The value of this terminal equals the value wired to the input "error in", unless a new error occurs
        /// during the execution of the block diagram (in which case the error information matches the new error).
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get { return (NodeTerminal)_terminals[7]; }
        }

        /// <summary>
        /// Gets components collection.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>
        /// Gets XML element name.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <inheritdoc/>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Indexes match the constructor order: 1 is ignore previous and 2 is the timeout.
            switch (terminal.Index)
            {
                case 1:
                    // By default a previous notification is not ignored.
                    return false;
                case 2:
                    // The timeout defaults to -1.
                    int anyTimeoutDefault = -1;
                    return anyTimeoutDefault;
                default:
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Create a new WaitOnNotification node.
        /// </summary>
        /// <param name="elementCreateInfo">Element creation info.</param>
        /// <returns>WaitOnNotification node.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaitOnNotification Create(IElementCreateInfo elementCreateInfo)
        {
            var waitOnNotification = new WaitOnNotification();
            waitOnNotification.Initialize(elementCreateInfo);
            return waitOnNotification;
        }

        /// <summary>
        /// Ensures that node is in proper view.
        /// </summary>
        /// <param name="hints">Hint to view.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout, while a bounds-only change re-arranges
            // only the list-view outputs.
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
            // The icon is 40 by 40, with inputs on the left edge and outputs on the right at y =
            // 5, 15, 25 and 35, one per 10-unit band.
            Bounds = new SMRect(Left, Top, 40, 40);
            // This relies on the collection holding exactly eight NodeTerminals; fewer would throw
            // on the array indexing below.
            var viTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            viTerminals[0].Hotspot = new SMPoint(0, 5);
            viTerminals[1].Hotspot = new SMPoint(0, 15);
            viTerminals[2].Hotspot = new SMPoint(0, 25);
            viTerminals[3].Hotspot = new SMPoint(0, 35);
            viTerminals[4].Hotspot = new SMPoint(40, 5);
            viTerminals[5].Hotspot = new SMPoint(40, 15);
            viTerminals[6].Hotspot = new SMPoint(40, 25);
            viTerminals[7].Hotspot = new SMPoint(40, 35);
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The primitive is created without reading any terminal information.
            return WaitOnNotificationPrimitive.Create(null);
        }

        /// <summary>
        /// Gets the specific kind id for specified terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The specific kind id for terminal</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Both arrays must stay in the same order, because each terminal is paired with the id
            // at the same position.
            var terminalsToOverride = new[]
            {
                IgnorePreviousTerminal, TimeoutTerminal, ErrorInTerminal
            };

            var overrideIds = new[]
            {
                SpecificKind + "." + IgnorePreviousOverrideString,
                SpecificKind + "." + TimeoutOverrideString,
                SpecificKind + "." + ErrorInOverrideString
            };

            // Terminals not listed fall back to the base kind.
            return OverrideTerminalId.OverrideSpecificTerminalsId(terminal, terminalsToOverride, overrideIds, base.TerminalSpecificKind);
        }
    }
}
