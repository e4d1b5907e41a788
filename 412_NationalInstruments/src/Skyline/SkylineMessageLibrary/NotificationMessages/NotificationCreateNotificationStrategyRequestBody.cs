/*
 * Defines the JSON body of a create-strategy request: one strategy under the key
 * "notificationStrategy".
 */
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    public class NotificationCreateNotificationStrategyRequestBody
    {
        [JsonProperty("notificationStrategy")]
        public NotificationStrategy NotificationStrategy { get; set; }
    }
}
