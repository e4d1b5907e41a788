/*
 * Defines the JSON shape of a create-strategy reply: one strategy object under the key
 * "notificationStrategy".
 */
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    public class NotificationCreateNotificationStrategyResponseBody
    {
        [JsonProperty("notificationStrategy")]
        public NotificationStrategy NotificationStrategy { get; set; }
    }
}
