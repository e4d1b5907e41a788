/*
 * Defines an enqueue diagram node with seven fixed terminals: four inputs (queue, element,
 * timeout, error in) and three outputs (queue out, timed out?, error out). The constructor fills
 * the terminal collection in that order and sets the icon layout. The typed accessors, the timeout
 * default and the hotspot table all depend on those positions. The XML parser reaches the node
 * through Create, which builds it and then applies the creation info. EnsureView re-lays the node
 * out when view hints arrive, and BuildDfirNode hands compilation to EnqueueElementPrimitive.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a Enqueue Element primitive.
    /// </summary>
    public class EnqueueElement : Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "EnqueueElement";
        /// <summary>
        /// Holds the terminals owned by this node. Indices 0 to 6 are fixed by construction, so
        /// reordering the initializer would break every accessor and the Index == 2 timeout
        /// default.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        private EnqueueElement()
        {
            _terminals = new OwnerComponentCollection(this)
            {
                                    new NodeTerminal(Direction.Input, VITypes.VoidQueue, "queue"),
                                    new NodeTerminal(Direction.Input, SolvaNia.Void, "element"),
                                    new NodeTerminal(Direction.Input, SolvaNia.Int32, "timeout in ms"),
                                    new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
                                    new NodeTerminal(Direction.Output, VITypes.VoidQueue, "queue out"),
                                    new NodeTerminal(Direction.Output, SolvaNia.Boolean, "timed out?"),
                                    new NodeTerminal(Direction.Output, SolvaNia.Error, "error out")
                                };
            // Must run after the collection is filled, because it indexes terminals 0 through 6
            // directly.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the ReferenceInTerminal.
        /// </summary>
        public NodeTerminal ReferenceInTerminal => (NodeTerminal)_terminals[0];

        /// <summary>
        /// Gets the ValueInTerminal.
        /// </summary>
        public NodeTerminal ValueInTerminal => (NodeTerminal)_terminals[1];

        /// <summary>
        /// Gets the TimeoutTerminal.
        /// </summary>
        public NodeTerminal TimeoutTerminal => (NodeTerminal)_terminals[2];

        /// <summary>
        /// Gets the ErrorInTerminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => (NodeTerminal)_terminals[3];

        /// <summary>
        /// Gets the ReferenceOutTerminal.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => (NodeTerminal)_terminals[4];

        /// <summary>
        /// Gets the TimedOutTerminal.
        /// </summary>
        public NodeTerminal TimedOutTerminal => (NodeTerminal)_terminals[5];

        /// <summary>
        /// Gets the ErrorOutTerminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[6];

        /// <summary>
        /// Gets Components for the <see cref="EnqueueElement"/>.
        /// </summary> 
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets the XName for the <see cref="EnqueueElement"/> VI element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The timeout input defaults to -1.
            return terminal.Index == 2 ? -1 : base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Creates the Polymorphic primitive from the provided Element Creation Info.
        /// </summary>
        /// <param name="elementCreateInfo">Element Creation Info</param>
        /// <returns>NI.VI.<see cref="EnqueueElement"/></returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static EnqueueElement Create(IElementCreateInfo elementCreateInfo)
        {
            var EnqueueElement = new EnqueueElement();
            // Initialize runs after the constructor, so the terminals and icon geometry already
            // exist when the creation info is applied.
            EnqueueElement.Initialize(elementCreateInfo);
            return EnqueueElement;
        }

        /// <summary>
        /// Static registration that exposes the fixed terminal list as a property, serialized with
        /// the connected fixed-reference serializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<EnqueueElement>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Examines the provided hint and ensures that the Enqueue Element has a valid view.
        /// </summary>
        /// <param name="hints">The hints bit mask.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence; a bounds hint is only acted on when no template
            // hint is present.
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
                // This branch does not check Template, so a bounds-only hint calls
                // ArrangeListViewOutputs in the icon view as well.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // The icon is a fixed 40 by 40 box anchored at the current Left and Top.
            Bounds = new SMRect(Left, Top, 40, 40);
            // OfType keeps construction order. All seven entries are NodeTerminals, so the array
            // has exactly seven elements.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Inputs sit on the left edge (x = 0) at y = 5, 15, 25 and 35, one row per input
            // terminal.
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(0, 15);
            terminals[2].Hotspot = new SMPoint(0, 25);
            terminals[3].Hotspot = new SMPoint(0, 35);
            // Outputs sit on the right edge (x = 40) at y = 5, 25 and 35. Row 15 is left empty, so
            // queue out lines up with queue and the last two outputs share rows with timeout and
            // error in.
            terminals[4].Hotspot = new SMPoint(40, 5);
            terminals[5].Hotspot = new SMPoint(40, 25);
            terminals[6].Hotspot = new SMPoint(40, 35);
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The terminalInfo and helper arguments are not used; the result is always a fresh
            // primitive created with a null argument.
            return EnqueueElementPrimitive.Create(null);
        }
    }
}
