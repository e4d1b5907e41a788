using System;
using System.Diagnostics.Tracing;

using NationalInstruments.Core;

namespace NationalInstruments.VI
{
    /// <summary>
    /// ETW tracing of LabVIEW events.
    /// SECURITY: Values in traces may come from untrustworthy sources, so it is not safe
    /// to use traces for anything functional, i.e., make them purely informational.
    /// </summary>
    [EventSource(Name = EventSourceName)]
    internal sealed class VIEventSource : EventSourceBase
    {
        /// <summary>
        /// Lazy creation keeps one instance per process; a second EventSource with the same name
        /// would conflict.
        /// </summary>
        private static readonly Lazy<VIEventSource> _log = new Lazy<VIEventSource>(() => new VIEventSource());

        /// <summary>
        /// Get the singleton instance of the VI event source.
        /// </summary>
        public static VIEventSource Log => _log.Value;

        /// <summary>
        /// The name of the event source.
        /// </summary>
        public const string EventSourceName = "NI-VI";

        /// <summary>
        /// Event ids used by a VI component for reporting traces.
        /// </summary>
        public enum VITraceEventId
        {
            /// <summary>
            /// No event. Used to suppress the Task, Opcode, Opcode name and Keywords logged in traces.
            /// </summary>
            None = 0,
            /// <summary>
            /// Failed to parse a type.
            /// </summary>
            UdrTypeSerialization_ParseFailed = 1,
        }

        /// <summary>
        /// Trace failed to parse type for type.
        /// </summary>
        [Event((int)VITraceEventId.UdrTypeSerialization_ParseFailed, Level = EventLevel.Warning, Message = "Failed to parse type for class: {0}")]
        private void UdrTypeSerialization_ParseFailed(string className)
        {
            // The event id must match the Event attribute's id, or EventSource rejects or
            // misreports the event.
            WriteEvent((int)VITraceEventId.UdrTypeSerialization_ParseFailed, className);
        }


        /// <summary>
        /// Trace failed to parse type.
        /// </summary>
        [NonEvent]
        public void UdrTypeSerialization_ParseFailed(QualifiedName className)
        {
            // The check avoids serializing the qualified name when no listener has enabled this
            // source.
            if (IsEnabled())
            {
                UdrTypeSerialization_ParseFailed(className.ToSerializedString());
            }
        }
    }
}
