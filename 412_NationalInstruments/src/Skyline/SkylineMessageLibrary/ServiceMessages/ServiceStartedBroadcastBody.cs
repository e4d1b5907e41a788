using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceMessages
{
    #region Message body
    /// <summary>
    /// Definition of the request message body.
    /// </summary>
    public class ServiceStartedBroadcastBody
    {
        /// <summary>
        /// Service name
        /// </summary>
        [JsonProperty("service")]
        public string Service { get; set; }

        /// <summary>
        /// Address to send a single response message to in order to bring the service live
        /// </summary>
        [JsonProperty("serviceReplyTo")]
        public string ServiceReplyTo { get; set; }
    }
    #endregion
}
