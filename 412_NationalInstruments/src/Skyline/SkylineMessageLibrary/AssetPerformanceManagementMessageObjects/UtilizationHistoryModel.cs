/*
 * Models one utilization history record bound to camelCase JSON keys. StartTimestamp is a plain
 * DateTime that becomes DateTime.MinValue if absent, while the two later timestamps are nullable
 * and stay null when absent.
 */
using System;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    public class UtilizationHistoryModel
    {
        [JsonConstructor] public UtilizationHistoryModel()
        {
        }
        [JsonProperty("utilizationIdentifier")]
        public string UtilizationIdentifier { get; set; }

        [JsonProperty("assetIdentifier")]
        public string AssetIdentifier { get; set; }

        [JsonProperty("minionId")]
        public string MinionId { get; set; }

        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("taskName")]
        public string TaskName { get; set; }

        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("startTimestamp")]
        public DateTime StartTimestamp { get; set; }

        /// <summary>
        /// This is nullable, so a record can be sent or read without an end time, and nothing here
        /// checks that it falls after StartTimestamp.
        /// </summary>
        [JsonProperty("endTimestamp")]
        public DateTime? EndTimestamp { get; set; }

        [JsonProperty("heartbeatTimestamp")]
        public DateTime? HeartbeatTimestamp { get; set; }

        }
}
