/*
 * Defines the JSON body of a template lookup: the requested ids under the key "ids".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    public class NotificationGetMessageTemplatesRequestBody
    {
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }
    }
}
