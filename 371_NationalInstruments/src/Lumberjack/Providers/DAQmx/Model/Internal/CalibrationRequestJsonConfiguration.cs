using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    // Written new (declared in no file): the base of the calibration requests JsonCalibrationRequestBuilder compiles
    // (offset-null, shunt, scaling-and-calibration); each request carries its own parameters as nested JSON text.

    /// <summary>
    /// One calibration request: the channels, the operation and the request's parameters; its text is the request as JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    internal abstract class CalibrationRequestJsonConfiguration
    {
        protected static readonly JsonSerializerSettings SerializerSettings = new JsonSerializerSettings();

        protected CalibrationRequestJsonConfiguration(IEnumerable<string> channels, CalibrationRequestOperation operation)
        {
            Channels = channels.ToList();
            Operation = operation;
        }

        public List<string> Channels { get; set; }

        public CalibrationRequestOperation Operation { get; set; }

        public abstract string Parameters { get; set; }

        public override string ToString() => JsonConvert.SerializeObject(this, SerializerSettings);
    }
}
