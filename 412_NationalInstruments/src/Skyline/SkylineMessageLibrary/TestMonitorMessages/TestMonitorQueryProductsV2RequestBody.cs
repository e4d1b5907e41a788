using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Exceptions;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    /// <summary>
    /// Query body for products. Take, Descending and ReturnCount are value types, so missing fields
    /// read as 0 or false, and OrderBy reads as the enum's zero value.
    /// </summary>
    public class TestMonitorQueryProductsV2RequestBody
    {
        /// <summary>
        /// An object to filter the query.
        /// </summary>
        [JsonProperty("filter")]
        public AdvancedQueryFilter Filter { get; set; }

        /// <summary>
        /// Which product field to order by.
        /// </summary>
        [JsonProperty("orderBy")]
        public ProductField OrderBy { get; set; }

        /// <summary>
        /// Whether to return results in descending order.
        /// </summary>
        [JsonProperty("descending")]
        public bool Descending { get; set; }

        /// <summary>
        /// An array of product fields to return.
        /// </summary>
        [JsonProperty("projection")]
        public List<ProductField> Projection { get; set; }

        /// <summary>
        /// A limit to the number of products to return.
        /// </summary>
        [JsonProperty("take")]
        public int Take { get; set; }

        /// <summary>
        /// Used for pagination.
        /// </summary>
        [JsonProperty("continuationToken")]
        public string ContinuationToken { get; set; }

        /// <summary>
        /// Should count be returned?
        /// </summary>
        [JsonProperty("returnCount")]
        public bool ReturnCount { get; set; }
    }
}
