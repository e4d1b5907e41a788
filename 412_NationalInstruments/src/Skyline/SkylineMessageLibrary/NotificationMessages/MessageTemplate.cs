/*
 * Holds a message template that Newtonsoft.Json reads from and writes to JSON, with value
 * equality. It has the same shape as an address group except that each field holds one string
 * instead of a list. Equality covers Id, DisplayName, InterpretingServiceName, Properties and
 * Fields but not ReferencingNotificationStrategies. The hash uses Id alone, so equal templates
 * always hash alike.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    public class MessageTemplate
    {

        #region Constructor

        /// <summary>
        /// Newtonsoft.Json calls this constructor on deserialization, and members absent from the
        /// JSON stay null.
        /// </summary>
        [JsonConstructor]
        public MessageTemplate()
        {
        }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("interpretingServiceName")]
        public string InterpretingServiceName { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("properties")]
        public Dictionary<string, string> Properties { get; set; }

        [JsonProperty("fields")]
        public Dictionary<string, string> Fields { get; set; }

        [JsonProperty("referencingNotificationStrategies")]
        public List<string> ReferencingNotificationStrategies { get; set; }

        #endregion

        #region Constructor Used for Test

        /// <summary>
        /// Id and Properties stay null, while the strategy list starts out empty rather than null.
        /// </summary>
        public MessageTemplate(string interpretingServiceName, string displayName, Dictionary<string, string> fields)
        {
            InterpretingServiceName = interpretingServiceName;
            DisplayName = displayName;
            Fields = fields;
            ReferencingNotificationStrategies = new List<string>();
        }

        #endregion

        #region Equality

        public override bool Equals(object obj)
        {
            // Comparing exact runtime types means an object of a derived type is never equal to a
            // MessageTemplate.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            var otherMessageTemplate = (MessageTemplate)obj;
            return Equals(otherMessageTemplate.Id, Id)
                && Equals(otherMessageTemplate.DisplayName, DisplayName)
                && Equals(otherMessageTemplate.InterpretingServiceName, InterpretingServiceName)
                && DictionaryExtension.DictionaryEqual(Properties, otherMessageTemplate.Properties)
                && FieldsEqual(otherMessageTemplate.Fields);
        }

        public override int GetHashCode()
        {
            return Id != null ? Id.GetHashCode() : 0;
        }

        private bool FieldsEqual(Dictionary<string, string> otherFields)
        {
            // Two null maps are equal, and one null map never equals a non-null one, even if that
            // one is empty.
            if (Fields == null || otherFields == null)
            {
                return Fields == otherFields;
            }
            if (Fields.Keys.Count != otherFields.Keys.Count)
            {
                return false;
            }
            foreach (var keyvalue in Fields)
            {
                string otherValue;
                if (!otherFields.TryGetValue(keyvalue.Key, out otherValue))
                {
                    return false;
                }
                // Static string.Equals is ordinal and case-sensitive and treats two nulls as
                // equal. So {"to":"A"} does not equal {"to":"a"}, but {"to":null} equals
                // {"to":null}.
                if (!string.Equals(keyvalue.Value, otherValue))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

    }
}
