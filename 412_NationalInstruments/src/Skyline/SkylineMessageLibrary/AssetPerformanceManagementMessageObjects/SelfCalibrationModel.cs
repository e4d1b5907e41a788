using System;
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable 618
namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    /// <summary>
    /// Object representing the details of an asset self-calibration as recorded in AssetPerformanceManagement.
    /// </summary>
    public class SelfCalibrationModel
    {
        /// <summary>
        /// Constructor required for Newtonsoft.
        /// </summary>
        [JsonConstructor]
        public SelfCalibrationModel()
        {
        }

        /// <summary>
        /// List of temperature sensors on the asset and their corresponding readings at the time of calibration.
        /// </summary>
        [JsonProperty("temperatureSensors")]
        public List<TemperatureSensor> TemperatureSensors { get; set; }

        /// <summary>
        /// True if the asset self-calibration was limited for any reason, false otherwise.
        /// </summary>
        [JsonProperty("isLimited")]
        public bool? IsLimited { get; set; }

        /// <summary>
        /// Date at which the self-calibration was performed
        /// </summary>
        [JsonProperty("date")]
        public DateTime? Date { get; set; }
    }

}
#pragma warning restore 618
