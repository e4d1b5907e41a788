using System;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This class aggregates the information needed to describe how the event case of an event structure will be registered with the run-time
    /// and search-replace information.
    /// </summary>
    public sealed class EventSpec
    {
        /// <summary>
        /// Constructs a new EventSpec object; users must specify the <see cref="EventSourceKind"/> and <see cref="EventKind"/> before adding the spec to
        /// an <see cref="EventStructure"/>.
        /// </summary>
        public EventSpec()
        {
            // New specs start as dynamic user events with code 1000; callers must overwrite the
            // source kind and event kind before adding the spec to a structure.
            EventSourceKind = EventSourceKind.Dynamic; // default to Dynamic for new specs.
            EventCode = 1000u; // default to Dynamic event code for new specs.
            EventKind = EventKind.User; // default to User kind for new specs.
            // Unknown marks a type not yet resolved; GetClusterForDynamicEvent treats an Unknown
            // source type as "use the event type itself".
            EventDataType = SolvaNia.Unknown;  // default to Unknown for new specs.
            EventSourceDataType = SolvaNia.Unknown;  // default to Unknown for new specs.
        }

        /// <summary>
        /// Create an EventSpec by copying another one and optionally changing the associated DataItem.
        /// </summary>
        /// <remarks>
        /// This constructor is necessary because <see cref="AssociatedDataItem"/> can be null so it can't be set by calling a constructor that takes the DataItem as an input parameter.
        /// </remarks>
        /// <param name="eventSpec">The EventSpec to copy.</param>
        /// <param name="dataItem">The DataItem to associate.</param>
        public EventSpec(EventSpec eventSpec, DataItem dataItem)
        {
            // Every field is copied except AssociatedDataItem, which comes from the argument so a
            // copy can point at a remapped or null data item.
            EventSourceKind = eventSpec.EventSourceKind;
            EventCode = eventSpec.EventCode;
            EventKind = eventSpec.EventKind;
            ControlEventDataFactory = eventSpec.ControlEventDataFactory;
            EventDataType = eventSpec.EventDataType;
            DiagramIndex = eventSpec.DiagramIndex;
            EventSourceDataType = eventSpec.EventSourceDataType;
            LimitInstances = eventSpec.LimitInstances;
            InstanceLimit = eventSpec.InstanceLimit;
            EventCode = eventSpec.EventCode;
            PanelEventSourceId = eventSpec.PanelEventSourceId;
            DynamicEventSourceId = eventSpec.DynamicEventSourceId;
            DynamicEventIndex = eventSpec.DynamicEventIndex;
            ResolveDynamicUdrEvent = eventSpec.ResolveDynamicUdrEvent;
            EventSourceDataType = eventSpec.EventSourceDataType;
            IsConfiguredForUnplacedControl = eventSpec.IsConfiguredForUnplacedControl;
            IsConfiguredForInvalidControl = eventSpec.IsConfiguredForInvalidControl;
            // dataItem may be null; a null item means the event is on a deleted or unknown
            // control.
            AssociatedDataItem = dataItem;
            EventId = eventSpec.EventId;
            IsFilterable = eventSpec.IsFilterable;
        }

        /// <summary>
        /// The CEDF used to generate the event data for this event spec.
        /// </summary>
        /// <value>
        /// This property is only relevant for static events.
        /// </value>
        public IControlEventDataFactory ControlEventDataFactory { get; set; }

        /// <summary>
        /// The data type of the event data.
        /// </summary>
        /// <value>
        /// For static events, this is equal to <see cref="ControlEventDataFactory"/>.EventDataType if non-null or the value of <see cref="AssociatedDataItem.DataType"/> if non-null. This
        /// property is only zero-valued for the timeout event that is automatically added to event structures that wait for a certain duration per loop.
        /// For dynamic events, this is the specific event type signalled to the run-time when the event is registered.
        /// </value>
        public ValriTor EventDataType { get; set; }

        /// <summary>
        /// Copied along with the spec but not read by any logic in this class.
        /// </summary>
        public int DiagramIndex { get; set; }

        /// <summary>
        /// The kind of source that generates this event.
        /// </summary>
        /// <value>
        /// <value><see cref="EventSourceKind.Dynamic"/>: when the event source is itself a dynamic event registration refnum</value>
        /// <value><see cref="EventSourceKind.VI"/>: when the event source is a VI reference (i.e. panel refnum)</value>
        /// <value><see cref="EventSourceKind.Control"/>: for all other sources</value>
        /// </value>
        public EventSourceKind EventSourceKind { get; set; }

        /// <summary>
        /// The kind of event this specification represents.
        /// </summary>
        public EventKind EventKind { get; set; }

        /// <summary>
        /// When true, the EventSpec can support more than one active instance of the event case (i.e. <see cref="C:EventSpec.IsConcurrent"/> is true).
        /// When false, only one event of this type can be active at a time.
        /// </summary>
        public bool LimitInstances { get; set; }

        /// <summary>
        /// When <see cref="LimitInstances"/> is true, this giver the limit of active event cases allowed at a time.  Otherwise this is ignored.
        /// </summary>
        public int InstanceLimit { get; set; }

        /// <summary>
        /// The event code relayed to the run-time when the event is registered.  This value will match an item in the <see cref="NI_EventTag"/> enum.
        /// </summary>
        public uint EventCode { get; set; }

        /// <summary>
        /// The event source ID (used to interact with the run-time event system) for events like value change events on native controls.
        /// For these events, the same event type can be registered on multiple controls so users need to disambiguate between multiple
        /// instances of the event kind using the event source.
        /// </summary>
        /// <remarks>This property will have a value of -1 if the event is not of this kind.</remarks>
        public int PanelEventSourceId { get; set; }

        /// <summary>
        /// The event source ID (used to interact with the run-time event system) for dynamic events (i.e. events registered programmatically from the
        /// user block diagram).  Except for the special case of ET_COMPILE_DYNAMIC_TCG, it is normally equal to the Event Index. Not used in uihost.
        /// </summary>
        /// <remarks>This property will have a value of -1 if the event is not a dynamic event.</remarks>
        public int DynamicEventSourceId { get; set; }

        /// <summary>
        /// The array index into the array of registered dynamic events of the one corresponding to this specification.  For dynamic events,
        /// this is the array index into the dynamic event structure's registration array of the dynamic event registration case that
        /// generated this event spec.  For static events, this is the index of the event case in the borders of the event structure (zero has
        /// special meaning indicating the timeout case).  This value is only useful as a placeholder in the generated
        /// literals file that is later passed from the UI host to the compiler; it is not used at runtime.
        /// </summary>
        public int DynamicEventIndex { get; set; }

        /// <summary>
        /// Function that may be used to determine what the UDR (and its underlying Class or Tag Class, if applicable) is for a given dynamic reference-based event.
        /// </summary>
        /// <remarks>
        /// This function is expected to be set only if the <see cref="EventKind"/>  is dynamic and the <see cref="EventDataType"/> <see cref="ValriTorExtensions.IsTypedef"/>.
        /// This delegate intended for the dynamic event case is passed the qualified name for the UDR type from the dynamic event type spec, but required for events on dynamic refnums.
        /// The delegate should return the UDR type name in the <see cref="UdrClassNameAndType.Name"/> field, and the ValriTor in the <see cref="UdrClassNameAndType.Type"/> field.
        /// </remarks>
        public Func<QualifiedName, UdrClassNameAndType> ResolveDynamicUdrEvent { get; set; }

        /// <summary>
        /// The ValriTor for the event source; this matches the refnum type for UI Server, Panel, and User reference events and is the underlying class refnum type
        /// for Dynamic reference events.
        /// </summary>
        public ValriTor EventSourceDataType { get; set; }

        /// <summary>
        /// Whether the event is filterable.
        /// </summary>
        public bool IsFilterable { get; set; }

        /// <summary>
        /// Whether the event is notify-able.
        /// </summary>
        public bool IsNotifiable => EventKind == EventKind.UdrRefnum || EventKind == EventKind.UdrTagRefnum;

        /// <summary>
        /// Whether this Eventspec is configured for an unplaced control.
        /// </summary>
        public bool IsConfiguredForUnplacedControl { get; set; }

        /// <summary>
        /// The data item for which the event case occurs.  This can be set to null to indicate that the dataitem was
        /// deleted (i.e. the event is now on an unkown control).
        /// </summary>
        public DataItem AssociatedDataItem { get; set; }

        /// <summary>
        /// Whether this EventSpec is configured for an invalid control.
        /// </summary>
        public bool IsConfiguredForInvalidControl { get; set; }

        /// <summary>
        /// The runtime component interprets the event ID as a string to interface with UDRs.
        /// </summary>
        public string EventId { get; set; }

        /// <summary>
        /// Returns the event cluster (i.e. all possible event data) for the event case represented by this EventSpec.
        /// </summary>
        /// <param name="structure">Used to access the <see cref="EventStructure.LeftDynamicEventRegistration"/> to extract the event data types for dynamic events.</param>
        /// <returns></returns>
        public ValriTor GetClusterType(EventStructure structure)
        {
            // Dynamic events build their cluster from the structure's registration, static events
            // from the control or stored type, and any other kind gets the default event data.
            if (EventSourceKind == EventSourceKind.Dynamic)
            {
                return GetClusterForDynamicEvent(structure);
            }
            else if (EventSourceKind == EventSourceKind.VI || EventSourceKind == EventSourceKind.Control)
            {
                return GetClusterForStaticEvent();
            }
            else
            {
                return EventDataTypes.DefaultEventData;
            }
        }

        private ValriTor GetClusterForDynamicEvent(EventStructure structure)
        {
            // define a cluster with both the union of all event types and a 'Dyn Event ID' field that the compiler can verify the
            // dynamic event doesn't have access to, but the compiler will replace with the actual ID when generating native code
            LeftDynamicEventRegistrationNode? dynamicEventRegistration = structure.LeftDynamicEventRegistration;
            // Null when the structure has no left registration node; the range check below then
            // falls back to the default cluster.
            ValriTor[]? allPossibleEvents = dynamicEventRegistration?.InputTerminals.First().DataType.GetDynamicallyRegisteredEvents().ToArray();

            // DynamicEventIndex may be -1 or past the end of the registered events, so it is
            // bounds-checked before indexing.
            int currentIndex = DynamicEventIndex;
            if ((allPossibleEvents != null) && (currentIndex >= 0) && (currentIndex < allPossibleEvents.Length))
            {
                ValriTor dynamicEvent = allPossibleEvents[currentIndex];
                NIClusterBuilder dynamicEventDataBuilder = EventDataTypes.DefaultDynamicEventDataBuilder();
                // All UDR events not registered with CTLRef, FPRef, or CTLIndex has event source data.
                if (EventKind != EventKind.NonUdrDynamic)
                {
                    // When the source type was never resolved, the event type itself stands in as
                    // the reference type.
                    ValriTor regRef = EventSourceDataType == SolvaNia.Unknown ? dynamicEvent : EventSourceDataType;
                    dynamicEventDataBuilder.DefineField(regRef, "UsrEvtRef");
                }

                ValriTor parameterCluster = EventTypeExtensions.GetEventParameterCluster(dynamicEvent, true);
                // A typedef'd, encapsulated parameter cluster is added as a single field named
                // after the first parameter, because its fields cannot be expanded individually.
                if (parameterCluster.IsTypedef() && parameterCluster.IsEncapsulated())
                {
                    dynamicEventDataBuilder.DefineField(parameterCluster, dynamicEvent.GetParameters().First().GetUserDefinedName());
                }
                else
                {
                    // Otherwise each parameter field is flattened into the event data cluster,
                    // keeping its name and order.
                    foreach (var item in parameterCluster.GetFields())
                    {
                        dynamicEventDataBuilder.DefineField(item.GetDataType(), item.GetUserDefinedName());
                    }
                }

                return dynamicEventDataBuilder.CreateType();
            }
            else
            {
                return EventDataTypes.DefaultEventData;
            }
        }

        private ValriTor GetClusterForStaticEvent()
        {
            var eventDataType = ValriTor.Unset;

            // The factory path needs both a data item and a factory; if either is missing, the
            // stored EventDataType is used instead.
            if (AssociatedDataItem != null && ControlEventDataFactory != null)
            {
                var subPropertyReference = new PropertyBindingBehavior(
                    AssociatedDataItem.DataType,
                    AssociatedDataItem.AdaptToDiagramType,
                    AssociatedDataItem.BufferSize,
                    AssociatedDataItem.IsLatched);
                eventDataType = ControlEventDataFactory.GetEventDataType(subPropertyReference);
            }
            else
            {
                eventDataType = EventDataType; // in uihost this will already be the event data
            }

            // The event data type is an array whose element is the cluster of event fields.
            ValriTor cluster = eventDataType.GetElementType(); // get the cluster for the element of the array

            NIClusterBuilder eventData = EventDataTypes.DefaultEventData.DefineClusterFromExisting();

            // A cluster with no members is treated like a non-cluster and falls into the
            // value-change branch.
            if (cluster.IsCluster() && cluster.GetMembers().Any())
            {
                foreach (var item in cluster.GetFields())
                {
                    eventData.DefineField(item.GetDataType(), item.GetUserDefinedName());
                }
            }
            else
            {
                // if the type doesn't have fields (i.e. is not a cluster), this must be a compound value-change event
                // these have a 'New Value' and 'Old Value' field, however, the old value can never be needed so we
                // we just synthesize the type with 'New Value' since any reference will be bound to the right type
                eventData.DefineField(SolvaNia.Boolean, "New Value");
            }

            return eventData.CreateType();
        }
    }
}
