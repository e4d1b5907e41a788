/*
 * Filter, paging and ordering settings for an audit trail query, carried as JSON with fixed
 * lower-camel keys. Its fields mirror the ones in an audit entry, and it adds two switches: one
 * for using the timestamp range and one for a list of int slots. It also holds skip and limit
 * counts and two ordering names. Nothing here checks or reads these values; it only holds them for
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AuditTrailMessages
{
    public class AuditQueryParameters
    {
        [JsonConstructor]
        public AuditQueryParameters()
        {
        }

        /// <summary>
        /// The From and To bounds are plain DateTime values and nothing here checks that From is
        /// earlier than To. When a key is absent from the JSON, the bound is DateTime.MinValue.
        /// </summary>
        [JsonProperty("timestampFrom")]
        public DateTime TimestampFrom { get; set; }

        [JsonProperty("timestampTo")]
        public DateTime TimestampTo { get; set; }

        [JsonProperty("originator")]
        public string Originator { get; set; }

        [JsonProperty("recordType")]
        public string RecordType { get; set; }

        [JsonProperty("subtype")]
        public string Subtype { get; set; }

        [JsonProperty("device")]
        public string Device { get; set; }

        [JsonProperty("detail")]
        public string Detail { get; set; }

        /// <summary>
        /// Like the other int filters, this is non-nullable, so 0 means the same as not sending
        /// "int1".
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

        [JsonProperty("str2")]
        public string Str2 { get; set; }

        [JsonProperty("str3")]
        public string Str3 { get; set; }

        [JsonProperty("str4")]
        public string Str4 { get; set; }

        [JsonProperty("queryUsingTimestamps")]
        public bool QueryUsingTimestamps { get; set; }

        /// <summary>
        /// Null when "queryUsingInts" is absent from the JSON, so a reader must check for null
        /// before looking at its items.
        /// </summary>
        [JsonProperty("queryUsingInts")]
        public List<int> QueryUsingInts { get; set; }

        /// <summary>
        /// SkipCount and MaxRecords default to 0. No code here restricts them to non-negative
        /// values.
        /// </summary>
        [JsonProperty("skipCount")]
        public int SkipCount { get; set; }

        [JsonProperty("maxRecords")]
        public int MaxRecords { get; set; }

        /// <summary>
        /// Both ordering settings are free-form strings and are not checked against the property
        /// names.
        /// </summary>
        [JsonProperty("orderBy")]
        public string OrderBy { get; set; }

        [JsonProperty("orderByDescending")]
        public string OrderByDescending { get; set; }
    }
}
