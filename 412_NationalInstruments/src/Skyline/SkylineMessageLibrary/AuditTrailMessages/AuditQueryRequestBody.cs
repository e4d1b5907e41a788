/*
 * JSON request body that wraps a set of audit query parameters and adds its own take, skip and
 * full-count settings.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
#pragma warning disable 1591
#pragma warning disable 1570
#pragma warning disable 1584
#pragma warning disable 1587

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AuditTrailMessages
{
    /// <exclude/>
    public class AuditQueryRequestBody
    {
        /// <summary>
        /// Null when "parameters" is absent from the JSON.
        /// </summary>
        [JsonProperty("parameters")]
        public AuditQueryParameters Parameters { get; set; }

        [JsonProperty("takeCount")]
        public int TakeCount { get; set; }

        /// <summary>
        /// This skip count is separate from the SkipCount inside Parameters, and nothing here links
        /// the two.
        /// </summary>
        [JsonProperty("skipCount")]
        public int SkipCount { get; set; }

        [JsonProperty("calculateFullCount")]
        public bool CalculateFullCount { get; set; }

        public AuditQueryRequestBody()
        {
        }
    }
}
