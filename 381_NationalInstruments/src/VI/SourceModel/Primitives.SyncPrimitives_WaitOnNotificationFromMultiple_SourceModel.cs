/*
 * Defines the editor node for waiting on notifications from several notifiers at once, with eight
 * fixed terminals: four inputs followed by four outputs. The protected constructor builds the
 * terminals in a set order, and later code finds them only by index. XML loading goes through the
 * static Create factory, which builds the terminals before Init applies the saved element data.
 * EnsureView picks either a fixed 40 by 40 icon layout or the inherited list-view arrangement.
 * Compilation returns a WaitOnNotificationFromMultiplePrimitive, and three inputs get custom
 * terminal identifiers built from the constant strings.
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

    /// <summary>Source model for WaitOnNotificationFromMultiple.</summary>
    /// <seealso cref="NationalInstruments.Dfir.Plugin.IDfirNodeFactory" />
    public class WaitOnNotificationFromMultiple
        : Node, IDfirBuilderNodeProvider
    {
        /// <summary>ElementName</summary>
        public const string ElementName = "WaitOnNotificationFromMultiple";
        /// <summary>
        /// Holds the eight terminals in the order they are added. Default values, icon hotspots and
        /// the ElementAt lookups all assume this order.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        /// <summary>
        /// This text is both the name of input 1 and the suffix of its override identifier, so
        /// changing it changes both. The timeout constant below works the same way for input 2.
        /// </summary>
        private const string IgnorePreviousOverrideString = "ignore previous";
        private const string TimeoutOverrideString = "timeout in milliseconds";
        /// <summary>
        /// Only the identifier uses this text. The terminal itself is named "error in (no error)".
        /// </summary>
        private const string ErrorInOverrideString = "error in";
        /// <summary>Protected constructor.</summary>
        protected WaitOnNotificationFromMultiple()
        {
            _terminals = new OwnerComponentCollection(this);

            // notifiers in is terminal 0
            _terminals.Add(new NodeTerminal(Direction.Input, VITypes.VoidNotifier, "notifiers"));
            // ignore previous is terminal 1
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Boolean, IgnorePreviousOverrideString));
            // Timeout is terminal 2. When it is unwired, GetDefaultValueForTerminal supplies -1.
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, TimeoutOverrideString));
            // error in is terminal 3
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, "error in (no error)"));

            // notifiers out is terminal 4
            _terminals.Add(new NodeTerminal(Direction.Output, VITypes.VoidNotifier, "notifiers out"));
            // Terminal 5 is a one-dimensional string array, where the single-notifier nodes have a
            // single string output.
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.StringArray1D, "notifications"));
            // Terminal 6 is the Boolean timed-out output.
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Boolean, "timed out?"));
            // error out is terminal 7
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));

            // Applies the icon layout at construction, so bounds and hotspots exist before Init or
            // any EnsureView call.
            SetIconViewGeometry();
        }

        /// <summary><see cref="Node.Components"/></summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary><see cref="NationalInstruments.SourceModel.Node.XmlElementName"/></summary>
        public override XName XmlElementName => XName.Get(ElementName, VISourceModel.VINamespace);

        /// <summary><see cref="Node.GetDefaultValueForTerminal"/></summary>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Only ignore previous (index 1) and timeout (index 2) get defaults here. Every other
            // index, including error in at 3, falls through to the base node.
            switch (terminal.Index)
            {
                case 1: return false;
                // An unwired timeout input reads -1 rather than 0.
                case 2: return -1;
                default: return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>Parse method WaitOnNotificationFromMultiple from XML.</summary>
        /// <param name="elementCreateInfo">XML element info to construct from</param>
        /// <returns>Created source model from XML creation information</returns>
        [XmlParserFactoryMethod(ElementName, VISourceModel.VINamespace)]
        public static WaitOnNotificationFromMultiple Create(IElementCreateInfo elementCreateInfo)
        {
            // The protected constructor is reached from this factory, so all eight terminals exist
            // before Init applies the XML element data.
            var instance = new WaitOnNotificationFromMultiple();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary><see cref="Node.EnsureView"/></summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint is checked first. A bounds hint is acted on only when no template
            // hint is present.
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
                // A bounds hint alone runs only the inherited output arrangement, not the full
                // list-view or icon layout.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Keeps Left and Top and fixes the size at 40 by 40. Inputs sit on the left edge (x = 0)
        /// and outputs on the right edge (x = 40), 10 units apart starting at y = 5. For example,
        /// terminal 3 lands at (0, 35) and terminal 7 at (40, 35).
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);
            // Array positions 0 to 7 match terminal indices only while all eight components are
            // NodeTerminals in add order. With fewer, the later indexing throws.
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
            // Neither terminalInfo nor helper is used, so the result does not depend on how the
            // node is wired.
            return WaitOnNotificationFromMultiplePrimitive.Create();
        }

        /// <summary>
        /// Each access looks the terminal up by its position in Terminals, so these properties must
        /// keep pointing at inputs 1 to 3.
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
            // of "K" gives "K.timeout in milliseconds".
            var ignorePreviousOverrideIdArray = new[]
            {
                SpecificKind + "." + IgnorePreviousOverrideString,
                SpecificKind + "." + TimeoutOverrideString,
                SpecificKind + "." + ErrorInOverrideString,
            };
            // The terminal array and the identifier array are passed side by side, so their orders
            // must stay aligned. base.TerminalSpecificKind is passed as the identifier source for
            // the other terminals.
            return OverrideTerminalId.OverrideSpecificTerminalsId(terminal, ignorePreviousTerminalOverrideArray, ignorePreviousOverrideIdArray, base.TerminalSpecificKind);
        }

        /// <summary>PropertySymbol for NodeTerminalReferences property</summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<WaitOnNotificationFromMultiple>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
