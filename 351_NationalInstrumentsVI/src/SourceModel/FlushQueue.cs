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

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Flush Queue primitive in a <see cref="NationalInstruments.VI.SourceModel.VirtualInstrument"/>.
    /// </summary>
    public class FlushQueue : Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "FlushQueue";
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// The terminal order fixed here is the index order used by the properties below and by
        /// SetIconViewGeometry.
        /// </summary>
        private FlushQueue()
        {
            var queue = new NodeTerminal(Direction.Input, VI.VITypes.VoidQueue, "queue");
            var errorIn = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            var queueOut = new NodeTerminal(Direction.Output, VI.VITypes.VoidQueue, "queue out");
            // The element type starts as Void; its actual element type is not fixed here.
            var remainingElements = new NodeTerminal(Direction.Output, SolvaNia.Void, "remaining elements");
            var errorOut = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            _terminals = ReadOnlyList.Create(queue, errorIn, queueOut, remainingElements, errorOut);
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the reference in <see cref="Terminal"/> of the <see cref="FlushQueue"/>.
        /// </summary>
        public NodeTerminal ReferenceInTerminal => _terminals[0];

        /// <summary>
        /// Gets the error in <see cref="Terminal"/> of the <see cref="FlushQueue"/>.
        /// </summary>
        public NodeTerminal ErrorInTerminal => _terminals[1];

        /// <summary>
        /// Gets the reference out <see cref="Terminal"/> of the <see cref="FlushQueue"/>.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => _terminals[2];

        /// <summary>
        /// Gets the values out <see cref="Terminal"/> of the <see cref="FlushQueue"/>.
        /// </summary>
        public NodeTerminal ValuesOutTerminal => _terminals[3];

        /// <summary>
        /// Gets the error out <see cref="Terminal"/> of the <see cref="FlushQueue"/>.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => _terminals[4];

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Property symbol for the node terminals
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<FlushQueue>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Creates a <see cref="FlushQueue"/> instance from the provided parse information.
        /// </summary>
        /// <param name="elementCreateInfo">Parse information about the <see cref="FlushQueue"/>.</param>
        /// <returns>A <see cref="FlushQueue"/> instance.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FlushQueue Create(IElementCreateInfo elementCreateInfo)
        {
            var newFlushQueue = new FlushQueue();
            newFlushQueue.Initialize(elementCreateInfo);
            return newFlushQueue;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                    return;
                }
                ArrangeListView();
                return;
            }

            if (hints.HasBoundsHint())
                ArrangeListViewOutputs();
        }

        /// <summary>
        /// Inputs are on the left edge (x = 0) and outputs on the right edge (x = 40); error in and
        /// error out both sit at y = 35, near the bottom.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(0, 35);
            terminals[2].Hotspot = new SMPoint(40, 5);
            terminals[3].Hotspot = new SMPoint(40, 25);
            terminals[4].Hotspot = new SMPoint(40, 35);
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The terminalInfo and helper arguments are not used; this node always maps to a new
            // flush queue primitive.
            return Dfir.FlushQueuePrimitive.Create(null);
        }
    }
}
