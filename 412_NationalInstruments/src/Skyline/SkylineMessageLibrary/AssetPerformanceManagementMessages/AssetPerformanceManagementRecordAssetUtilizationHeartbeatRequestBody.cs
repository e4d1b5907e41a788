/*
 * JSON body for a utilization heartbeat: a list of ids under "utilizationIds" and one shared
 * timestamp under "utilizationTimestamp".
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    public class AssetPerformanceManagementRecordAssetUtilizationHeartbeatRequestBody
    {
        [JsonProperty("utilizationIds")]
        public List<String> UtilizationIds { get; set; }
        [JsonProperty("utilizationTimestamp")]
        public DateTime UtilizationTimestamp { get; set; }
    }
}
