// Stand-in for the third party's semantic logging library, which no registry serves; written from the calls of
// NationalInstruments.Core.Diagnostics' EventWrittenEventArgsExtensions. One event as it was written: its source, id,
// formatted message, payload values, time, schema and activities. XmlSerializer writes lists of it into event trace
// files, so it has a parameterless constructor and settable properties.
using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.SemanticLogging.Schema;

namespace Microsoft.Practices.EnterpriseLibrary.SemanticLogging.EventListeners
{
    /// <summary>One event written by an event source.</summary>
    public class EventEntry
    {
        /// <summary>Creates an empty entry (for XmlSerializer).</summary>
        public EventEntry()
        {
        }

        /// <summary>Creates the entry of one event.</summary>
        public EventEntry(Guid providerId, int eventId, string formattedMessage, IEnumerable<object> payload, DateTime timestamp,
            EventSchema schema, Guid activityId, Guid relatedActivityId, EventOpcode opcode)
        {
            ProviderId = providerId;
            EventId = eventId;
            FormattedMessage = formattedMessage;
            Payload = payload?.ToList() ?? new List<object>();
            Timestamp = timestamp;
            Schema = schema;
            ActivityId = activityId;
            RelatedActivityId = relatedActivityId;
            Opcode = (int)opcode;
        }

        /// <summary>The id of the event source.</summary>
        public Guid ProviderId { get; set; }

        /// <summary>The event id.</summary>
        public int EventId { get; set; }

        /// <summary>The event's message with its payload filled in.</summary>
        public string FormattedMessage { get; set; }

        /// <summary>The payload values, in the order of the schema's payload names.</summary>
        public List<object> Payload { get; set; }

        /// <summary>When the entry was made.</summary>
        public DateTime Timestamp { get; set; }

        /// <summary>The schema of the event.</summary>
        public EventSchema Schema { get; set; }

        /// <summary>The activity the event belongs to.</summary>
        public Guid ActivityId { get; set; }

        /// <summary>The activity related to the event's activity.</summary>
        public Guid RelatedActivityId { get; set; }

        /// <summary>The opcode of the event.</summary>
        public int Opcode { get; set; }
    }
}
