/*
 * Parameters for a scaling-and-calibration processing element calibration request: data source,
 * samples per channel and timeout, all written by Json.NET under opt-out serialization.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [JsonObject(MemberSerialization.OptOut)]
    internal class ScalingAndCalibrationPECalibrationParameters
    {
        public ScalingAndCalibrationPECalibrationParameters(CalibrationDataSource dataSource, ulong samplesPerChannel, double timeout)
        {
            DataSource = dataSource;
            SamplesPerChannel = samplesPerChannel;
            Timeout = timeout;
        }

        /// <summary>
        /// The data source is written as its enum name, not its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public CalibrationDataSource DataSource { get;set; }

        public ulong SamplesPerChannel { get;set; }

        public double Timeout { get;set; }
    }
}
