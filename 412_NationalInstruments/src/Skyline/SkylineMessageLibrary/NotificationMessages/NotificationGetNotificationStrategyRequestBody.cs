/*
 * Defines the JSON body of a strategy lookup: the strategy id under "id" and the expansion flag
 * under "expandNotificationConfigurations".
 */
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    public class NotificationGetNotificationStrategyRequestBody
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("expandNotificationConfigurations")]
        public bool ExpandNotificationConfigurations { get; set; }
    }
}
