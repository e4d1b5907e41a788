// Stand-in for the third party's semantic logging library, which no registry serves; written from the calls of
// NationalInstruments.Core.Diagnostics' EventWrittenEventArgsExtensions. The schema of one kind of event: its source,
// level, task, opcode, keywords, version and payload names. XmlSerializer writes it, so it has a parameterless
// constructor and settable properties; the task, opcode and keywords are kept as numbers, because an EventSource
// defines its own values of them, which their enums don't name.
using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.Linq;

namespace Microsoft.Practices.EnterpriseLibrary.SemanticLogging.Schema
{
    /// <summary>The schema of one kind of event of an event source.</summary>
    public class EventSchema
    {
        /// <summary>Creates an empty schema (for XmlSerializer).</summary>
        public EventSchema()
        {
        }

        /// <summary>Creates the schema of one kind of event.</summary>
        public EventSchema(int id, Guid providerId, string providerName, EventLevel level, EventTask task, string taskName,
            EventOpcode opcode, string opcodeName, EventKeywords keywords, string keywordsDescription, int version,
            IEnumerable<string> payload)
        {
            Id = id;
            ProviderId = providerId;
            ProviderName = providerName;
            Level = level;
            Task = (int)task;
            TaskName = taskName;
            Opcode = (int)opcode;
            OpcodeName = opcodeName;
            Keywords = (long)keywords;
            KeywordsDescription = keywordsDescription;
            Version = version;
            Payload = payload?.ToArray() ?? new string[0];
        }

        /// <summary>The event id.</summary>
        public int Id { get; set; }

        /// <summary>The id of the event source.</summary>
        public Guid ProviderId { get; set; }

        /// <summary>The name of the event source.</summary>
        public string ProviderName { get; set; }

        /// <summary>The level of the event.</summary>
        public EventLevel Level { get; set; }

        /// <summary>The task of the event.</summary>
        public int Task { get; set; }

        /// <summary>The name of the task.</summary>
        public string TaskName { get; set; }

        /// <summary>The opcode of the event.</summary>
        public int Opcode { get; set; }

        /// <summary>The name of the opcode.</summary>
        public string OpcodeName { get; set; }

        /// <summary>The keywords of the event.</summary>
        public long Keywords { get; set; }

        /// <summary>The names of the keywords.</summary>
        public string KeywordsDescription { get; set; }

        /// <summary>The version of the event.</summary>
        public int Version { get; set; }

        /// <summary>The names of the payload values, in order.</summary>
        public string[] Payload { get; set; }
    }
}
