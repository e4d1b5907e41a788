using System;
using Newtonsoft.Json;

#pragma warning disable 618
namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    /// <summary>
    /// Object representing an individual that has performed either a self or external calibration.
    /// </summary>
    public class CalibrationOperator
    {
        /// <summary>
        /// Constructor required for Newtonsoft.
        /// </summary>
        [JsonConstructor]
        public CalibrationOperator()
        {
        }

        /// <summary>
        /// Display name of the operator who performed the calibration.
        /// </summary>
        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// User id of the user who performed the calibration.
        /// </summary>
        [JsonProperty("userId")]
        public string UserId { get; set; }
    }

}
#pragma warning restore 618
