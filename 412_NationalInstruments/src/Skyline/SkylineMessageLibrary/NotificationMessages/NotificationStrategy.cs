/*
 * Holds a notification strategy, meaning a named list of notification configurations, that
 * Newtonsoft.Json reads from and writes to JSON, with value equality. Equals compares Id,
 * DisplayName, Description, Properties and the configuration list. GetHashCode uses Id alone, so
 * strategies that are equal always share a hash.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    public class NotificationStrategy
    {
        #region Constructor

        /// <summary>
        /// Newtonsoft.Json uses this constructor, and any member absent from the JSON stays null.
        /// </summary>
        [JsonConstructor]
        public NotificationStrategy()
        {
        }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("properties")]
        public Dictionary<string, string> Properties { get; set; }

        [JsonProperty("notificationConfigurations")]
        public List<NotificationConfiguration> NotificationConfigurations { get; set; }

        #endregion

        #region Equality

        public override bool Equals(object obj)
        {
            // Only objects of exactly this runtime type can compare equal.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            var otherNotificationStrategy = (NotificationStrategy)obj;
            return Equals(Id, otherNotificationStrategy.Id)
                && Equals(otherNotificationStrategy.DisplayName, DisplayName)
                && Equals(otherNotificationStrategy.Description, Description)
                && DictionaryExtension.DictionaryEqual(Properties, otherNotificationStrategy.Properties)
                && NotificationConfigurationsEqual(otherNotificationStrategy.NotificationConfigurations);
        }

        public override int GetHashCode()
        {
            return Id != null ? Id.GetHashCode() : 0;
        }

        private bool NotificationConfigurationsEqual(List<NotificationConfiguration> otherNotificationConfigurations)
        {
            // A null list equals only another null list, never an empty one.
            if (NotificationConfigurations == null || otherNotificationConfigurations == null)
            {
                return NotificationConfigurations == otherNotificationConfigurations;
            }
            // SequenceEqual calls NotificationConfiguration.Equals pairwise, so order matters.
            // [A,B] does not equal [B,A], and lists of different lengths are never equal.
            return NotificationConfigurations.SequenceEqual(otherNotificationConfigurations);
        }

        #endregion

    }
}
