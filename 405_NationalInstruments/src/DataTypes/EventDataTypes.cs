using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The data types of the events a diagram handles: an event type, the data an event case receives, and the event
    /// registration reference. A registration reference is a refnum to a class named
    /// <see cref="EventRegistrationClassName"/> with one field per registered event source (an event, or an array or
    /// cluster of events), named after the event.
    /// </summary>
    public static class EventDataTypes
    {
        /// <summary>The name of the class an event registration reference refers to.</summary>
        public const string EventRegistrationClassName = "EventRegistration";

        /// <summary>The field of dynamic event data the compiler fills with the id of the event that happened.</summary>
        public const string DynamicEventIdFieldName = "Dyn Event ID";

        private static readonly Lazy<ValriTor> _defaultEvent = new Lazy<ValriTor>(() => SolvaNia.Factory.DefineEvent("Event").CreateType());
        private static readonly Lazy<ValriTor> _defaultEventData = new Lazy<ValriTor>(() => DefaultEventDataBuilder().CreateType());
        private static readonly Lazy<ValriTor> _defaultEventRegistrationReference = new Lazy<ValriTor>(() => FinalizeEventRegistrationClass(DefineEventRegistrationClass()));
        private static readonly Lazy<ValriTor> _eventPriority = new Lazy<ValriTor>(() =>
        {
            var builder = SolvaNia.UInt16.DefineEnumeration();
            builder.DefineEnumerationMember("Normal", 0);
            builder.DefineEnumerationMember("High", 1);
            return builder.CreateType();
        });

        /// <summary>Gets the event a terminal takes when nothing gives it one: an event named "Event" with no data.</summary>
        public static ValriTor DefaultEvent => _defaultEvent.Value;

        /// <summary>Gets the data every event case receives: the cluster of Source, Type (both I32) and Time (U32).</summary>
        public static ValriTor DefaultEventData => _defaultEventData.Value;

        /// <summary>Gets the registration reference that registers no event.</summary>
        public static ValriTor DefaultEventRegistrationReference => _defaultEventRegistrationReference.Value;

        /// <summary>Gets the registration reference that registers no event (another name of <see cref="DefaultEventRegistrationReference"/>).</summary>
        public static ValriTor DefaultEventRegistrationRefnum => DefaultEventRegistrationReference;

        /// <summary>Gets the type of a generated user event's priority: an enumeration of Normal and High.</summary>
        public static ValriTor EventPriority => _eventPriority.Value;

        /// <summary>
        /// Makes the type of the event <paramref name="name"/> whose data is <paramref name="eventDataType"/>: an event
        /// with the data as its single parameter (its element type).
        /// </summary>
        /// <param name="eventDataType">The type of the event's data.</param>
        /// <param name="name">The name of the event.</param>
        /// <returns>The event type.</returns>
        public static ValriTor MakeEvent(this ValriTor eventDataType, string name)
        {
            var builder = SolvaNia.Factory.DefineEvent(name);
            builder.DefineParameter(eventDataType, "event data", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            return builder.CreateType();
        }

        /// <summary>
        /// Returns a builder of the data a dynamic event case receives: the default event data and the
        /// <see cref="DynamicEventIdFieldName"/> field; the caller adds the event's own data.
        /// </summary>
        public static NIClusterBuilder DefaultDynamicEventDataBuilder()
        {
            var builder = DefaultEventDataBuilder();
            builder.DefineField(SolvaNia.Int32, DynamicEventIdFieldName);
            return builder;
        }

        /// <summary>
        /// Returns a builder of the data a dynamic event of an event source receives (316's UDR native target registration
        /// builds its classes' events' data so): the dynamic event data and a field of the source's reference type, named
        /// "Reference" (the tree names it nowhere); the caller adds the event's own data.
        /// </summary>
        /// <param name="referenceType">The type of the event source's reference.</param>
        public static NIClusterBuilder DefaultDynamicEventDataBuilder(ValriTor referenceType)
        {
            var builder = DefaultDynamicEventDataBuilder();
            builder.DefineField(referenceType, "Reference");
            return builder;
        }

        /// <summary>Indicates whether the type is the data of a dynamic event (a cluster with the dynamic event id field).</summary>
        public static bool IsDynamicEventData(ValriTor type) =>
            !type.IsUnset() && type.IsCluster() && type.GetFields().Any(field => field.GetName() == DynamicEventIdFieldName);

        /// <summary>Returns a builder of the registration class; add events with <see cref="AddEventToRegistration"/>.</summary>
        public static NIClassBuilder DefineEventRegistrationClass() => SolvaNia.Factory.DefineValueClass(EventRegistrationClassName, true);

        /// <summary>
        /// Adds an event source to a registration: a field named <paramref name="eventName"/> (made unique) of the
        /// event source's type.
        /// </summary>
        /// <param name="registration">The registration class being built.</param>
        /// <param name="eventName">The name of the event.</param>
        /// <param name="eventType">The event, or array or cluster of events.</param>
        /// <param name="sourceTypes">The types whose member events the event source selects from (not kept in the registration).</param>
        public static void AddEventToRegistration(NIClassBuilder registration, string eventName, ValriTor eventType, IEnumerable<ValriTor> sourceTypes)
        {
            registration.DefineField(eventType, MakeEventRegistrationClassFieldNameUnique(eventName, registration), NIFieldAccessPolicies.ReadWrite);
        }

        /// <summary>Makes the registration reference of a registration class: a refnum to the class.</summary>
        public static ValriTor FinalizeEventRegistrationClass(NIClassBuilder registration) =>
            registration.CreateType().AddRefnumAttributes(RefnumOrTag.Refnum).CreateType();

        /// <summary>Indicates whether the type is an event registration reference.</summary>
        public static bool IsEventRegistrationReference(ValriTor type) =>
            !type.IsUnset() && type.HasRefnumAttribute() && type.GetTypeWithoutAttribute().IsClass()
            && type.GetTypeWithoutAttribute().GetUserDefinedName() == EventRegistrationClassName;

        /// <summary>Indicates whether the type is an event registration reference (another name of <see cref="IsEventRegistrationReference"/>).</summary>
        public static bool IsEventRegistrationRefnum(ValriTor type) => IsEventRegistrationReference(type);

        /// <summary>Indicates whether the type can carry dynamically registered events (an event registration reference).</summary>
        public static bool IsValidForDynamicEventRegistration(ValriTor type) => IsEventRegistrationReference(type);

        /// <summary>Gets the fields of a registration reference's class: one per registered event source, in order.</summary>
        public static IEnumerable<ValriTor> GetRegisteredEventSources(ValriTor registrationReference) =>
            IsEventRegistrationReference(registrationReference)
                ? registrationReference.GetTypeWithoutAttribute().GetFields()
                : Enumerable.Empty<ValriTor>();

        /// <summary>Gets the event sources (events, or arrays or clusters of events) a registration reference registers, in order.</summary>
        public static IEnumerable<ValriTor> GetDynamicallyRegisteredEvents(this ValriTor registrationReference) =>
            GetRegisteredEventSources(registrationReference).Select(field => field.GetDataType());

        /// <summary>Gets the name of an event source that is an array of the event <paramref name="eventName"/>: the event's name.</summary>
        public static string GetEventNameFromArrayEvents(string eventName, bool isUserEvent) => eventName;

        /// <summary>Gets the name of an event source that is a cluster of events: the names of its events joined with ", ".</summary>
        public static string GetEventNameFromClusterEvents(ValriTor clusterOfEvents) =>
            string.Join(", ", EventsIn(clusterOfEvents).Select(e => e.GetName()));

        /// <summary>Returns <paramref name="name"/>, or the name with the lowest number " 2", " 3", ... after it that no field of the registration has.</summary>
        public static string MakeEventRegistrationClassFieldNameUnique(string name, NIClassBuilder registration) =>
            MakeEventRegistrationClassFieldNameUnique(registration.FieldBuilders.Select(field => field.Name), name);

        /// <summary>Returns <paramref name="name"/>, or the name with the lowest number " 2", " 3", ... after it that is not among <paramref name="existingNames"/>.</summary>
        public static string MakeEventRegistrationClassFieldNameUnique(IEnumerable<string> existingNames, string name)
        {
            var names = new HashSet<string>(existingNames);
            var unique = name;
            for (var i = 2; names.Contains(unique); i++)
            {
                unique = name + " " + i;
            }
            return unique;
        }

        private static NIClusterBuilder DefaultEventDataBuilder()
        {
            var builder = SolvaNia.Factory.DefineCluster();
            builder.DefineField(SolvaNia.Int32, "Source");
            builder.DefineField(SolvaNia.Int32, "Type");
            builder.DefineField(SolvaNia.UInt32, "Time");
            return builder;
        }

        private static IEnumerable<ValriTor> EventsIn(ValriTor type)
        {
            if (type.IsEvent())
            {
                return new[] { type };
            }
            if (type.IsArray())
            {
                return EventsIn(type.GetElementType());
            }
            if (type.IsCluster())
            {
                return type.GetFields().SelectMany(field => EventsIn(field.GetDataType()));
            }
            return Enumerable.Empty<ValriTor>();
        }

        // Named by 133's event data node converter: whether an older version's event data (or event filter) property is
        // no longer offered, so that its terminal is dropped or broken. The tree names no such property, so none is.
        public static bool IsEventDataPropertyDeprecated(string propertyName) => false;

        public static bool IsEventFilterPropertyDeprecated(string propertyName) => false;
    }
}
