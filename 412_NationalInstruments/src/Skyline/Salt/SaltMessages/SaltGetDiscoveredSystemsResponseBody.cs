using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Response Message body definition
    /// </summary>
    public class SaltGetDiscoveredSystemsResponseBody
    {
        /// <summary>
        /// Response data
        /// </summary>
        [JsonProperty("responseData")]
        public GetDiscoveredSystemsResponseData ResponseData { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }
}
