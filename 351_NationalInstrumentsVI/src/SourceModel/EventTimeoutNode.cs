using System;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A border node of an event structure that supplies the timeout value through a single terminal.
    /// </summary>
    public sealed class EventTimeoutNode : EventTunnel
    {
        public static readonly float NodeWidth = 25;
        public static readonly float NodeHeight = 25;

        private const string ElementName = "EventStructure.EventTimeout";
        public EventTimeoutNode()
        {
            // The terminal points out of the node so the timeout value flows into the structure,
            // and it is fixed to Int32.
            var terminal = MakePrimaryOuterTerminal(null);
            terminal.Direction = Direction.Output;
            terminal.DataType = SolvaNia.Int32;
            terminal.Hotspot = TerminalHotspots.Input1;
            // Keeps the timeout node on a container corner instead of floating along the edge.
            Docking = BorderNodeDocking.ContainerCornersOnly;
        }

        /// <summary>
        /// When a new tunnel is made this is the default size
        /// </summary>
        public override Core.SMSize DefaultSize => new Core.SMSize(NodeWidth, NodeHeight);

        /// <summary>
        /// Returns whether or not this <see cref="EventTimeoutNode"/> can be deleted.
        /// </summary>
        public override bool CanDelete => false;

        /// <summary>
        /// Create terminal documentation for <paramref name="terminal"/>.
        /// </summary>
        public override IDocumentation? CreateDocumentationForTerminal(Terminal terminal) => new Documentation() { Name = "timeout" };

        /// <summary>
        /// Returns -1
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns>-1</returns>
        public override object? GetDefaultValueForTerminal(WireableTerminal terminal) => -1;

        /// <summary>
        /// Accepts <paramref name="visitor"/>.
        /// </summary>
        /// <param name="visitor">The visitor to accept.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor { } mocVisitor)
            {
                mocVisitor.VisitEventTimeoutNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        public override XName XmlElementName { get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        // ReSharper disable once UnusedMember.Global
        public static EventTimeoutNode Create(IElementCreateInfo elementCreateInfo)
        {
            var elem = new EventTimeoutNode();
            elem.Initialize(elementCreateInfo);
            return elem;
        }

        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            
            // Sizes the node immediately so that the structure can place it at the default offset
            // right after creation.
            EnsureView(EnsureViewHints.ComponentSizes | EnsureViewHints.MinimumExtents | EnsureViewHints.Size);
        }
    }
}
