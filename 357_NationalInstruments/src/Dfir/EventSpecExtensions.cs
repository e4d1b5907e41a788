using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Extensions for the EventSpec class.
    /// </summary>
    public static class EventSpecExtensions
    {
        /// <summary>
        /// Returns the array index used by the C runtime code to access the element for a dynamic event.  Some dynamic events
        /// require a native offset in the large array of native events.
        /// </summary>
        /// <param name="eventSpec">the event type.</param>
        /// <param name="eventStructure">the structure that the event type belongs to.</param>
        /// <returns></returns>
        public static int GetRuntimeDynamicIndex(this EventSpec eventSpec, EventStructure eventStructure)
        {
            // Only dynamic events have a native index; all other source kinds return 0.
            if (eventSpec.EventSourceKind == EventSourceKind.Dynamic)
            {
                // Requires a left registration node; the null-forgiving operator means a dynamic
                // spec on a structure without one throws.
                var eventSetTypeDescriptionRef = eventStructure.LeftDynamicEventRegistration!.DynamicEventType;
                var allEventsAndClusters = eventSetTypeDescriptionRef.FindAllEventsAndClusters().ToList();
                var eventOnlyTypes = eventSetTypeDescriptionRef.FindAllEvents().ToList();

                // The native index can differ from DynamicEventIndex because the native array also
                // holds cluster entries, so both the full list and the event-only list are passed.
                return EventInteropUtilities.NativeEventIndexFromEventIndex(
                    eventSpec.DynamicEventIndex,
                    allEventsAndClusters,
                    eventOnlyTypes);
            }

            return 0;
        }

        /// <summary>
        /// Returns an integer representing the event kind code used by the native code to describe the event case after it is dispatched by the event timeout VI.
        /// </summary>
        /// <remarks>
        /// Indeterminate events may appear in the lvlib as those registered by the App Runtime and not by the user using Dynamic Event Registrations.
        /// </remarks>
        /// <param name="eventSpec">the EventSpec to query.</param>
        /// <returns>an integer code used by the native runtime.</returns>
        public static int GetRuntimeEventKindCode(this EventSpec eventSpec)
        {
            // These codes are read by the native runtime and must stay in step with it; the values
            // are not consecutive.
            switch (eventSpec.EventKind)
            {
                case EventKind.Application:
                    {
                        return 0;
                    }

                case EventKind.UI:
                    {
                        return 1;
                    }

                case EventKind.UdrRefnum:
                    {
                        return 20;
                    }

                case EventKind.UdrTagRefnum:
                    {
                        return 21;
                    }

                case EventKind.User:
                    {
                        return 25;
                    }

                case EventKind.RegisteredStatic:
                    {
                        return 1000;
                    }

                case EventKind.NonUdrDynamic:
                    {
                        return 1001;
                    }

                default:
                    {
                        // An unmapped kind is logged and falls back to 0, the same code as
                        // Application.
                        Log.ReportErrorInternal(2022080924, "Could not find a code for the given EventKind");
                        return 0;
                    }
            }
        }
    }
}

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Finds the event types a type of event sources holds (a registration reference of a cluster of events, a cluster
    /// of event sources, an array of them).
    /// </summary>
    public static class EventTypeFinderExtensions
    {
        /// <summary>
        /// Gets the events and clusters <paramref name="type"/> holds, depth first in field order, each cluster before
        /// its fields (the order the native code lists a registration's entries in).
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The events and clusters.</returns>
        public static System.Collections.Generic.IEnumerable<ValriTor> FindAllEventsAndClusters(this ValriTor type)
        {
            if (type.IsUnset())
            {
                yield break;
            }
            if (type.IsEvent())
            {
                yield return type;
                yield break;
            }
            if (type.IsCluster())
            {
                yield return type;
                foreach (var field in type.GetFields())
                {
                    foreach (var inner in field.GetDataType().FindAllEventsAndClusters())
                    {
                        yield return inner;
                    }
                }
                yield break;
            }
            if (type.IsArray())
            {
                foreach (var inner in type.GetElementType().FindAllEventsAndClusters())
                {
                    yield return inner;
                }
                yield break;
            }
            if (type.IsGenericType())
            {
                foreach (var parameter in type.GetGenericParameters() ?? System.Linq.Enumerable.Empty<ValriTor>())
                {
                    foreach (var inner in parameter.FindAllEventsAndClusters())
                    {
                        yield return inner;
                    }
                }
            }
        }

        /// <summary>Gets the events <paramref name="type"/> holds, in the order of <see cref="FindAllEventsAndClusters"/>.</summary>
        /// <param name="type">The type.</param>
        /// <returns>The events.</returns>
        public static System.Collections.Generic.IEnumerable<ValriTor> FindAllEvents(this ValriTor type)
        {
            return System.Linq.Enumerable.Where(type.FindAllEventsAndClusters(), t => t.IsEvent());
        }
    }
}
