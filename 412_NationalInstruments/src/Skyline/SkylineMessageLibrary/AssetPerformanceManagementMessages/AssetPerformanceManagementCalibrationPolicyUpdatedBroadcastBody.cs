/*
 * Holds the JSON payload of a calibration policy update broadcast: one CalibrationPolicy object
 * that Newtonsoft.Json reads and writes under the "calibrationPolicy" key.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    /// <summary>
    /// Message body for AssetPerformanceManagementCalibrationPolicyUpdatedBroadcastBody
    /// </summary>
    public class AssetPerformanceManagementCalibrationPolicyUpdatedBroadcastBody
    {
        [JsonProperty("calibrationPolicy")]
        public CalibrationPolicy CalibrationPolicy { get; set; }
    }
}
