/*
 * Models an availability report. AssetWithAvailabilityModel names one asset and holds a
 * DateIntervalModel start/end window and a list of per-system percentages, all bound to explicit
 * camelCase JSON keys.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    public class DateIntervalModel
    {
        [JsonConstructor] public DateIntervalModel()
        {
        }

        [JsonProperty("startDate")]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Nothing here requires EndDate to fall after StartDate, and because both are
        /// non-nullable, missing keys become DateTime.MinValue.
        /// </summary>
        [JsonProperty("endDate")]
        public DateTime EndDate { get; set; }
    }

    public class OverallAvailabilityInSystemItemModel
    {
        [JsonConstructor] public OverallAvailabilityInSystemItemModel()
        {
        }

        [JsonProperty("systemName")]
        public string SystemName { get; set; }

        /// <summary>
        /// This double has no range check, so the type does not fix whether it is on a 0–1 or a
        /// 0–100 scale.
        /// </summary>
        [JsonProperty("availabilityPercentage")]
        public double AvailabilityPercentage { get; set; }
    }

    public class AssetWithAvailabilityModel
    {
        [JsonConstructor] public AssetWithAvailabilityModel()
        {
        }

        [JsonProperty("assetName")]
        public string AssetName { get; set; }

        [JsonProperty("assetIdentifier")]
        public string AssetIdentifier { get; set; }

        [JsonProperty("interval")]
        public DateIntervalModel Interval { get; set; }

        [JsonProperty("availabilityInSystem")]
        public List<OverallAvailabilityInSystemItemModel> AvailabilityInSystem { get; set; }
    }
}
