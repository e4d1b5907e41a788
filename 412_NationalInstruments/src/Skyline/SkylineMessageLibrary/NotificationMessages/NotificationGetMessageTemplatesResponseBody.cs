using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    public class NotificationGetMessageTemplatesResponseBody
    {
        /// <summary>
        /// Wire name "messageTemplates"; null when the reply carries only an error.
        /// </summary>
        [JsonProperty("messageTemplates")]
        public List<MessageTemplate> MessageTemplates { get; set; }
    }
}
