/*
 * Parameter bag for an offset-null calibration request; under opt-out serialization Json.NET
 * writes both samples per channel and timeout.
 */
using Newtonsoft.Json;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [JsonObject(MemberSerialization.OptOut)]
    internal class OffsetNullCalibrationParameters
    {
        public OffsetNullCalibrationParameters(ulong samplesPerChannel, double timeout)
        {
            SamplesPerChannel = samplesPerChannel;
            Timeout = timeout;
        }

        public ulong SamplesPerChannel { get;set; }

        public double Timeout { get;set; }
    }  
}
