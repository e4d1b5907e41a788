using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a multi-case construct with a selector that can be changed by user interface events
    /// </summary>
    public sealed class EventStructure : StackedStructure, IProvideDiagramEvents
    {
        #region Layout

        // Default, unrelayouted height for a left and right border node, and all nested diagrams
        private const float DefaultHeight = 170f;

        /// <summary>
        /// The default offset from an event structures' top edge to the node's top edge
        /// </summary>
        private const float DefaultTimeoutNodeOffset = 47f;

        // Default margin for a border node
        private const float DefaultNodeGap = 10f;

        /// <summary>
        /// The top border thickness.
        /// </summary>
        /// <remarks>
        /// It should really be 22, but we want to keep the event diagram top aligned with the structure diagram.
        /// </remarks>
        public const float TopHorizontalBorderThickness = 18f;

        /// <summary>
        /// The bottom border thickness.
        /// </summary>
        public const float BottomHorizontalBorderThickness = 8f;

        /// <summary>
        /// The thickness of the vertical border.
        /// </summary>
        public const float VerticalBorderThickness = 21f;

        #endregion

        private const string ElementName = "EventStructure";

        #region IProvideDiagramEvents implementation

        /// <summary>
        /// Localizable and unique name of the event source
        /// </summary>
        /// <remarks>
        /// The event source type is used in both localizable and non-localizable settings.
        /// To ensure that the value doesn't change between locale settings and can also be used non-localized,
        /// this property returns a constant that references a localized resource string, but calling the string's ToString()
        /// method returns a non-localized constant, which is necessary for the equality comparison.
        /// </remarks>
        public string EventSourceName => LocalizedStrings.TimeoutEventSourceName;

        /// <summary>
        /// Gets the collection of diagram events produced by this diagram event provider
        /// </summary>
        public IEnumerable<IDiagramEvent> DiagramEvents
            => EnumerableHelper.ToEnumerable(TimeoutEvent);

        /// <summary>
        /// Gets whether this provider's descendant elements are allowed to provide diagram events
        /// </summary>
        /// <remarks>
        /// If true the descendants <see cref="IProvideDiagramEvents.IsDescendantEventSupported"/> method is consulted to
        /// determine which diagram events are supported by which children.  Providers can return true,
        /// but return false from their <see cref="IProvideDiagramEvents.IsDescendantEventSupported"/>, to make the children completely unavailable
        /// from runtime UI event interrogation APIs.
        /// </remarks>
        public bool CanDescendantsProvideDiagramEvents => false;

        /// <summary>
        /// Returns whether the provider supports the diagram event hierarchically
        /// </summary>
        /// <remarks><paramref name="diagramEvent"/> is not guaranteed to be one of the ones returned from this element's <see cref="IProvideDiagramEvents.DiagramEvents"/> property.
        /// It could be an event specified by a descendant Element regardless of whether it appears as one of this provider's DiagramEvents.  This allows providers
        /// to do contextual validation - that is they do not have to provide a static property of all the events they support, if between generating DiagramEvent in memory, and this call,
        /// the context may change.
        /// </remarks>
        public bool IsDescendantEventSupported(IDiagramEvent diagramEvent) => false;

        #endregion

        /// <summary>
        /// Create users to the <paramref name="eventStructure"/> at post-parse fixup
        /// </summary>
        /// <param name="eventStructure">The event structure to operate against.</param>
        private static void SetupEventStructure(EventStructure eventStructure)
        {
            // The event structure parent may not be present at post parse fixup time so we
            // can't do border node decoration so force the created border nodes to also add terminals to
            // the event diagram case in addition to this post parse fixup step.  This is how primary
            // event nodes like the timeout node are created.  Static registration nodes are not created
            // at post parse fixup, as they create their own single primary terminal and inner terminal
            // structure.
            eventStructure.EnsureView(EnsureViewHints.ComponentSizes | EnsureViewHints.MinimumExtents);

            // Iterates a copy so that terminal aliases added below cannot invalidate the border
            // node enumeration. Every EventTunnel, not just the timeout node, is expected to carry
            // one outer terminal plus one inner terminal per case.
            foreach (var timeoutTunnel in eventStructure.BorderNodes.OfType<EventTunnel>().ToList())
            {
                // Sanity check this tunnel has a terminal and only 1 inner terminal per case
                if (timeoutTunnel.Terminals.Count() == eventStructure.NestedDiagrams.Count() + 1)
                {
                    // Give the primary terminal an alias to the primary inner node (and force that to run when parenting is returned)
                    var parentTerminal = timeoutTunnel.BorderNodeTerminals.First();
                    // The first border node terminal is taken as the outer one. A tunnel on a
                    // structure with three cases therefore needs exactly four terminals to pass
                    // the count check above.
                    parentTerminal.Primary = true;
                    parentTerminal.Role = BorderNodeTerminalRole.PrimaryOuter;

                    // Aliases are only added when the parsed identifiers are meant to match the
                    // parent, and never twice, so running this fixup on already aliased terminals
                    // does nothing.
                    if (timeoutTunnel.TerminalIdentifiersMatchAliasParent &&
                        !eventStructure.Terminals.Contains(parentTerminal))
                    {
                        eventStructure.AddTerminalAlias(parentTerminal);
                    }

                    // Create aliases for all the inner tunnel terminals
                    var innerBorderNodeTerminalEnumerator = timeoutTunnel.BorderNodeTerminals.GetEnumerator();
                    // Inner terminals are paired with cases by position. The second terminal goes
                    // with the first nested diagram, and so on, so the persisted terminal order
                    // must follow the case order.
                    var innerNestedDiagramEnumerator = eventStructure.NestedDiagrams.GetEnumerator();

                    // Skips the outer terminal that was handled above, so that the loop below sees
                    // only inner terminals.
                    innerBorderNodeTerminalEnumerator.MoveNext();
                    // The loop stops at whichever sequence runs out first. The count check above
                    // makes both the same length here.
                    while (innerBorderNodeTerminalEnumerator.MoveNext()
                           && innerNestedDiagramEnumerator.MoveNext())
                    {
                        // Inner terminals are marked primary even when no alias is added, so the
                        // role stays correct for tunnels whose identifiers do not match their
                        // parent.
                        innerBorderNodeTerminalEnumerator.Current.Primary = true;
                        innerBorderNodeTerminalEnumerator.Current.Role = BorderNodeTerminalRole.PrimaryInner;
                        if (timeoutTunnel.TerminalIdentifiersMatchAliasParent &&
                            !innerNestedDiagramEnumerator.Current.Terminals.Contains(
                                innerBorderNodeTerminalEnumerator.Current))
                        {
                            innerNestedDiagramEnumerator.Current.AddTerminalAlias(
                                innerBorderNodeTerminalEnumerator.Current);
                        }
                    }
                }
                else
                {
                    // A tunnel whose terminal count does not match the case count cannot be paired
                    // with its cases, so loading fails instead of leaving unaliased terminals for
                    // wires to attach to.
                    throw new InvalidParseException(
                        $"Attempting to setup tunnels on EventStructure ID={eventStructure.Identifier.ToParsableString()} at post-parse fixup, " +
                        "EventStructure has malformed tunnel without enough terminals.");
                }

                // Sizes the tunnel only after its terminals have roles and aliases.
                timeoutTunnel.EnsureView(EnsureViewHints.ComponentSizes | EnsureViewHints.MinimumExtents);
            }

            // Runs after all tunnels are set up, so attached event usage is refreshed against a
            // complete terminal structure. Every nested diagram is assumed to be an EventDiagram;
            // any other type throws here.
            foreach (var eventDiagram in eventStructure.NestedDiagrams)
            {
                ((EventDiagram)eventDiagram).PostLoadUpdateAttachedEventUsage();
            }
        }

        #region Overrides

        /// <summary>
        /// Returns the name of the <see cref="Element"/> as it appears in the vi.xml
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        #endregion

        #region XML parsing methods

        /// <summary>
        /// Parse entry point. Parsed structures skip creating default border nodes, because the
        /// saved file supplies them.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        // ReSharper disable once UnusedMember.Global
        public static EventStructure Create(IElementCreateInfo elementCreateInfo)
        {
            // Border nodes are created only for new elements. When parsing, the saved timeout and
            // registration nodes are restored from XML instead.
            var eventStructure = new EventStructure(!elementCreateInfo.ForParse);
            eventStructure.Initialize(elementCreateInfo);

            return eventStructure;
        }

        /// <summary>
        /// Constructs an EventStructure's nested diagram, attached event sources, and nested event registration nodes.
        /// </summary>
        /// <param name="info">The element's create info.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // The fixup is ordered after the data type serializer fixup and registered only when
            // parsing. New structures build their aliases directly in SetUseTimeout and
            // SetUseDynamicEvents.
            if (info.ForParse)
            {
                // We need to make sure we setup our tunnel terminal aliases early before any
                // wires try to attach (since they need the inspect terminal aliases made).
                info.FixupRegistrar.AddPostParseFixupOrder(
                    DataTypeSerializer.DataTypeSerializerPostParseFixupName, EventStructurePostParseFixupName);

                info.FixupRegistrar.RegisterPostParseFixup(
                    this, (element, services) => SetupEventStructure(this), EventStructurePostParseFixupName);
            }
        }

        /// <summary>
        /// Create a new EventStructure
        /// </summary>
        /// <returns>A new EventStructure</returns>
        public static EventStructure Create() =>
            Create(ElementCreateInfo.ForNew);

        #endregion

        /// <summary>
        /// Find all diagram event sources, including the attached sources and the structure itself.
        /// </summary>
        public IEnumerable<IProvideDiagramEvents> FindAllEventSources()
        {
            // Assumes Definition is a VirtualInstrument; any other definition type throws on this
            // cast.
            var diagram = ((VirtualInstrument)Definition);

            // First yield up nonhierarchical sources (such as VI events and VI dynamic registrations)
            foreach (var eventProvider in diagram.AttachedEventSources)
            {
                yield return eventProvider;
            }

            // Next yield up hierarchical sources (such as implicit child control events, and controls
            // with specifically attached dynamic events)
            foreach (var source in FindSelfAndDescendantEventSources(diagram, Enumerable.Empty<IProvideDiagramEvents>()))
            {
                // Only yield ourselves if we actually provide events.
                if (source.DiagramEvents != null
                    && source.DiagramEvents.Any())
                {
                    // Providers with null or empty DiagramEvents are dropped here. The structure
                    // itself is still yielded at the end regardless.
                    yield return source;
                }
            }

            // Next, the dynamic registration nodes
            if (LeftDynamicEventRegistration != null && LeftDynamicEventRegistration.DiagramEvents != null
                && LeftDynamicEventRegistration.DiagramEvents.Any())
            {
                // Yielded only when the left registration exists and has events. The right
                // registration is never reported as a source.
                yield return LeftDynamicEventRegistration;
            }

            // Yield the event structure itself last, as it's provides filterable events, which need to
            // take priority over non filterable events provided by controls.
            yield return this;
        }

        /// <summary>
        /// Find diagram events for the provider and decendents
        /// </summary>
        /// <param name="diagramEventProvider">The current diagram event provider being visited</param>
        /// <param name="ancestors">The ancestors of the provider</param>
        /// <returns>An enumerable of all the event sources in the vi, including <paramref name="diagramEventProvider"/>, and its descendants</returns>
        private IEnumerable<IProvideDiagramEvents> FindSelfAndDescendantEventSources(
            IProvideDiagramEvents diagramEventProvider,
            IEnumerable<IProvideDiagramEvents> ancestors)
        {
            // The provider is always yielded first, wrapped with its ancestor chain, before any of
            // its descendants.
            yield return diagramEventProvider.CreateFilterableEventSource(ancestors);

            // If the provider is an element and its descendants can provide events,
            // look for any sources that are also providers
            if (diagramEventProvider.CanDescendantsProvideDiagramEvents
                && diagramEventProvider is Element element)
            {
                // The ancestor chain is extended only for this branch, so sibling subtrees each
                // get their own path.
                var newAncestors = EnumerableHelper.Append(ancestors, diagramEventProvider);
                // The walk does not go into nested diagrams or other providers. A nested provider
                // is reached once here, and its own descendants are collected by the recursive
                // call.
                foreach (var source in element
                    .GetDescendantsBreadthFirst(
                        delegate(Element e) { return !(e is Diagram) && !(e is IProvideDiagramEvents); })
                    .OfType<IProvideDiagramEvents>())
                {
                    foreach (var provider in FindSelfAndDescendantEventSources(source, newAncestors))
                    {
                        yield return provider;
                    }
                }
            }
        }

        /// <summary>
        /// Creates an EventStructure element.
        /// </summary>
        /// <param name="createBorderNodes">if true the border nodes will be created.</param>
        private EventStructure(bool createBorderNodes)
        {
            // TimeoutEvent is created even when no timeout node exists, so DiagramEvents always
            // has exactly one entry.
            Height = DefaultHeight;
            TimeoutEvent = new TimeoutDiagramEvent(this);

            // Don't create the border nodes for for parse.
            if (createBorderNodes)
            {
                // Both are false and the structure starts with neither node, so these calls return
                // early. They only set the initial state.
                SetUseDynamicEvents(false);
                SetUseTimeout(false);
            }
        }

        /// <summary>
        /// The left dynamic event registration
        /// </summary>
        public LeftDynamicEventRegistration? LeftDynamicEventRegistration
            => Components.OfType<LeftDynamicEventRegistration>().FirstOrDefault();

        /// <summary>
        /// The left dynamic registration terminal.
        /// </summary>
        public BorderNodeTerminal? LeftDynamicEventRegistrationTerminal
            => LeftDynamicEventRegistration?.PrimaryOuterTerminal;

        /// <summary>
        /// The right dynamic event registration
        /// </summary>
        public RightDynamicEventRegistration? RightDynamicEventRegistration
            => Components.OfType<RightDynamicEventRegistration>().FirstOrDefault();

        /// <summary>
        /// The right dynamic registration terminal
        /// </summary>
        public BorderNodeTerminal? RightDynamicEventRegistrationTerminal
            => RightDynamicEventRegistration?.PrimaryOuterTerminal;

        /// <summary>
        /// Gets or sets whether or not dynamic events are added or removed from the structure side of the border.
        /// </summary>
        public bool UseDynamicEvents
        {
            // The left registration alone decides the state. Both registrations are always added
            // and removed together.
            get => LeftDynamicEventRegistration != null;
            set => SetUseDynamicEvents(value);
        }

        /// <summary>
        /// Gets whether or not the timeout terminal is added or removed from the structure side of the border
        /// </summary>
        public bool UseTimeout => Timeout != null;

        /// <summary>
        /// Sets the <see cref="UseDynamicEvents"/> property.
        /// </summary>
        /// <param name="useDynamicEvents">If true, dynamic events will be used, otherwise false.</param>
        private void SetUseDynamicEvents(bool useDynamicEvents)
        {
            // Returning early on no change keeps repeated calls from adding duplicate registration
            // pairs or removing nodes that do not exist.
            if (UseDynamicEvents == useDynamicEvents)
            {
                return;
            }

            if (useDynamicEvents)
            {
                // Outer aliases and inner terminals are made before parenting, so the
                // registrations already have one inner terminal per existing case.
                var leftTunnel = new LeftDynamicEventRegistration();
                var rightTunnel = new RightDynamicEventRegistration();

                AddTerminalAlias(leftTunnel.PrimaryOuterTerminal);
                AddTerminalAlias(rightTunnel.PrimaryOuterTerminal);

                foreach (var nestedDiagram in NestedDiagrams)
                {
                    leftTunnel.AddInnerTerminal(nestedDiagram);
                    rightTunnel.AddInnerTerminal(nestedDiagram);
                }

                // When parented, border nodes have their bounds relocated, typed,
                // and given their own inner and outer terminal
                AddBorderNode(leftTunnel);
                AddBorderNode(rightTunnel);

                leftTunnel.EnsureView(EnsureViewHints.ComponentSizes | EnsureViewHints.MinimumExtents);

                // Move the node down a bit.
                NationalInstruments.Core.SMRect rect = leftTunnel.Bounds;
                // Sets the registration below the timeout slot. The offset is 47 + 25 + 10 = 82.
                rect.Y = _defaultDynamicNodeOffset;
                leftTunnel.Bounds = rect;

                // Mirrors the left node onto the right edge by moving it the full structure width
                // at the same height.
                rightTunnel.Bounds = leftTunnel.Bounds.Offseted(Bounds.Width, 0);

                rightTunnel.EnsureView(EnsureViewHints.ComponentSizes | EnsureViewHints.MinimumExtents);
            }
            else
            {
                // Aliases are removed before the components, while the registration nodes can
                // still be found through Components.
                RemoveTerminalAlias(LeftDynamicEventRegistration.PrimaryOuterTerminal);
                RemoveTerminalAlias(RightDynamicEventRegistration.PrimaryOuterTerminal);
                RemoveComponent(LeftDynamicEventRegistration, TransactionHints.Visual | TransactionHints.Semantic);
                RemoveComponent(RightDynamicEventRegistration, TransactionHints.Visual | TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Sets the <see cref="UseTimeout"/> property.
        /// </summary>
        /// <param name="useTimeout">If true, timeout will be used, otherwise false.</param>
        private void SetUseTimeout(bool useTimeout)
        {
            // Returning early on no change makes UpdateTimeoutUsage safe to call repeatedly.
            if (useTimeout == UseTimeout)
            {
                return;
            }

            if (useTimeout)
            {
                // The node is created as new, not for parse, so its constructor builds the outer
                // Int32 terminal that is aliased below.
                var inputInputTerminalTunnel = EventTimeoutNode.Create(ElementCreateInfo.ForNew);

                AddTerminalAlias(inputInputTerminalTunnel.PrimaryOuterTerminal);

                foreach (var nestedDiagram in NestedDiagrams)
                {
                    inputInputTerminalTunnel.AddInnerTerminal(nestedDiagram);
                }

                // When parented, border nodes have their bounds relocated, typed,
                // and given their own inner and outer terminal
                AddBorderNode(inputInputTerminalTunnel);

                inputInputTerminalTunnel.EnsureView(EnsureViewHints.ComponentSizes | EnsureViewHints.MinimumExtents);

                // Move the node down a bit.
                var bounds = inputInputTerminalTunnel.Bounds;
                // Sets the node's top edge 47 units below the structure's top edge, after
                // EnsureView has sized it.
                bounds.Y = DefaultTimeoutNodeOffset;
                inputInputTerminalTunnel.Bounds = bounds;
            }
            else
            {
                var node = Timeout;
                // Only reached when a timeout node is present, because the check above returns
                // early when UseTimeout is already false.
                RemoveTerminalAlias(node.PrimaryOuterTerminal);
                RemoveComponent(node);
            }
        }

        /// <summary>
        /// The timeout node.
        /// </summary>
        public EventTimeoutNode? Timeout => Components.OfType<EventTimeoutNode>().FirstOrDefault();

        /// <summary>
        /// An event that represents this structure's timeout event.
        /// </summary>
        private DiagramEvent TimeoutEvent { get; }

        /// <summary>
        /// Determine whether the Attached event is the timeout event id.
        /// </summary>
        /// <param name="attachedEvent">The attached event to check.</param>
        private static bool IsTimeoutEvent(AttachedEvent attachedEvent)
        {
            // A timeout case is recognized by a static event source with this fixed event ID.
            return attachedEvent.EventSourceType == EventSourceType.Static &&
                   attachedEvent.EventId == "{DF1EFEBC-BF4C-4B72-8E78-D711B1FAC11A}";
        }

        /// <summary>
        /// Updates the timeout usage mode by finding at least one event diagram that is set to handle timeout events.
        /// </summary>
        public void UpdateTimeoutUsage()
        {
            // The timeout node is kept exactly while at least one case handles a timeout event.
            // The node is removed when no case does.
            bool timeoutUsed = NestedDiagrams.OfType<EventDiagram>().Any(
                diagram => diagram.AttachedEvents.Any(e => IsTimeoutEvent(e)));

            // Update the timeout usage mode.
            SetUseTimeout(timeoutUsed);
        }

        /// <summary>
        /// The timeout terminal.
        /// </summary>
        public BorderNodeTerminal? TimeoutTerminal => Timeout?.PrimaryOuterTerminal;

        /// <summary>
        /// Gets/Sets the DynamicEventsType
        /// </summary>
        public ValriTor DynamicEventsType
        {
            get
            {
                if (LeftDynamicEventRegistration != null
                    && LeftDynamicEventRegistration.PrimaryOuterTerminal != null)
                {
                    return LeftDynamicEventRegistration.PrimaryOuterTerminal.DataType;
                }

                // Void stands for "no dynamic registration", and setting the type in that state
                // does nothing.
                return SolvaNia.Void;
            }
            set
            {
                if (LeftDynamicEventRegistration != null
                    && LeftDynamicEventRegistration.PrimaryOuterTerminal != null)
                {
                    LeftDynamicEventRegistration.PrimaryOuterTerminal.DataType = value;
                }
            }
        }

        #region Layout

        /// <summary>
        /// Returns guides used to layout <paramref name="borderNode"/> in the <see cref="EventStructure"/>.
        /// </summary>
        /// <param name="borderNode">The border to return guides for.</param>
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            // The default required sides value is all sides except the top.  AutoBorderNodes may override this value or add
            // required sides depending on their intersected wires and intersections
            RectangleSides requiredSides;
            // Timeout and left registration stay on the left edge and the right registration on
            // the right. Other tunnels may use any side except the top.
            if (borderNode is LeftDynamicEventRegistration
                || borderNode is EventTimeoutNode)
            {
                requiredSides = RectangleSides.Left;
            }
            else if (borderNode is RightDynamicEventRegistration)
            {
                requiredSides = RectangleSides.Right;
            }
            else
            {
                requiredSides = RectangleSides.Left | RectangleSides.Bottom | RectangleSides.Right;
            }
            
            var guide = new RectangleBorderNodeGuide(
                new NationalInstruments.Core.SMRect(0, 0, Width, Height), requiredSides,
                BorderNodeDocking.FloatAnywhere, OuterBorderThickness, GetAvoidRects(borderNode));
            // Lets border nodes extend 2 units past the guide rectangle's edges.
            guide.EdgeOverflow = 2f;
            return guide;
        }

        /// <summary>
        /// Makes an EventTunnel to use as a default in AutoTunnel intersections.
        /// </summary>
        /// <param name="startDiagram">The wire start diagram.</param>
        /// <param name="endDiagram">The wire end diagram.</param>
        /// <param name="wire">The wire to be intersected.</param>
        /// <param name="intersection">The intersection in <paramref name="wire"/> to be created.</param>
        public override BorderNode MakeDefaultBorderNode(Diagram startDiagram, Diagram endDiagram, Wire wire,
            StructureIntersection intersection) => this.MakeDefaultTunnelCore<EventTunnel>(startDiagram, endDiagram, wire);

        /// <summary>
        /// Accepts <paramref name="visitor"/>.
        /// </summary>
        /// <param name="visitor">The visitor to accept.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor { } mocVisitor)
            {
                mocVisitor.VisitEventStructure(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// The thickness of the border for InputOutputItem nodes
        /// </summary>
        public override NationalInstruments.Core.SMThickness OuterBorderThickness => new NationalInstruments.Core.SMThickness(VerticalBorderThickness, TopHorizontalBorderThickness, VerticalBorderThickness, BottomHorizontalBorderThickness);

        /// <summary>
        /// Updates the view.
        /// </summary>
        /// <param name="hints">The hints.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Do this for nodes case one time only.
            CoreEnsureView();

            // Adjust nested diagram position to account for any changed border nodes
            // and to keep it touching the bottom of the structure.
            foreach (var nestedDiagram in NestedDiagrams)
            {
                // Every case is pinned inside the border. With thickness 21/18/21/8, a 300 x 170
                // structure gives 258 x 144 cases at (21, 18).
                nestedDiagram.Left = OuterBorderThickness.Left;
                var previousTop = nestedDiagram.Top;
                nestedDiagram.Top = OuterBorderThickness.Top;
                // Event structures do not resize their nested diagrams down to make room for the outer border nodes.
                // Some of their children nodes are also children of the nested diagram but stuck up in the border node,
                // they do have some knowledge of this containment hierarchy, so just make sure if a default node position is being used for
                // diagrams we've just been parented to, and the event structure changed the
                // nested diagram size, to adjust it to match the new parent bounds instead of the old border node bounds.
                if (nestedDiagram.Top != previousTop)
                {
                    // Only cases whose top actually moved shift their default-placed property
                    // nodes back. Nodes the user placed elsewhere are left alone.
                    AdjustDefaultPositionsOfPropertyNodes((EventDiagram)nestedDiagram, previousTop);
                }

                nestedDiagram.Width = Width - (OuterBorderThickness.Left + OuterBorderThickness.Right);
                nestedDiagram.Height = Height - (OuterBorderThickness.Top + OuterBorderThickness.Bottom);
            }

            // Ensures a case is selected whenever there are any cases, choosing the first one.
            if (SelectedDiagram == null && NestedDiagrams.Any())
            {
                SelectedDiagram = (EventDiagram)NestedDiagrams.ElementAt(0);
            }
        }

        /// <summary>
        /// Stacked offsets: timeout at 47, dynamic registration at 82, and property nodes at 82 +
        /// the registration height + 10.
        /// </summary>
        private static float _defaultDynamicNodeOffset = DefaultTimeoutNodeOffset + EventTimeoutNode.NodeHeight + DefaultNodeGap;
        public static readonly float DefaultPropertyNodeOffset =
            _defaultDynamicNodeOffset + DynamicEventRegistration.NodeHeight +
            DefaultNodeGap;

        /// <summary>
        /// Adjust the positions of the event case bordernodes to keep them up close to the top
        /// </summary>
        /// <param name="diagram">The diagram to check, fix, and update</param>
        /// <param name="previousTop">The old top value for the case, if relayout, we only want to move the case bordernode positions if they are at their default (relative) position to the nested event diagram.</param>
        private void AdjustDefaultPositionsOfPropertyNodes(EventDiagram diagram, float previousTop)
        {
            // Exact float equality is used, so only a node still sitting at the default offset
            // from the old top is moved.
            if (diagram.EventDataNode != null && diagram.EventDataNode.Top == previousTop + DefaultPropertyNodeOffset)
            {
                // Subtracts the amount the case top moved. If the top rose from 30 to 18, the node
                // moves down by 12 and keeps its place in the structure.
                diagram.EventDataNode.Top -= diagram.Top - previousTop;
            }

            if (diagram.EventFilterNode != null && diagram.EventFilterNode.Top == previousTop + DefaultPropertyNodeOffset)
            {
                diagram.EventFilterNode.Top -= diagram.Top - previousTop;
            }
        }

        private void CoreEnsureView() => base.EnsureView(EnsureViewHints.ComponentSizes | EnsureViewHints.MinimumExtents);

        #endregion

        #region Verification

        /// <summary>
        /// Checks the element for verification errors, optionally correcting them if the context allows it.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>True if the element does not have errors and should not be sent to nodes for verification.  False otherwise.</returns>
        public override bool CheckModel(ValidationContext context)
        {
            // An event structure with no cases fails validation.
            context.Assert(NestedDiagrams.Any(), "Must have at least one event diagram.");

            return base.CheckModel(context);
        }

        #endregion

        #region CreateNestedDiagram

        /// <summary>
        /// Creates an appropriate nested diagram for the type of structure
        /// </summary>
        /// <returns>The new nested diagram for the structure</returns>
        public override NestedDiagram CreateNestedDiagram()
        {
            return EventDiagram.Create(ElementCreateInfo.ForNew);
        }

        #endregion

        /// <summary>
        /// Add an <see cref="EventDiagram"/>
        /// </summary>
        /// <param name="eventDiagram">A new event diagram.</param>
        /// <param name="wireLinkedTunnels">True to wire <see cref="BorderNode"/> to the branch's ports.</param>
        public void AddEventCase(EventDiagram eventDiagram, bool wireLinkedTunnels)
        {
            // Scale the input diagram to the current size.
            UpdateBoundsForNewEventCase(eventDiagram);

            // Add the diagram.
            AddComponent(eventDiagram);

            // Create terminals on any border tunnels if needed
            foreach (var tunnel in BorderNodes.OfType<EventTunnel>())
            {
                // Inner terminals are only added where the case has none yet, so adding a case
                // that already has terminals creates no duplicates.
                if (tunnel.GetPrimaryTerminal(eventDiagram) == null)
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
        /// Add an <see cref="EventDiagram"/>
        /// </summary>
        /// <param name="eventDiagram">A new event diagram.</param>
        public void AddEventCase(EventDiagram eventDiagram)
        {
            AddEventCase(eventDiagram, true);
        }

        /// <summary>
        /// Insert an <see cref="EventDiagram"/>
        /// </summary>
        /// <param name="index">The index at which to insert the diagram.</param>
        /// <param name="eventDiagram">A new event diagram.</param>
        /// <param name="wireLinkedTunnels">True to wire <see cref="BorderNode"/> to the branch's ports.</param>
        public void InsertEventCase(int index, EventDiagram eventDiagram, bool wireLinkedTunnels)
        {
            // Scale the input diagram to the current size.
            UpdateBoundsForNewEventCase(eventDiagram);

            // Add the diagram.
            ComponentsForModify.InsertTyped(index, eventDiagram);

            // Create terminals on any border tunnels if needed
            foreach (var tunnel in BorderNodes.OfType<EventTunnel>())
            {
                if (tunnel.GetPrimaryTerminal(eventDiagram) == null)
                {
                    var newTerminal = tunnel.AddInnerTerminal(eventDiagram);
                    // Any inner terminal other than the new one serves as a model. The new
                    // terminal copies its hotspot so that all cases line up.
                    var copy =
                        tunnel.InnerTerminals.FirstOrDefault(
                            t => t != newTerminal);
                    if (copy != null && newTerminal.Hotspot != copy.Hotspot)
                    {
                        newTerminal.Hotspot = copy.Hotspot;
                    }
                }
            }

            if (wireLinkedTunnels)
            {
                WireLinkedTunnels(eventDiagram);
            }
        }

        /// <summary>
        /// Insert an <see cref="EventDiagram"/>
        /// </summary>
        /// <param name="index">The index at which to insert the diagram.</param>
        /// <param name="eventDiagram">A new event diagram.</param>
        public void InsertEventCase(int index, EventDiagram eventDiagram)
        {
            InsertEventCase(index, eventDiagram, true);
        }

        /// <summary>
        /// Scales the new event diagram to the current size of the structure.
        /// </summary>
        /// <param name="eventDiagram">The diagram being added.</param>
        private void UpdateBoundsForNewEventCase(EventDiagram eventDiagram)
        {
            // A new case gets the same bounds as an existing case. When there are none, the bounds
            // come from running EnsureView instead.
            var frame = NestedDiagrams.FirstOrDefault();
            if (frame != null)
            {
                eventDiagram.Bounds = frame.Bounds;
            }
            else
            {
                EnsureView(EnsureViewHints.ComponentSizes | EnsureViewHints.MinimumExtents);
            }
        }

        /// <summary>
        /// Removing a case may remove the last timeout handler, so timeout usage is recalculated
        /// after the removal.
        /// </summary>
        protected override void NestedDiagramRemoved(NestedDiagram diagram)
        {
            base.NestedDiagramRemoved(diagram);

            // The timeout event might not be used anymore.
            UpdateTimeoutUsage();
        }

        /// <summary>
        /// Automatically grows the structure to fit the content
        /// </summary>
        public static readonly PropertySymbol AutoGrowPropertySymbol = Structure.ExposeAutoGrowProperty<EventStructure>(true);

        /// <summary>
        /// Constant used to reference the event structure post parse fixup to wire tunnels to diagrams.
        /// </summary>
        public static readonly string EventStructurePostParseFixupName = "SetupEventStructure";
    }
}
