/*
 * Models a flush-event-queue node with nine terminals: four inputs down the left edge, one input
 * on the top, one on the bottom, and three outputs on the right. The parser factory Create builds
 * a bare instance and calls Initialize, which runs the base initialization, fixes a 40 by 40 size,
 * creates every terminal with its hotspot and registers each one through OnComponentInserted.
 * EnsureView later restores the same icon hotspots, or hands layout to the list-view arrangement.
 * Components yields the terminals in the same order Initialize inserts them, and AcceptVisitor and
 * TerminalSpecificKind give the node its own visitor callback and a distinct kind for the
 * reference input.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a Flush Event Queue primitive within a <see cref="VirtualInstrument"/>.
    /// </summary>
    public sealed class FlushEventQueue : Node
    {
        /// <summary>
        /// XML element name used both by XmlElementName and by the parser factory attribute, so the
        /// two stay matched.
        /// </summary>
        private const string ElementName = "FlushEventQueue";
        /// <summary>
        /// Leaves every terminal property null; the terminals exist only after Initialize has run,
        /// which Create does right away.
        /// </summary>
        private FlushEventQueue() { }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets the error in <see cref="NodeTerminal"/>.
        /// </summary>
        public NodeTerminal ErrorInTerminal { get; private set; }

        /// <summary>
        /// Gets the error out <see cref="NodeTerminal"/>.
        /// </summary>
        public NodeTerminal ErrorOutTerminal { get; private set; }

        /// <summary>
        /// Gets the event registration reference out <see cref="NodeTerminal"/>.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal { get; private set; }

        /// <summary>
        /// Gets the event registration reference in <see cref="NodeTerminal"/>.
        /// </summary>
        public NodeTerminal ReferenceInTerminal { get; private set; }

        /// <summary>
        /// Gets the event type <see cref="NodeTerminal"/>.
        /// </summary>
        public NodeTerminal EventTypeTerminal { get; private set; }

        /// <summary>
        /// Gets the include static events <see cref="NodeTerminal"/>.
        /// </summary>
        public NodeTerminal IncludeStaticEventsTerminal { get; private set; }

        /// <summary>
        /// Gets the keep most recent <see cref="NodeTerminal"/>.
        /// </summary>
        public NodeTerminal KeepMostRecentTerminal { get; private set; }

        /// <summary>
        /// Gets the number of discarded terminal <see cref="NodeTerminal"/>.
        /// </summary>
        public NodeTerminal NumberOfDiscardedTerminal { get; private set; }

        /// <summary>
        /// Gets the oldest event time terminal <see cref="NodeTerminal"/>.
        /// </summary>
        public NodeTerminal OldestEventTimeTerminal { get; private set; }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            // Until Initialize has run, this iterator yields nine null entries.
            get
            {
                // The order is inputs first, then outputs, and it matches the OnComponentInserted
                // order in Initialize; keep the two lists aligned when adding or moving terminals.
                yield return ReferenceInTerminal;
                yield return IncludeStaticEventsTerminal;
                yield return EventTypeTerminal;
                yield return ErrorInTerminal;
                yield return OldestEventTimeTerminal;
                yield return KeepMostRecentTerminal;
                yield return ReferenceOutTerminal;
                yield return NumberOfDiscardedTerminal;
                yield return ErrorOutTerminal;
            }
        }

        /// <summary>
        /// Creates a <see cref="FlushEventQueue"/> instance from the provided parse information.
        /// </summary>
        /// <param name="elementCreateInfo">Parse information about the <see cref="FlushEventQueue"/>.</param>
        /// <returns>A <see cref="FlushEventQueue"/> instance.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FlushEventQueue Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor builds no terminals, so Initialize must follow before the instance
            // is used.
            var newObject = new FlushEventQueue();
            newObject.Initialize(elementCreateInfo);
            return newObject;
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            // Base initialization runs first, so the size and terminals below are set on top of
            // whatever it establishes.
            base.Initialize(info);
            // Width and Height are set before the terminals because the bottom and right-side
            // hotspots are computed from them, e.g. the outputs use width 40 and the bottom
            // terminal uses height 40.
            Width = 40;
            Height = 40;
            // Left-side inputs take hotspot indexes 0 to 3, top to bottom.
            ReferenceInTerminal = new NodeTerminal(Direction.Input, EventDataTypes.DefaultEventRegistrationReference, "event registration refnum", TerminalHotspots.CreateInputTerminalHotspot());
            IncludeStaticEventsTerminal = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "include static events", TerminalHotspots.CreateInputTerminalHotspot(index: 1));
            EventTypeTerminal = new NodeTerminal(Direction.Input, SolvaNia.UInt32, "event type or object", TerminalHotspots.CreateInputTerminalHotspot(index: 2));
            ErrorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in", TerminalHotspots.CreateInputTerminalHotspot(index: 3));
            OldestEventTimeTerminal = new NodeTerminal(Direction.Input, SolvaNia.UInt32, "oldest event time", TerminalHotspots.CreateTopTerminalHotspot(index: 1));
            KeepMostRecentTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int32, "keep most recent events", TerminalHotspots.CreateBottomTerminalHotspot(index: 1, height: Height));
            // Right-side outputs use indexes 0, 1 and 3, so slot 2 on that edge stays empty.
            ReferenceOutTerminal = new NodeTerminal(Direction.Output, EventDataTypes.DefaultEventRegistrationReference, "event registration refnum out", TerminalHotspots.CreateOutputTerminalHotspot(width: Width));
            NumberOfDiscardedTerminal = new NodeTerminal(Direction.Output, SolvaNia.UInt32, "number of events discarded", TerminalHotspots.CreateOutputTerminalHotspot(width: Width, index: 1));
            ErrorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out", TerminalHotspots.CreateOutputTerminalHotspot(width: Width, index: 3));
            // Registers each new terminal as a child of the node, in the same order that
            // Components reports them.
            OnComponentInserted(ReferenceInTerminal);
            OnComponentInserted(IncludeStaticEventsTerminal);
            OnComponentInserted(EventTypeTerminal);
            OnComponentInserted(ErrorInTerminal);
            OnComponentInserted(OldestEventTimeTerminal);
            OnComponentInserted(KeepMostRecentTerminal);
            OnComponentInserted(ReferenceOutTerminal);
            OnComponentInserted(NumberOfDiscardedTerminal);
            OnComponentInserted(ErrorOutTerminal);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence; a bounds hint is handled only when no template
            // hint is present, and then only the list-view outputs are rearranged.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // Size is restored before the hotspots because the bottom and output positions
                    // depend on Width and Height.
                    Width = 40;
                    Height = 40;
                    // All terminals are created together in Initialize, so checking one of them is
                    // enough to tell whether any exist yet.
                    if (ReferenceInTerminal != null)
                    {
                        // These calls repeat the hotspot choices made in Initialize, so the icon
                        // layout comes back unchanged after leaving list view.
                        ReferenceInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot();
                        IncludeStaticEventsTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(index: 1);
                        EventTypeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(index: 2);
                        ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(index: 3);
                        OldestEventTimeTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(index: 1);
                        KeepMostRecentTerminal.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(index: 1, height: Height);
                        ReferenceOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(width: Width);
                        NumberOfDiscardedTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(width: Width, index: 1);
                        ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(width: Width, index: 3);
                    }
                }
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
                ArrangeListViewOutputs();
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A VI visitor receives the type-specific callback, and the return keeps base dispatch
            // from running as well.
            if (visitor is IVirtualInstrumentVisitor viAdapter)
            {
                viAdapter.VisitFlushEventQueue(this);
                return;
            }

            // Any other visitor gets the generic element handling of the base class.
            base.AcceptVisitor(visitor);
        }

        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // The reference input is matched by its identifier; it receives a kind ending in
            // ".event registration refnum in", so with a SpecificKind of "K" the result is
            // "K.event registration refnum in", distinct from the "refnum out" output.
            if (terminal.TerminalIdentifier == "event registration refnum")
                return SpecificKind + ".event registration refnum in";
            // All other terminals keep the kind the base class computes.
            return base.TerminalSpecificKind(terminal);
        }
    }
}
