/*
 * Offset-null calibration request whose Parameters property carries samples per channel and
 * timeout as a JSON string. Reading serializes a private parameters object, and writing replaces
 * that object with the deserialized value.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [JsonObject(MemberSerialization.OptOut)]
    internal class OffsetNullCalibrationRequestJsonConfiguration : CalibrationRequestJsonConfiguration
    {
        /// <summary>
        /// Set by the constructor and replaced entirely whenever Parameters is assigned.
        /// </summary>
        private OffsetNullCalibrationParameters _calibrationParameters;

        public OffsetNullCalibrationRequestJsonConfiguration(IEnumerable<string> channels, CalibrationRequestOperation operation, ulong samplesPerChannel, double timeout) :
            base(channels, operation)
        {
            _calibrationParameters = new OffsetNullCalibrationParameters(samplesPerChannel, timeout);
        }

        public override string Parameters
        {
            get
            {
                return JsonConvert.SerializeObject(_calibrationParameters);
            }
            set
            {
                // Deserialization uses the base class's SerializerSettings, while the getter
                // serializes with Json.NET defaults.
                _calibrationParameters = JsonConvert.DeserializeObject<OffsetNullCalibrationParameters>(value, SerializerSettings);
            }
        }
    }  
}
