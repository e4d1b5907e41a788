using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Salt Remove Groups request message body.
    /// </summary>
    public class SaltRemoveGroupsRequestBody
    {
        /// <summary>
        /// Request data for the Remove Groups request.
        /// </summary>
        [JsonProperty("requestData")]
        public SaltObjects.RemoveGroupsRequestData RequestData { get; set; }
    }
}
