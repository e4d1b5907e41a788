/*
 * Declares the JSON data objects passed inside tag historian messages: single values, value
 * updates, query ranges, queries, async query jobs and result maps, plus a property projection in
 * a second namespace. Each type has a parameterless constructor marked for JSON and settable
 * properties mapped to camelCase keys, so Newtonsoft fills them through their setters and leaves
 * absent members at their defaults. The types nest: a job wraps a query, and both result types map
 * string keys to lists of HistoricalValue.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using MessageBodyLog = System.Collections.Generic.Dictionary<string, string>;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
    #region skyline.tag.historicalvalue-jsonobject

#pragma warning disable 1591
    /// <summary>
    /// Object that contains the value along with metadata.
    /// </summary>
    public class HistoricalValue
    {
        [JsonConstructor]
        public HistoricalValue()
        {
        }
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("path")]
        public string Path { get; set; }

        /// <summary>
        /// The value itself is held as a string, and Type records its DataType alongside it.
        /// </summary>
        [JsonProperty("type")]
        public DataType Type { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        /// <summary>
        /// Timestamp and ExpirationDate are non-nullable, so a value missing from the JSON reads as
        /// default(DateTime).
        /// </summary>
        [JsonProperty("timestamp")]
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Free-form string metadata; it is null when the JSON omits properties.
        /// </summary>
        [JsonProperty("properties")]
        public Dictionary<string, string> Properties { get; set; }

        [JsonProperty("expirationDate")]
        public DateTime ExpirationDate { get; set; }
    }
#pragma warning restore 1591
    #endregion skyline.tag.historicalvalue-jsonobject
    #region skyline.tag.queryrange-jsonobject

#pragma warning disable 1591
    /// <summary>
    /// One range for TagHistorianDeleteValuesByRangeRequest: a single path with a start time and an
    /// end time.
    /// </summary>
    public class HistoricalTagQueryRange
    {
        [JsonConstructor]
        public HistoricalTagQueryRange()
        {
        }
        [JsonProperty("path")]
        public string Path { get; set; }

        [JsonProperty("startTime")]
        public DateTime StartTime { get; set; }

        [JsonProperty("endTime")]
        public DateTime EndTime { get; set; }
    }
#pragma warning restore 1591
    #endregion skyline.tag.queryrange-jsonobject
    #region skyline.tag.historicalquery-jsonobject

#pragma warning disable 1591
    public class HistoricalTagQuery
    {
        [JsonConstructor]
        public HistoricalTagQuery()
        {
        }
        /// <summary>
        /// A query names several paths at once, unlike HistoricalTagQueryRange, which holds one.
        /// </summary>
        [JsonProperty("paths")]
        public List<string> Paths { get; set; }

        [JsonProperty("startTime")]
        public DateTime StartTime { get; set; }

        [JsonProperty("endTime")]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Skip, Take and Decimation are plain ints that default to 0 when omitted from the JSON.
        /// </summary>
        [JsonProperty("skip")]
        public int Skip { get; set; }

        [JsonProperty("take")]
        public int Take { get; set; }

        [JsonProperty("decimation")]
        public int Decimation { get; set; }

        [JsonProperty("sortOrder")]
        public SortOrder SortOrder { get; set; }
    }
#pragma warning restore 1591
    #endregion skyline.tag.historicalquery-jsonobject
    #region skyline.tag.historicalquery-job

#pragma warning disable 1591

    public class HistoricalTagAsyncQueryJob
    {
        [JsonConstructor]
        public HistoricalTagAsyncQueryJob()
        {
        }
        /// <summary>
        /// Pairs a query with a RequestId and a HasError flag.
        /// </summary>
        [JsonProperty("query")]
        public HistoricalTagQuery Query { get; set; }

        [JsonProperty("requestId")]
        public string RequestId { get; set; }

        [JsonProperty("hasError")]
        public bool HasError { get; set; }
    }
#pragma warning restore 1591

    #endregion skyline.tag.historicalquery-job

    #region skyline.tag.historicalvalueupdate-jsonobject

#pragma warning disable 1591

    /// <summary>
    /// Object that contains updated metadata for a historical value.
    /// </summary>
    public class HistoricalValueUpdate
    {
        [JsonConstructor]
        public HistoricalValueUpdate()
        {
        }
        /// <summary>
        /// Carries only the id, properties and expirationDate of a HistoricalValue, under the same
        /// JSON keys.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("properties")]
        public Dictionary<string, string> Properties { get; set; }

        [JsonProperty("expirationDate")]
        public DateTime ExpirationDate { get; set; }
    }
#pragma warning restore 1591
    #endregion skyline.tag.historicalvalueupdate-jsonobject

    #region skyline.tag.historicalvalue-map
#pragma warning disable 1591
    public class TagHistorianValues
    {
        [JsonConstructor]
        public TagHistorianValues()
        {
        }
        /// <summary>
        /// Results keyed by string, with each key holding its own list of HistoricalValue.
        /// </summary>
        [JsonProperty("values")]
        public Dictionary<string, List<HistoricalValue>> Values { get; set; }

        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }

        /// <summary>
        /// Errors is a single ErrorEntry, while Failed is a separate list of strings.
        /// </summary>
        [JsonProperty("errors")]
        public ErrorEntry Errors { get; set; }

        [JsonProperty("failed")]
        public List<string> Failed { get; set; }
    }
#pragma warning restore 1591

    #endregion skyline.tag.historicalvalue-map
    #region skyline.tag.historicalvalue-map-async

#pragma warning disable 1591

    public class TagHistorianAsyncValues
    {
        [JsonConstructor]
        public TagHistorianAsyncValues()
        {
        }
        /// <summary>
        /// Has the same shape as TagHistorianValues plus requestId, the same key that
        /// HistoricalTagAsyncQueryJob uses.
        /// </summary>
        [JsonProperty("requestId")]
        public string RequestId { get; set; }

        [JsonProperty("values")]
        public Dictionary<string, List<HistoricalValue>> Values { get; set; }

        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }

        [JsonProperty("errors")]
        public ErrorEntry Errors { get; set; }

        [JsonProperty("failed")]
        public List<string> Failed { get; set; }
    }

#pragma warning restore 1591

    #endregion skyline.tag.historicalvalue-map-async
}

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    #region message-property-selection-jsonobject
		#pragma warning disable 1591
        /// <summary>
        /// Property projection in MongoDB.
        /// </summary>        
        ///
        public class PropertyProjection
        {
            [JsonConstructor]
            public PropertyProjection() { }
            /// <summary>
            /// Maps each property name to a boolean flag.
            /// </summary>
            [JsonProperty("properties")]
            public Dictionary<string, Boolean> Properties { get; set; }
        }
		#pragma warning restore 1591
        #endregion message-property-selection-jsonobject
}
