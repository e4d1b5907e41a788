/*
 * Builds the JSON request for a bridge shunt calibration. The constructor converts the model's
 * shunt settings to driver values, and the Parameters property carries them as a JSON string
 * nested inside the outer request, which is parsed back into ShuntCalibrationParameters when set.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [JsonObject(MemberSerialization.OptOut)]
    internal class ShuntCalibrationRequestJsonConfiguration : CalibrationRequestJsonConfiguration
    {
        public ShuntCalibrationRequestJsonConfiguration(IEnumerable<string> channels, CalibrationRequestOperation operation, double shuntResistance, ShuntElementLocation shuntLocation, ShuntCalibrationSource shuntSource, ulong samplesPerChannel, double timeout)
            : base(channels, operation)
        {
            _calibrationParameters = new ShuntCalibrationParameters(shuntResistance, shuntLocation, shuntSource, samplesPerChannel, timeout);
        }

        /// <summary>
        /// Formatting.None makes the nested object a compact single-line string.
        /// </summary>
        public override string Parameters
        {
            get { return JsonConvert.SerializeObject(_calibrationParameters, Formatting.None); }
            set { _calibrationParameters = JsonConvert.DeserializeObject<ShuntCalibrationParameters>(value, SerializerSettings); }
        }

        /// <summary>
        /// Private, so opt-out serialization skips it; its contents reach the JSON only through
        /// Parameters.
        /// </summary>
        private ShuntCalibrationParameters _calibrationParameters;
    }

    [JsonObject(MemberSerialization.OptOut)]
    internal class ShuntCalibrationParameters
    {
        public ShuntCalibrationParameters(double shuntResistance, ShuntElementLocation shuntLocation, ShuntCalibrationSource shuntSource, ulong samplesPerChannel, double timeout)
        {
            ShuntResistance = shuntResistance;
            // Location is mapped from the model enum to the driver enum of the same name.
            ShuntLocation = BridgeInputModel.ShuntElementLocationConverter.ConvertValueToDriver(shuntLocation);
            // One model shunt source feeds two driver settings, the selection and the source, each
            // through its own converter.
            ShuntSelect = BridgeInputModel.ShuntCalSelectConverter.ConvertValueToDriver(shuntSource);
            ShuntSource = BridgeInputModel.ShuntCalSourceConverter.ConvertValueToDriver(shuntSource);
            SamplesPerChannel = samplesPerChannel;
            Timeout = timeout;
        }

        public double ShuntResistance { get; set; }
        public NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation ShuntLocation { get; set; }
        public ShuntCalSelect ShuntSelect { get; set; }
        public BridgeShuntCalSource ShuntSource { get; set; }
        public ulong SamplesPerChannel { get; set; }
        public double Timeout { get; set; }
    }
}
