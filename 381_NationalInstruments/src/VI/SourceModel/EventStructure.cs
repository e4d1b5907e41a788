using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Persistence.Xml;
using NationalInstruments.VI.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Event Structure element.
    /// </summary>
    public sealed class EventStructure : StackedStructure, IProvideDiagramEvents
    {
        /// <summary>
        /// New structures start at this height; width is left to the base class.
        /// </summary>
        private const float DefaultHeight = 170.0f;
        private const float DefaultTimeoutNodeOffset = 47;
        private const float DefaultNodeGap = 10;
        /// <summary>
        /// Derived so the dynamic registration node sits one gap below the timeout node: 47 + 25 +
        /// 10 = 82.
        /// </summary>
        private static float DefaultDynamicNodeOffset = DefaultTimeoutNodeOffset + EventTimeoutNode.NodeHeight + DefaultNodeGap;
        /// <summary>
        /// One more node height and gap below the dynamic node: 82 + NodeHeight of the registration
        /// node + 10. Property nodes found at exactly this offset from a diagram's top are treated
        /// as still at their default place.
        /// </summary>
        public static readonly float DefaultPropertyNodeOffset = DefaultDynamicNodeOffset + DynamicEventRegistrationNode.NodeHeight + DefaultNodeGap;

        /// <summary>
        /// Border dimension constants
        /// Top Horizontal border thickness
        /// </summary>
        public const float TopHorizontalBorderThickness = 18f;

        /// <summary>
        /// Border dimension constants
        /// Bottom Horizontal border thickness
        /// </summary>
        public const float BottomHorizontalBorderThickness = 8f;

        /// <summary>
        /// Border dimension constants
        /// Vertical border thickness
        /// </summary>
        public const float VerticalBorderThickness = 21f;

        /// <summary>
        /// Auto growth property symbol for the event structure
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol AutoGrowPropertySymbol = Structure.ExposeAutoGrowProperty<EventStructure>(true);

        /// <summary>
        /// Name of the post parse fixup that sets up the event structure.
        /// </summary>
        public static readonly string EventStructurePostParseFixupName = LocalizationHelpers.NotLocalized("SetupEventStructure");

        private const string ElementName = "EventStructure";

        /// <summary>
        /// Gets the event source display name shown in the linking dialogs.
        /// </summary>
        public string EventSourceName
        {
            get
            {
                return NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.TimeoutEventSourceName;
            }
        }

        /// <summary>
        /// Gets the collection of diagram events.
        /// </summary>
        public IEnumerable<IDiagramEvent> DiagramEvents
        {
            get
            {
                return EnumerableHelper.ToEnumerable(TimeoutEvent);
            }
        }

        /// <summary>
        /// Gets a boolean indicating whether the decendants of this element can provide diagram events.
        /// </summary>
        public bool CanDescendantsProvideDiagramEvents
        {
            get
            {
                return false;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1502:AvoidExcessiveComplexity", Justification = "This method covers all the cases for post parsing the event structure to restore its models.")]
        private static void SetupEventStructure(EventStructure eventStructure)
        {
            // We need a view so that we can compare counts.
            eventStructure.EnsureView(EnsureViewHints.EnsureView | EnsureViewHints.PreferNewViewProperties);
            // The list is copied first so that changes made to tunnels during the loop cannot
            // disturb the enumeration of BorderNodes.
            foreach (var tunnel in eventStructure.BorderNodes.OfType<EventTunnel>().ToList())
            {
                // A well-formed tunnel has one outer terminal plus one inner terminal per nested
                // diagram, so three cases need four terminals. Any other count means the saved
                // data is inconsistent, and loading fails.
                if (tunnel.Terminals.Count() == eventStructure.NestedDiagrams.Count() + 1)
                {
                    // The first border node terminal has the primary outer terminal.
                    var tunnelPrimaryOuterTerminal = tunnel.BorderNodeTerminals.First();
                    tunnelPrimaryOuterTerminal.Primary = true;
                    tunnelPrimaryOuterTerminal.Role = BorderNodeTerminalRole.PrimaryOuterTerminal;
                    if (tunnel.TerminalIdentifiersMatchAliasParent && !eventStructure.Terminals.Contains(tunnelPrimaryOuterTerminal))
                    {
                        // We need to explicitly add the alias here because the reverse linking did not run as part of deserialization.
                        eventStructure.AddTerminalAlias(tunnelPrimaryOuterTerminal);
                    }

                    // We have to cruise though the nested diagrams as well, since the reverse linking is not yet done.
                    using (var tunnelTerminals = tunnel.BorderNodeTerminals.GetEnumerator())
                    using (var nestedDiagrams = eventStructure.NestedDiagrams.GetEnumerator())
                    {
                        // Move to the second pair (terminal & diagram), because the first belongs to the tunnel's outer terminal
                        tunnelTerminals.MoveNext();
                        // Terminals and diagrams are walked in step, so the inner terminal at
                        // position n+1 is paired with diagram n. If either sequence runs out,
                        // pairing stops there.
                        while (tunnelTerminals.MoveNext() && nestedDiagrams.MoveNext())
                        {
                            tunnelTerminals.Current.Primary = true;
                            tunnelTerminals.Current.Role = BorderNodeTerminalRole.PrimaryInnerTerminal;
                            if (tunnel.TerminalIdentifiersMatchAliasParent && !nestedDiagrams.Current.Terminals.Contains(tunnelTerminals.Current))
                            {
                                // We need to explicitly add the alias here because the reverse linking did not run as part of deserialization.
                                nestedDiagrams.Current.AddTerminalAlias(tunnelTerminals.Current);
                            }
                        }
                    }
                }
                else
                {
                    // Thrown during the post-parse fixup, so a malformed tunnel stops the load
                    // instead of leaving terminals unlinked.
                    throw new InvalidParseException(LocalizationHelpers.NotLocalized("Attempting to setup tunnels on EventStructure ID=") + eventStructure.Identifier + LocalizationHelpers.NotLocalized(" at post-parse fixup, EventStructure has malformed tunnel without enough terminals."));
                }

                // Prefer existing positions of border node terminals
                tunnel.EnsureView(EnsureViewHints.EnsureView | EnsureViewHints.PreferNewViewProperties);
            }

            // Runs after every tunnel has been relinked, so each diagram's attached-event usage is
            // computed against complete tunnels. The cast throws if a nested diagram is not an
            // EventDiagram.
            foreach (EventDiagram diagram in eventStructure.NestedDiagrams)
            {
                diagram.PostLoadUpdateAttachedEventUsage();
            }
        }

        /// <summary>
        /// Gets the XML element name to use to serialize this Element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, Constants.ElementNamespace);
            }
        }

        /// <summary>
        /// Creates a new EventStructure
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="IElementCreateInfo" /> describing the creation state of the element being created.</param>
        /// <returns>An initialized model object.</returns>
        [XmlParserFactoryMethod(ElementName, Constants.ElementNamespace)]
        public static EventStructure Create(IElementCreateInfo elementCreateInfo)
        {
            // Border nodes are created only for new elements. When parsing, the saved timeout and
            // dynamic nodes are read from the file instead, so creating them here would duplicate
            // them.
            EventStructure element = new EventStructure(!elementCreateInfo.ForParse);
            element.Init(elementCreateInfo);

            return element;
        }

        /// <summary>
        /// Initializes this <see cref="EventStructure" /> object.
        /// </summary>
        /// <param name="info"><see cref="IElementCreateInfo" /> describing the creation state of the element being created.</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            //Setup after parse to ensure that Border Nodes parsed
            //when the terminals are linked and tunnels are in proper postion.
            if (info.ForParse)
            {
                // We need data type serializier to run before us and pick up its Variable Configs.
                info.FixupRegistrar.AddPostParseFixupOrder(DataTypeSerializer.DataTypeSerializerPostParseFixupName, EventStructurePostParseFixupName);
                // The lambda captures this rather than using e, so the fixup always sets up the
                // instance that registered it.
                info.FixupRegistrar.RegisterPostParseFixup(this, (e, services) => SetupEventStructure(this), EventStructurePostParseFixupName);
            }
        }

        /// <summary>
        /// A more clear to see creation method for creating new Event Structure
        /// </summary>
        /// <returns> The newly created instance of the EventStructure class. </returns>
        public static EventStructure Create()
        {
            return EventStructure.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Returns the diagram event sources
        /// </summary>
        public IEnumerable<IProvideDiagramEvents> FindAllEventSources()
        {
            // The cast throws if Definition is not a VirtualInstrument, so this must only be
            // called once the structure sits inside a VI.
            VirtualInstrument vi = (VirtualInstrument)Definition;
            if (vi.DiagramEvents.Any())
            {
                yield return vi;
            }
            foreach (IProvideDiagramEvents diagramEventProvider in vi.AttachedEventSources)
            {
                yield return diagramEventProvider;
            }

            // The descent does not enter diagrams, or providers that refuse descendant events.
            // Only the element itself is yielded when it is a provider with at least one event.
            foreach (IProvideDiagramEvents diagramEventProvider in vi.GetDescendantsBreadthFirst(e => !(e is Diagram) && !(e is IProvideDiagramEvents && !((IProvideDiagramEvents)e).CanDescendantsProvideDiagramEvents)).OfType<IProvideDiagramEvents>())
            {
                if (diagramEventProvider.DiagramEvents != null && diagramEventProvider.DiagramEvents.Any())
                {
                    yield return diagramEventProvider;
                }
            }

            // The left registration node is listed only while dynamic events are on and it exposes
            // at least one event.
            if (this.LeftDynamicEventRegistration != null && this.LeftDynamicEventRegistration.DiagramEvents != null && this.LeftDynamicEventRegistration.DiagramEvents.Any())
            {
                yield return this.LeftDynamicEventRegistration;
            }

            // This structure is always yielded last, even when its timeout event is the only
            // source.
            yield return this;
        }

        /// <summary>
        /// Constructor on EventStructure class.
        /// </summary>
        /// <param name="createBorderNodes">Create border nodes or not - used for copy/paste</param>
        private EventStructure(bool createBorderNodes)
        {
            this.Height = EventStructure.DefaultHeight;

            // Created before the border nodes, so DiagramEvents always has the timeout event,
            // whatever the UseTimeout state is.
            this.TimeoutEvent = new TimeoutDiagramEvent(this);

            if (createBorderNodes)
            {
                // Both calls return early because no nodes exist yet, so they leave the new
                // structure without timeout or dynamic terminals.
                this.SetUseDynamicEvents(false);
                this.SetUseTimeout(false);
            }
        }

        /// <summary>
        /// The Dynamic Event Registration Node that is on the left
        /// </summary>
        public LeftDynamicEventRegistrationNode LeftDynamicEventRegistration
        {
            get
            {
                return this.Components.OfType<LeftDynamicEventRegistrationNode>().FirstOrDefault();
            }
        }

        /// <summary>
        /// The terminal that is placed on the left tunnel for dynamic events.
        /// </summary>
        public Terminal LeftDynamicEventRegistrationTerminal
        {
            get
            {
                return this.LeftDynamicEventRegistration?.PrimaryOuterTerminal;
            }
        }

        /// <summary>
        /// The Right Dynamic Event Registration Node
        /// </summary>
        public RightDynamicEventRegistrationNode RightDynamicEventRegistration
        {
            get
            {
                return this.Components.OfType<RightDynamicEventRegistrationNode>().FirstOrDefault();
            }
        }

        /// <summary>
        /// The terminal that is placed on the Right tunnel for dynamic events.
        /// </summary>
        public Terminal RightDynamicEventRegistrationTerminal
        {
            get
            {
                return this.RightDynamicEventRegistration?.PrimaryOuterTerminal;
            }
        }

        /// <summary>
        /// Gets or sets a bool flag indicating if the dynamic events tunnel is in use.
        /// </summary>
        public bool UseDynamicEvents
        {
            get
            {
                // Only the left node is checked. The right node is added and removed together with
                // it, so the two stay paired.
                return this.LeftDynamicEventRegistration != null;
            }
            set
            {
                this.SetUseDynamicEvents(value);
            }
        }

        /// <summary>
        /// Gets a bool flag indicating if the timeout tunnel is in use.
        /// </summary>
        public bool UseTimeout
        {
            get
            {
                return this.Timeout != null;
            }
        }

        private void SetUseDynamicEvents(bool useDynamicEvents)
        {
            // Returns early so a repeated enable cannot add a second pair of nodes, and a repeated
            // disable cannot dereference missing nodes.
            if (this.UseDynamicEvents == useDynamicEvents)
            {
                return;
            }

            if (useDynamicEvents)
            {
                LeftDynamicEventRegistrationNode dynNodeLeft = new LeftDynamicEventRegistrationNode();
                RightDynamicEventRegistrationNode dynNodeRight = new RightDynamicEventRegistrationNode();

                // Outer terminals are aliased on the structure before the nodes are added as
                // border nodes.
                this.AddTerminalAlias(dynNodeLeft.PrimaryOuterTerminal);
                this.AddTerminalAlias(dynNodeRight.PrimaryOuterTerminal);

                // We need inner nodes on the dyn registration node to act as the window for accessing the tunnels
                foreach (NestedDiagram diagram in NestedDiagrams)
                {
                    dynNodeLeft.AddInnerTerminal(diagram);
                    dynNodeRight.AddInnerTerminal(diagram);
                }

                // Bounds are set only after the node is added and has a view, so the view pass
                // does not overwrite the chosen Y.
                AddBorderNode(dynNodeLeft);
                AddBorderNode(dynNodeRight);
                dynNodeLeft.EnsureView(EnsureViewHints.EnsureView | EnsureViewHints.PreferNewViewProperties);
                var leftDesiredDynamicNodeBounds = dynNodeLeft.Bounds;
                leftDesiredDynamicNodeBounds.Y = DefaultDynamicNodeOffset; // Set the node offset to be under the timeout node.
                dynNodeLeft.Bounds = leftDesiredDynamicNodeBounds;

                // The right node needs its position set after it is added.
                RightDynamicEventRegistrationNode rightNode = dynNodeRight;
                // Copies the left node's final bounds and shifts them by the structure's width, so
                // the right node sits level with the left node on the opposite edge.
                var rightDesiredDynamicNodeBounds = dynNodeLeft.Bounds;
                rightNode.Bounds = rightDesiredDynamicNodeBounds.Offseted(this.Bounds.Width, 0);
                dynNodeRight.EnsureView(EnsureViewHints.EnsureView | EnsureViewHints.PreferNewViewProperties);
            }
            else
            {
                // The aliases are removed before the components, so no outer terminal stays
                // aliased on the structure once its node is gone.
                this.RemoveTerminalAlias(this.LeftDynamicEventRegistration.PrimaryOuterTerminal);
                this.RemoveTerminalAlias(this.RightDynamicEventRegistration.PrimaryOuterTerminal);

                RemoveComponent(this.LeftDynamicEventRegistration, TransactionHints.Semantic | TransactionHints.Visual);
                RemoveComponent(this.RightDynamicEventRegistration, TransactionHints.Semantic | TransactionHints.Visual);
            }
        }

        private void SetUseTimeout(bool useTimeout)
        {
            // Returns early so the timeout node is never added twice and never removed when it is
            // absent.
            if (useTimeout == this.UseTimeout)
            {
                return;
            }

            if (useTimeout)
            {
                EventTimeoutNode timeoutNode = EventTimeoutNode.Create(ElementCreateInfo.ForNew);
                this.AddTerminalAlias(timeoutNode.PrimaryOuterTerminal);

                // We need inner nodes on the timeout node to act as the window for accessing the tunnels
                foreach (NestedDiagram diagram in NestedDiagrams)
                {
                    timeoutNode.AddInnerTerminal(diagram);
                }

                AddBorderNode(timeoutNode);
                timeoutNode.EnsureView(EnsureViewHints.EnsureView | EnsureViewHints.PreferNewViewProperties);
                var desiredTimeoutNodeBounds = timeoutNode.Bounds; // Get the default timeout node bounds
                // Y = 47 puts the node under the top border, above the dynamic node's Y of 82.
                desiredTimeoutNodeBounds.Y = DefaultTimeoutNodeOffset; // Set the node offset to be under the top border.
                timeoutNode.Bounds = desiredTimeoutNodeBounds;
            }
            else
            {
                EventTimeoutNode timeout = this.Timeout;
                this.RemoveTerminalAlias(timeout.PrimaryOuterTerminal);
                RemoveComponent(timeout);
            }
        }

        /// <summary>
        /// The Timeout node
        /// </summary>
        public EventTimeoutNode Timeout
        {
            get
            {
                return this.Components.OfType<EventTimeoutNode>().FirstOrDefault();
            }
        }

        private DiagramEvent TimeoutEvent
        {
            get;
        }

        private static bool IsTimeoutEvent(AttachedEvent attachedEvent)
        {
            // A case counts as a timeout case only when both the source type and this fixed event
            // id match.
            return (attachedEvent.EventSourceType == EventSourceType.Timeout) && (attachedEvent.EventId == "{DF1EFEBC-BF4C-4B72-8E78-D711B1FAC11A}");
        }

        /// <summary>
        /// Evaluates the event cases in the EventStructure for timeout events.
        /// </summary>
        public void UpdateTimeoutUsage()
        {
            // Timeout is needed if any case has a timeout event attached. With no cases, or none
            // using it, the timeout node is removed.
            bool useTimeout = NestedDiagrams.OfType<EventDiagram>()
                                            .Any(diagram => diagram.AttachedEvents.Any(e => IsTimeoutEvent(e)));
            SetUseTimeout(useTimeout);
        }

        /// <summary>
        /// The terminal that is placed on the timeout tunnel.
        /// </summary>
        public Terminal TimeoutTerminal
        {
            get
            {
                return this.Timeout?.PrimaryOuterTerminal;
            }
        }

        /// <summary>
        /// Gets or sets the data type of the event registration refnum that this event structure supports.
        /// </summary>
        public DataTypes.ValriTor DynamicEventsType
        {
            get
            {
                // Returns Void when dynamic events are off; the setter is then silently ignored.
                return (this.LeftDynamicEventRegistration != null && this.LeftDynamicEventRegistration.PrimaryOuterTerminal != null) ? ((Terminal)this.LeftDynamicEventRegistration.PrimaryOuterTerminal).DataType : DataTypes.PFTypes.Void;
            }
            set
            {
                if (this.LeftDynamicEventRegistration != null && this.LeftDynamicEventRegistration.PrimaryOuterTerminal != null)
                {
                    ((Terminal) this.LeftDynamicEventRegistration.PrimaryOuterTerminal).DataType = value;
                }
            }
        }

        /// <summary>
        /// Gets the Border Node Guide for the given node.
        /// </summary>
        /// <param name="borderNode">Border Node a predefined guide is needed for.</param>
        /// <returns>Border Node Guide for the given border node.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Guide are to be disposed by caller method.")]
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            RectangleSides borderSides;
            // Timeout and left registration nodes are kept on the left edge, right registration
            // nodes on the right edge, and tunnels may use any side.
            if (borderNode is LeftDynamicEventRegistrationNode || borderNode is EventTimeoutNode)
            {
                borderSides = RectangleSides.Left;
            }
            else if (borderNode is RightDynamicEventRegistrationNode)
            {
                borderSides = RectangleSides.Right;
            }
            else
            {
                borderSides = RectangleSides.All;
            }

            var guide = new RectangleBorderNodeGuide(new SMRect(0, 0, Width, Height), borderSides, BorderNodeDocking.Floating, OuterBorderThickness, GetAvoidRects(borderNode));

            // Lets a node extend 2 units past the guide's edge.
            guide.EdgeOverflow = 2;

            return guide;
        }

        /// <summary>
        /// Gets the default border node to use when a wire touches the border of an EventStructure.
        /// </summary>
        /// <param name="startDiagram">The start diagram of the wire.</param>
        /// <param name="endDiagram">The end diagram of the wire.</param>
        /// <param name="wire">The wire attempting an intersection with the EventStructure.</param>
        /// <param name="intersection">The intersection of the wire on the event structure.</param>
        /// <returns>A border node type.</returns>
        public override BorderNode MakeDefaultBorderNode(Diagram startDiagram, Diagram endDiagram, Wire wire, StructureIntersection intersection)
        {
            return base.MakeDefaultTunnelCore<EventTunnel>(startDiagram, endDiagram, wire);
        }

        /// <summary>
        /// Called in response to a call by the the Visitor to perform an operation on this operand.
        /// </summary>
        /// <param name="visitor">The Visitor to the object structure containing this element.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisitOperation)
                    base.AcceptVisitor(visitor);
                viVisitor.VisitEventStructure(this);
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisitOperation)
                    base.AcceptVisitor(visitor);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Gets the outer border thickness of the structure.
        /// </summary>
        public override SMThickness OuterBorderThickness
        {
            get
            {
                return new SMThickness(VerticalBorderThickness, TopHorizontalBorderThickness, VerticalBorderThickness, BottomHorizontalBorderThickness);
            }
        }

        /// <summary>
        /// Ensures the model adheres to certain constraints on the view.
        /// </summary>
        /// <param name="hints">The hint to ensure the view.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            CoreEnsureView();

            foreach (NestedDiagram stv in this.NestedDiagrams)
            {
                // Rounded to the nearest multiple of 5 and truncated to a whole number: left 21
                // gives 20, and top 18 gives 20.
                stv.Left = (float)(int)(Math.Round(OuterBorderThickness.Left / 5d) * 5d);
                var originalTop = stv.Top;
                stv.Top = (float)(int)(Math.Round(OuterBorderThickness.Top / 5d) * 5d);
                // If the diagram moved vertically, property nodes still at their default offset
                // are moved so they keep the same place relative to the structure.
                if (stv.Top != originalTop)
                {
                    AdjustDefaultPositionsOfPropertyNodes((EventDiagram)stv, originalTop);
                }

                // The diagram fills the inside of the borders: with width W, it is W − 42 wide and
                // Height − 26 high.
                stv.Width = this.Width - (OuterBorderThickness.Left + OuterBorderThickness.Right);
                stv.Height = this.Height - (OuterBorderThickness.Top + OuterBorderThickness.Bottom);
            }

            // Selects the first case when none is selected, so a structure with cases always shows
            // one.
            if (SelectedDiagram == null && NestedDiagrams.Any())
            {
                SelectedDiagram = (EventDiagram)NestedDiagrams.ElementAt(0);
            }
        }

        private void AdjustDefaultPositionsOfPropertyNodes(EventDiagram diagram, float previousTop)
        {
            // Only nodes sitting exactly at the default offset from the old top are moved; nodes
            // placed by the user are left alone. The shift is the distance the diagram's top
            // moved.
            if (diagram.EventDataNode != null && diagram.EventDataNode.Top == previousTop + DefaultPropertyNodeOffset)
            {
                diagram.EventDataNode.Top -= (diagram.Top - previousTop);
            }

            if (diagram.EventFilterNode != null && diagram.EventFilterNode.Top == previousTop + DefaultPropertyNodeOffset)
            {
                diagram.EventFilterNode.Top -= (diagram.Top - previousTop);
            }
        }

        private void CoreEnsureView()
        {
            base.EnsureView(EnsureViewHints.EnsureView | EnsureViewHints.PreferNewViewProperties);
        }

        /// <summary>
        /// Contains a system for validating the model at any level of the hierarchy.
        /// Includes facilities for validating children, disable child checking, etc.
        /// </summary>
        /// <param name="context">A context for the current model checking process.</param>
        /// <returns>True if the child model should be checked (if necessary), false otherwise.</returns>
        public override bool CheckModel(ValidationContext context)
        {
            context.Assert(NestedDiagrams.Any(), "Must have at least one event diagram.");
            return base.CheckModel(context);
        }

        /// <summary>
        /// Creates this particular subclass of Nested Diagram.
        /// </summary>
        public override NestedDiagram CreateNestedDiagram()
        {
            return EventDiagram.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Inserts a new event diagram case to the end of the event structure.
        /// </summary>
        public void AddEventCase(EventDiagram eventDiagram, bool wireLinkedTunnels)
        {
            // Bounds are set before the case is added, so the new case matches the existing cases.
            // For the first case, EnsureView sizes it when it runs later.
            UpdateBoundsForNewEventCase(eventDiagram);
            AddComponent(eventDiagram);// will take care of adding terminals to other BorderNodes as needed

            // need to explicitly create inner terminals for eventDiagram for each BorderNode 
            // because we've already added eventDiagram, so the control for adding terminals in BorderNode.ProcessEvents() won't get invoked
            foreach (BorderNode borderNode in BorderNodes)
            {
                EventTunnel tunnel = borderNode as EventTunnel;
                // Only tunnels still without a terminal for this diagram get one, so a tunnel
                // never ends up with two inner terminals for the same case.
                if (tunnel != null && tunnel.GetPrimaryTerminal(eventDiagram) == null)
                {
                    tunnel.AddInnerTerminal(eventDiagram);
                }
            }

            if (wireLinkedTunnels)
            {
                WireLinkedTunnels(eventDiagram);
            }
        }

        /// <summary>
        /// Inserts a new event diagram case to the end of the event structure.
        /// </summary>
        public void AddEventCase(EventDiagram eventDiagram)
        {
            AddEventCase(eventDiagram, true);
        }

        /// <summary>
        /// Inserts a new event diagram case to the event structure
        /// </summary>
        /// <param name="index">Index at which we need to place the new event end</param>
        /// <param name="eventDiagram">Event diagram that needs to be added</param>
        /// <param name="wireLinkedTunnels">True if wires will need to be created between linked tunnels (to preserve structural integrity).</param>
        public void InsertEventCase(int index, EventDiagram eventDiagram, bool wireLinkedTunnels)
        {
            UpdateBoundsForNewEventCase(eventDiagram);
            ComponentsForModify.InsertTyped(index, eventDiagram);// will take care of adding terminals to other BorderNodes as needed

            // need to explicitly create inner terminals for eventDiagram for each BorderNode 
            // because we've already added eventDiagram, so the control for adding terminals in BorderNode.ProcessEvents() won't get invoked
            foreach (BorderNode borderNode in BorderNodes)
            {
                EventTunnel tunnel = borderNode as EventTunnel;
                if (tunnel != null && tunnel.GetPrimaryTerminal(eventDiagram) == null)
                {
                    Terminal newTerminal = tunnel.AddInnerTerminal(eventDiagram);
                    // The hotspot is copied from some other inner terminal, so the new case's
                    // terminal lines up with the terminals of the existing cases.
                    BorderNodeTerminal existingTerminal = tunnel.InnerTerminals.FirstOrDefault(t => t != newTerminal);

                    if (existingTerminal != null && newTerminal.Hotspot != existingTerminal.Hotspot)
                    {
                        newTerminal.Hotspot = existingTerminal.Hotspot;
                    }
                }
            }

            if (wireLinkedTunnels)
            {
                WireLinkedTunnels(eventDiagram);
            }
        }

        /// <summary>
        /// Inserts a new event diagram case to the event structure
        /// </summary>
        /// <param name="index">Index at which we need to place the new event end</param>
        /// <param name="eventDiagram">Event diagram that needs to be added</param>
        public void InsertEventCase(int index, EventDiagram eventDiagram)
        {
            InsertEventCase(index, eventDiagram, true);
        }

        private void UpdateBoundsForNewEventCase(EventDiagram eventDiagram)
        {
            NestedDiagram referenceDiagram = NestedDiagrams.FirstOrDefault();
            if (referenceDiagram != null)
            {
                eventDiagram.Bounds = referenceDiagram.Bounds;
            }
            else
            {
                this.EnsureView(EnsureViewHints.EnsureView | EnsureViewHints.PreferNewViewProperties);
            }
        }
        
        ///<inheritdoc/>
        protected override void NestedDiagramRemoved(NestedDiagram diagram)
        {
            base.NestedDiagramRemoved(diagram);

            // re-evaluating tunnels each time an event diagram is removed
            // in case remaining ones need the timeout and dynamic tunnels.
            UpdateTimeoutUsage();
        }
    }
}
