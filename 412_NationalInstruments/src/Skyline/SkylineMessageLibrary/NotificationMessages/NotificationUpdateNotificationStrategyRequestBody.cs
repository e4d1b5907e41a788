/*
 * Defines the JSON body of a strategy update: the target id, an Updates object, the display name,
 * the description, string properties and notification configurations, each under its camel-case
 * key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    public class NotificationUpdateNotificationStrategyRequestBody
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("updates")]
        public Updates Updates { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// This dictionary type limits both keys and values to strings.
        /// </summary>
        [JsonProperty("properties")]
        public Dictionary<string, string> Properties { get; set; }

        [JsonProperty("notificationConfigurations")]
        public List<NotificationConfiguration> NotificationConfigurations { get; set; }
    }
}
