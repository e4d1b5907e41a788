/*
 * Defines the JSON body of a strategy lookup reply: the strategy under the key
 * "notificationStrategy".
 */
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    public class NotificationGetNotificationStrategyResponseBody
    {
        [JsonProperty("notificationStrategy")]
        public NotificationStrategy NotificationStrategy { get; set; }
    }
}
