/*
 * Models utilization data. AssetUtilizationModel records one utilization with the controller and
 * each involved asset as AssetIdentification objects. UtilizationWithPercentageModel reports one
 * asset's percentage for a category over a DateIntervalModel window. All members carry explicit
 * JSON keys and are set through the setters after the parameterless constructor runs.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    public class AssetUtilizationModel
    {
        [JsonConstructor] public AssetUtilizationModel()
        {
        }

        [JsonProperty("utilizationId")]
        public string UtilizationId { get; set; }

        [JsonProperty("minionId")]
        public string MinionId { get; set; }

        [JsonProperty("systemControllerIdentification")]
        public AssetIdentification SystemControllerIdentification { get; set; }

        /// <summary>
        /// This is a list, so one record can name several assets, and an absent key leaves it null.
        /// </summary>
        [JsonProperty("assetIdentifications")]
        public List<AssetIdentification> AssetIdentifications { get; set; }

        /// <summary>
        /// The category is free-form text here, not an enum, so its values are not checked against
        /// a fixed set.
        /// </summary>
        [JsonProperty("utilizationCategory")]
        public string UtilizationCategory { get; set; }

        [JsonProperty("taskName")]
        public string TaskName { get; set; }

        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("utilizationTimestamp")]
        public DateTime UtilizationTimestamp { get; set; }
    }

    public class UtilizationWithPercentageModel
    {
        [JsonConstructor] public UtilizationWithPercentageModel()
        {
        }
        [JsonProperty("interval")]
        public DateIntervalModel Interval { get; set; }

        [JsonProperty("assetIdentifier")]
        public string AssetIdentifier { get; set; }

        [JsonProperty("assetName")]
        public string AssetName { get; set; }

        [JsonProperty("serialNumber")]
        public string SerialNumber { get; set; }

        [JsonProperty("minionId")]
        public string MinionId { get; set; }

        [JsonProperty("systemName")]
        public string SystemName { get; set; }

        [JsonProperty("utilizationCategory")]
        public string UtilizationCategory { get; set; }

        /// <summary>
        /// This double has no range check, and a missing key gives 0.
        /// </summary>
        [JsonProperty("percentage")]
        public double Percentage { get; set; }
    }
}
