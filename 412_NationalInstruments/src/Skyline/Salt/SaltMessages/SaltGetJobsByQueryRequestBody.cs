using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.SaltObjects;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Defines the body of the <see cref="SaltGetJobsByQueryRequest"/> message
    /// </summary>
    public class SaltGetJobsByQueryRequestBody
    {
        /// <summary>
        /// Request data for getting all jobs by query
        /// </summary>
        [JsonProperty("requestData")]
        public QueryRequestData RequestData { get; set; }
    }
}
