/*
 * Holds a single int bound to the key daysForApproachingCalibrationDueDate, and a payload without
 * that key leaves it at 0.
 */
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
    {
        public class CalibrationPolicy
        {
            [JsonConstructor] public CalibrationPolicy()
            {
            }
            [JsonProperty("daysForApproachingCalibrationDueDate")]
            public int DaysForApproachingCalibrationDueDate { get; set; }
        }
    }
