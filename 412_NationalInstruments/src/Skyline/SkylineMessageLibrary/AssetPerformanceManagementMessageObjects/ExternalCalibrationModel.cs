using System;
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable 618
namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    /// <summary>
    /// Object representing the details of an asset physical calibration as recorded in AssetPerformanceManagement.
    /// </summary>
    public class ExternalCalibrationModel
    {
        /// <summary>
        /// Constructor required for Newtonsoft.
        /// </summary>
        [JsonConstructor]
        public ExternalCalibrationModel()
        {
        }

        /// <summary>
        /// List of temperature sensors on the asset and their corresponding readings at the time of calibration.
        /// </summary>
        [JsonProperty("temperatureSensors")]
        public List<TemperatureSensor> TemperatureSensors { get; set; }

        /// <summary>
        /// True if the asset physical calibration was limited for any reason, false otherwise.
        /// </summary>
        [JsonProperty("isLimited")]
        public bool? IsLimited { get; set; }

        /// <summary>
        /// Date at which the physical calibration was performed
        /// </summary>
        [JsonProperty("date")]
        public DateTime? Date { get; set; }

        /// <summary>
        /// Recommended interval in days between calibrations.
        /// </summary>
        [JsonProperty("recommendedInterval")]
        public int? RecommendedInterval { get; set; }

        /// <summary>
        /// The next recommended date the asset should be calibrated by.
        /// </summary>
        [JsonProperty("nextRecommendedDate")]
        public DateTime? NextRecommendedDate { get; set; }

        /// <summary>
        /// Comments associated with the physical calibration entry
        /// </summary>
        [JsonProperty("comments")]
        public string Comments { get; set; }

        /// <summary>
        /// Whether the calibration was performed automatically or manually.
        /// </summary>
        [JsonProperty("entryType")]
        public CalibrationMode? EntryType { get; set; }

        /// <summary>
        /// Details about the user that performed the physical calibration.
        /// </summary>
        [JsonProperty("calibrationOperator")]
        public CalibrationOperator CalibrationOperator { get; set; }
    }
}
#pragma warning restore 618
