/*
 * Defines the editor node for waiting on a notification from one notifier, with four inputs and
 * four outputs fixed in order by the protected constructor. Members that handle defaults, icon
 * hotspots and terminal identifiers find terminals by index, so that order must be kept. The
 * static Create factory, registered for this XML element name, builds the node and then calls
 * Init. EnsureView chooses between a fixed 40 by 40 icon and the inherited list-view layouts.
 * BuildDfirNode hands back a WaitOnNotificationPrimitive, and TerminalSpecificKind remaps three
 * inputs to identifiers built from the constants.
 */
namespace NationalInstruments.VI.SourceModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.Compiler;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.Compiler.PluginServices.SemanticApi;
    using NationalInstruments.Compiler.PluginServices.SemanticApi.ControlFlow;
    using NationalInstruments.Compiler.SemanticApi;
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.VI.Dfir;
    using DataTypes;
    using NationalInstruments.VI.SemanticTypes;
    using NationalInstruments.DataTypes;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.VI.Semantics;
    using NationalInstruments.VI.Semantics.Runtime;
    using NationalInstruments.VI.Semantics.Specifications;
    using NationalInstruments.DynamicProperties;

    /// <summary>Source model for WaitOnNotification.</summary>
    /// <seealso cref="NationalInstruments.Dfir.Plugin.IDfirNodeFactory" />
    public class WaitOnNotification
        : Node, IDfirBuilderNodeProvider
    {
        /// <summary>ElementName</summary>
        public const string ElementName = "WaitOnNotification";
        /// <summary>
        /// Terminals are held in add order: inputs at indices 0 to 3 and outputs at 4 to 7.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        /// <summary>
        /// Doubles as the name of terminal 1 and the suffix of its identifier. The timeout constant
        /// plays the same double role for terminal 2.
        /// </summary>
        private const string IgnorePreviousOverrideString = "ignore previous";
        private const string TimeoutOverrideString = "timeout in milliseconds";
        /// <summary>
        /// Used only in the identifier suffix. The terminal it belongs to is named "error in (no
        /// error)".
        /// </summary>
        private const string ErrorInOverrideString = "error in";
        /// <summary>Protected constructor.</summary>
        protected WaitOnNotification()
        {
            _terminals = new OwnerComponentCollection(this);

            // notifier in is terminal 0
            _terminals.Add(new NodeTerminal(Direction.Input, VITypes.VoidNotifier, "notifier"));
            // ignore previous is terminal 1
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Boolean, IgnorePreviousOverrideString));
            // Terminal 2 is the Int32 timeout, which defaults to -1 when nothing is wired.
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, TimeoutOverrideString));
            // error in is terminal 3
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, "error in (no error)"));

            // notifier out is terminal 4
            _terminals.Add(new NodeTerminal(Direction.Output, VITypes.VoidNotifier, "notifier out"));
            // Terminal 5 outputs a single string.
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.String, "notification"));
            // Terminal 6 is the Boolean timed-out output.
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Boolean, "timed out?"));
            // error out is terminal 7
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));

            // Sets icon geometry during construction so the node has bounds and hotspots before
            // Init is applied.
            SetIconViewGeometry();
        }

        /// <summary><see cref="Node.Components"/></summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary><see cref="NationalInstruments.SourceModel.Node.XmlElementName"/></summary>
        public override XName XmlElementName => XName.Get(ElementName, VISourceModel.VINamespace);

        /// <summary><see cref="Node.GetDefaultValueForTerminal"/></summary>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Only ignore previous (1) and timeout (2) are overridden here. Notifier, error in and
            // all outputs use the base defaults.
            switch (terminal.Index)
            {
                case 1: return false;
                // A timeout of -1 is supplied when the input is unwired, for example in place of
                // 0.
                case 2: return -1;
                default: return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>Parse method WaitOnNotification from XML.</summary>
        /// <param name="elementCreateInfo">XML element info to construct from</param>
        /// <returns>Created source model from XML creation information</returns>
        [XmlParserFactoryMethod(ElementName, VISourceModel.VINamespace)]
        public static WaitOnNotification Create(IElementCreateInfo elementCreateInfo)
        {
            // The factory is the path that builds the node before Init, so the terminals already
            // exist when the saved element data is applied.
            var instance = new WaitOnNotification();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary><see cref="Node.EnsureView"/></summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // The template hint takes priority over the bounds hint. If both are present, only the
            // template branch runs.
            if (hints.HasTemplateHint())
            {
                // Move and resize if required.
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    // Any template other than Icon uses the inherited list-view arrangement.
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds hint alone triggers only the inherited output arrangement.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Keeps the current Left and Top and sets a 40 by 40 box. Terminal k of the inputs sits at
        /// (0, 5 + 10k), and output 4 + k sits at (40, 5 + 10k). For example, timeout (k = 2) is at
        /// (0, 25).
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);
            // Array positions equal terminal indices only while all eight components are
            // NodeTerminals kept in add order.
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

        /// <summary><see cref="IDfirBuilderNodeProvider.BuildDfirNode"/></summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The result does not depend on terminalInfo or helper, neither of which is read.
            return WaitOnNotificationPrimitive.Create();
        }

        /// <summary>
        /// Looked up by position in Terminals on every access, so they track inputs 1 to 3 only
        /// while the constructor order stays fixed.
        /// </summary>
        private Terminal IgnorePreviousTerminal => this.Terminals.ElementAt(1);
        private Terminal TimeoutTerminal => this.Terminals.ElementAt(2);
        private Terminal ErrorInTerminal => this.Terminals.ElementAt(3);

        /// <summary>Identifies the <see cref="Terminal" /> by overriding the default identifier.</summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>String identifying the terminal.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            var ignorePreviousTerminalOverrideArray = new[]
            {
                IgnorePreviousTerminal,
                TimeoutTerminal,
                ErrorInTerminal
            };

            // Each identifier is SpecificKind, a dot and a constant. For example, a SpecificKind
            // of "K" gives "K.error in".
            var ignorePreviousOverrideIdArray = new[]
            {
                SpecificKind + "." + IgnorePreviousOverrideString,
                SpecificKind + "." + TimeoutOverrideString,
                SpecificKind + "." + ErrorInOverrideString,
            };
            // The two arrays are passed side by side, so the terminal order and the identifier
            // order must match. base.TerminalSpecificKind is handed over for terminals outside the
            // array.
            return OverrideTerminalId.OverrideSpecificTerminalsId(terminal, ignorePreviousTerminalOverrideArray, ignorePreviousOverrideIdArray, base.TerminalSpecificKind);
        }

        /// <summary>PropertySymbol for NodeTerminalReferences property</summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<WaitOnNotification>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
