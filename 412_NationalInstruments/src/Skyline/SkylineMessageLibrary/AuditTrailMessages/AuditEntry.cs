/*
 * Data object for one audit trail record, carried as JSON by audit trail messages through
 * Json.NET. Each property maps to a fixed lower-camel JSON key, so the wire format stays the same
 * if a C# property is renamed. Json.NET builds instances through the parameterless constructor and
 * then sets properties. Code builds them from a timestamp, record type and subtype, and derived
 * types can copy another entry through the protected constructor.
 */
using System;
using System.Security.Cryptography;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AuditTrailMessages
{
    /// <summary>
    /// Description of a single audit trail entry.
    /// </summary>
    public class AuditEntry
    {
        /// <summary>
        /// Json.NET uses this constructor and then sets each property from the matching JSON key.
        /// Any key absent from the JSON keeps its default: null for strings, 0 for the ints and
        /// DateTime.MinValue for Timestamp.
        /// </summary>
        [JsonConstructor]
        public AuditEntry()
        {
        }

        [JsonProperty("timestamp")]
        public DateTime Timestamp { get; set; }

        [JsonProperty("subtype")]
        public string Subtype { get; set; }

        [JsonProperty("originator")]
        public string Originator { get; set; }

        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("recordType")]
        public string RecordType { get; set; }

        [JsonProperty("device")]
        public string Device { get; set; }

        [JsonProperty("detail")]
        public string Detail { get; set; }

        /// <summary>
        /// The four int slots are non-nullable, so a JSON value of 0 and a missing "int1" key give
        /// the same result after deserializing.
        /// </summary>
        [JsonProperty("int1")]
        public int Int1 { get; set; }

        [JsonProperty("int2")]
        public int Int2 { get; set; }

        [JsonProperty("int3")]
        public int Int3 { get; set; }

        [JsonProperty("int4")]
        public int Int4 { get; set; }

        [JsonProperty("str1")]
        public string Str1 { get; set; }

        /// <exclude />
        [JsonProperty("str2")]
        public string Str2 { get; set; }

        /// <exclude />
        [JsonProperty("str3")]
        public string Str3 { get; set; }

        /// <exclude />
        [JsonProperty("str4")]
        public string Str4 { get; set; }

        /// <summary>
        /// Stores the timestamp as given, without converting its Kind. Every other string stays
        /// null and every int stays 0 until set.
        /// </summary>
        public AuditEntry(DateTime timestampUtc, string recordType, string subtype)
        {
            Timestamp = timestampUtc;
            RecordType = recordType;
            Subtype = subtype;
        }

        /// <summary>
        /// Assigns each of the fifteen properties from the source one by one, so a property added
        /// to the class must also be added here or copies will drop it. A null entry throws
        /// NullReferenceException on the first read.
        /// </summary>
        protected AuditEntry(AuditEntry entry)
        {
            Timestamp = entry.Timestamp;
            Subtype = entry.Subtype;
            Originator = entry.Originator;
            UserName = entry.UserName;
            RecordType = entry.RecordType;
            Device = entry.Device;
            Detail = entry.Detail;
            Int1 = entry.Int1;
            Int2 = entry.Int2;
            Int3 = entry.Int3;
            Int4 = entry.Int4;
            Str1 = entry.Str1;
            Str2 = entry.Str2;
            Str3 = entry.Str3;
            Str4 = entry.Str4;
        }
    }
}
