using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// DFIR Event Structure class.
    /// </summary>
    /// <seealso cref="NationalInstruments.Dfir.Structure" />
    public sealed class EventStructure : Structure
    {
        /// <summary>
        /// Specs are kept in insertion order, and DynamicEventIndex values refer into the
        /// registration array, not into this list.
        /// </summary>
        private readonly List<EventSpec> _eventSpecs;
        private static readonly AttributeDescriptor _incompatibleEventsInDiagramAttribute = new AttributeDescriptor("IncompatibleEventsInDiagram", true);

        /// <summary>
        /// Gets the event specifications.
        /// </summary>
        /// <value>
        /// The event Specifications.
        /// </value>
        public IEnumerable<EventSpec> EventSpecs => _eventSpecs;

        /// <summary>
        /// Gets the dynamic event registration.
        /// </summary>
        /// <value>
        /// The dynamic event registration.
        /// </value>
        public LeftDynamicEventRegistrationNode? LeftDynamicEventRegistration { get; private set; }

        /// <summary>
        /// Gets the right-side dynamic event registration, which is only used at runtime.
        /// </summary>
        /// <value>
        /// The right-side dynamic event registration.
        /// </value>
        public RightDynamicEventRegistrationNode? RightDynamicEventRegistration { get; private set; }

        /// <summary>
        /// Gets the timeout.
        /// </summary>
        /// <value>
        /// The timeout.
        /// </value>
        public EventTimeoutNode? Timeout { get; private set; }

        /// <summary>
        /// Gets the event asynchronous event diagram.
        /// </summary>
        /// <value>
        /// The asynchronous event diagram.
        /// </value>
        public EventDataBorderNode? EventDataBorderNode { get; private set; }

        /// <summary>
        /// Gets the asynchronous event diagram.
        /// </summary>
        /// <value>
        /// The asynchronous event diagram.
        /// </value>
        public EventFilterBorderNode? EventFilterBorderNode { get; private set; }

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior =>
            base.RuntimeBehavior |
            RuntimeBehaviorFlags.CausesRuntimeSideEffects |
            RuntimeBehaviorFlags.ReliesOnRuntimeState |
            RuntimeBehaviorFlags.IsYielding;

        /// <summary>
        /// Dynamic event registration nodes are created before the timeout, filter and data nodes.
        /// Each border node's constructor registers itself with this structure through the
        /// Associate methods.
        /// </summary>
        private EventStructure(Diagram parent, bool useDynamicEvents)
            : base(parent)
        {
            // Dynamic events require two border nodes that can contain dynamic event registrations.
            if (useDynamicEvents)
            {
                new LeftDynamicEventRegistrationNode(this);
                new RightDynamicEventRegistrationNode(this);
            }

            new EventTimeoutNode(this);
            new EventFilterBorderNode(this);
            new EventDataBorderNode(this);

            // The list is assigned after the border nodes are created, so those constructors must
            // not touch the event specs.
            _eventSpecs = new List<EventSpec>();
        }

        private EventStructure(Diagram newParentDiagram, EventStructure nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            _eventSpecs = new List<EventSpec>();

            // Only specs configured for an unplaced control keep a data item; all others are
            // copied with a null item.
            foreach (var eventSpec in nodeToCopy.EventSpecs)
            {
                DataItem? associatedDataItem = null;
                if (eventSpec.IsConfiguredForUnplacedControl)
                {
                    // When copying into a different root, the data item must be mapped into that
                    // root; within the same root the original item is reused.
                    if (copyInfo.TargetDfirRoot != copyInfo.SourceDfirRoot)
                    {
                        associatedDataItem = copyInfo.GetMappingFor(eventSpec.AssociatedDataItem!);
                    }
                    else
                    {
                        associatedDataItem = eventSpec.AssociatedDataItem;
                    }
                }

                _eventSpecs.Add(new EventSpec(eventSpec, associatedDataItem!));
            }
        }

        /// <summary>
        /// Adds an event to the lists of events which this event structure will handle.
        /// </summary>
        /// <param name="spec">the EventSpec of the event to add.</param>
        /// <remarks>
        /// This function is currently only used from the uihost
        /// </remarks>
        public void AddEventSpec(EventSpec spec)
        {
            _eventSpecs.Add(spec);
        }

        /// <summary>
        /// Updates the dynamic event specifications once the build spec is delivered and compiler knows what to search-replace.
        /// </summary>
        public void UpdateDynamicEventSpecs()
        {
            // Requires a left registration node, so this must only be called on structures created
            // with dynamic events.
            List<ValriTor> dynamicEvents = LeftDynamicEventRegistration!.DynamicEventType.GetDynamicallyRegisteredEvents().ToList();
            if (dynamicEvents.Count == 0)
            {
                return;
            }

            foreach (var spec in EventSpecs)
            {
                // Specs that are not dynamic, or whose index lies outside the registered events,
                // are left unchanged.
                if (spec.EventSourceKind == EventSourceKind.Dynamic &&
                    spec.DynamicEventIndex >= 0 &&
                    spec.DynamicEventIndex < dynamicEvents.Count)
                {
                    var originalEventType = dynamicEvents[spec.DynamicEventIndex];
                    ValriTor eventSourceType;
                    // The kind starts as User and becomes UdrRefnum, UdrTagRefnum or NonUdrDynamic
                    // below when those conditions apply.
                    EventKind kind = EventKind.User;
                    var isUdrEvent = originalEventType.IsUdrEventType();
                    if (isUdrEvent)
                    {
                        var udrName = originalEventType.GetUdrEventQualifiedName()!;
                        // For UDR events, ResolveDynamicUdrEvent must be set; a null delegate
                        // throws here.
                        var nameAndType = spec.ResolveDynamicUdrEvent.Invoke(udrName);
                        eventSourceType = nameAndType.Type;
                        kind = eventSourceType.IsTagRefnum() ? EventKind.UdrTagRefnum : EventKind.UdrRefnum;
                        // Records a signature dependency on the resolved UDR type so the build can
                        // track it.
                        this.DfirRoot.AddDependency(
                            this,
                            CreateSignatureDependency(nameAndType));
                    }
                    else
                    {
                        eventSourceType = originalEventType;
                    }

                    spec.EventDataType = originalEventType;

                    if (originalEventType.HasRefnumEventCode())
                    {
                        spec.EventCode = originalEventType.GetRefnumEventCode();

                        // A refnum event code turns only non-UDR events into NonUdrDynamic; UDR
                        // events keep their refnum kind.
                        if (!isUdrEvent)
                        {
                            kind = EventKind.NonUdrDynamic;
                        }
                    }

                    spec.EventSourceDataType = eventSourceType;
                    spec.EventKind = kind;
                }
            }

            SignatureDependency CreateSignatureDependency(UdrClassNameAndType nameAndType)
            {
                return new SignatureDependency(
                    DfirDependencyName.CreateFromCompilableDefinitionName(
                        nameAndType.Name,
                        this.DfirRoot.BuildSpec.CreateChildBuildSpec(nameAndType.Name)),
                    nameAndType.Type);
            }
        }

        internal void AssociateLeftDynamicEventRegistration(
            LeftDynamicEventRegistrationNode selector)
        {
            LeftDynamicEventRegistration = selector;
        }

        internal void AssociateRightDynamicEventRegistration(
            RightDynamicEventRegistrationNode selector)
        {
            RightDynamicEventRegistration = selector;
        }

        internal void AssociateTimeout(EventTimeoutNode timeout)
        {
            Timeout = timeout;
        }

        internal void AssociateEventFilterBorderNode(EventFilterBorderNode filterNode)
        {
            EventFilterBorderNode = filterNode;
        }

        internal void AssociateEventDataBorderNode(EventDataBorderNode dataNode)
        {
            EventDataBorderNode = dataNode;
        }

        /// <inheritdoc cref="Node.AcceptVisitor(INodeVisitor)"/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitEventStructure(this);
        }

        /// <inheritdoc cref="Node.AcceptVisitorAsync(INodeVisitor)"/>
        public override Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            return visitor.VisitEventStructureAsync(this);
        }

        /// <inheritdoc cref="Node.CopyNodeInto(Node, NodeCopyInfo)"/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var newDiagram = new EventStructure((Diagram)newParentNode, this, copyInfo);
            // The diagrams are cloned first, then the border nodes, then the contents. Border node
            // copies re-associate themselves with the new structure.
            newDiagram.CloneDiagrams(this, copyInfo);
            newDiagram.CloneBorderNodes(this, copyInfo);
            newDiagram.CopyContents(this, copyInfo);

            return newDiagram;
        }

        /// <summary>
        /// Creates an event structure on the given block diagram.
        /// </summary>
        /// <param name="parent">the <see cref="T:NationalInstruments.Dfir.Diagram" /> ancestor of the event structure.</param>
        /// <param name="useDynamicEvents">indicates if this event structure should be configured to use dynamic events.</param>
        /// <returns>the created <see cref="EventStructure" />.
        /// </returns>
        public static EventStructure Create(Diagram parent, bool useDynamicEvents)
        {
            return new EventStructure(parent, useDynamicEvents);
        }

        /// <inheritdoc />
        public new Diagram CreateDiagram()
        {
            return base.CreateDiagram();
        }

        /// <summary>
        /// Sets the IncompatibleEventsInDiagram attribute value for diagram.
        /// </summary>
        /// <param name="eventDiagram">The event diagram.</param>
        /// <param name="hasIncompatibleEvents">The attribute value.</param>
        public static void SetIncompatibleEventsInDiagram(Diagram eventDiagram, bool hasIncompatibleEvents)
        {
            // Both accessors reject diagrams whose parent structure is not an event structure.
            if (eventDiagram.ParentStructure is not EventStructure)
            {
                throw new ArgumentException("Setting incompatible events value on a non-event diagram.");
            }

            var token = eventDiagram.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_incompatibleEventsInDiagramAttribute);
            token.SetAttribute(eventDiagram, hasIncompatibleEvents);
        }

        /// <summary>
        /// Gets the IncompatibleEventsInDiagram attribute value for diagram.
        /// </summary>
        /// <param name="eventDiagram">The event diagram.</param>
        /// <returns>
        /// The attribute value if present; false if attribute is not present.
        /// </returns>
        public static bool GetIncompatibleEventsInDiagram(Diagram eventDiagram)
        {
            if (eventDiagram.ParentStructure is not EventStructure)
            {
                throw new ArgumentException("Setting incompatible events value on a non-event diagram.");
            }

            // If the attribute token was never created, no diagram has been flagged, so the answer
            // is false.
            if (!eventDiagram.DfirRoot.HasNamedBaseAttributeToken(_incompatibleEventsInDiagramAttribute))
            {
                return false;
            }

            var token = eventDiagram.DfirRoot.GetNamedSparseAttributeToken<bool>(_incompatibleEventsInDiagramAttribute);
            return token.GetAttribute(eventDiagram);
        }
    }
}
