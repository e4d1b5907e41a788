/*
 * Calibration request for the scaling-and-calibration processing element. Its Parameters property
 * is the JSON form of a private object holding the data source, samples per channel and timeout.
 * Reading serializes that object, and writing replaces it with the deserialized value.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [JsonObject(MemberSerialization.OptOut)]
    internal class ScalingAndCalibrationPECalibrationRequestJsonConfiguration : CalibrationRequestJsonConfiguration
    {
        private ScalingAndCalibrationPECalibrationParameters _calibrationParameters;

        /// <summary>
        /// When the caller omits the timeout it defaults to -1.0, and it is stored as given.
        /// </summary>
        public ScalingAndCalibrationPECalibrationRequestJsonConfiguration(
            IEnumerable<string> channels, 
            CalibrationDataSource dataSource, 
            CalibrationRequestOperation operation, 
            ulong samplesPerChannel, 
            double timeout = -1.0) :
            base(channels, operation)
        {
            _calibrationParameters = new ScalingAndCalibrationPECalibrationParameters(dataSource, samplesPerChannel, timeout);
        }

        public override string Parameters
        {
            get
            {
                return JsonConvert.SerializeObject(_calibrationParameters);
            }
            set
            {
                // Deserialization uses the base class's SerializerSettings, whereas the getter
                // serializes with Json.NET defaults.
                _calibrationParameters = JsonConvert.DeserializeObject<ScalingAndCalibrationPECalibrationParameters>(value, SerializerSettings);
            }
        }
    }
}
