/*
 * Holds an address group that Newtonsoft.Json reads from and writes to JSON, and gives it value
 * equality. Equals compares Id, DisplayName, InterpretingServiceName, Properties and Fields.
 * ReferencingNotificationStrategies is not compared, so two groups that differ only there are
 * equal. GetHashCode uses Id alone, which stays consistent with Equals because equal groups always
 * have equal Ids.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    public class AddressGroup
    {

        #region Constructor

        /// <summary>
        /// Newtonsoft.Json uses this parameterless constructor when deserializing, so any member
        /// missing from the JSON stays null.
        /// </summary>
        [JsonConstructor]
        public AddressGroup()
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
        public Dictionary<string, List<string>> Fields { get; set; }

        [JsonProperty("referencingNotificationStrategies")]
        public List<string> ReferencingNotificationStrategies { get; set; }

        #endregion

        #region Constructor Used for Test

        /// <summary>
        /// Id and Properties are left null, while ReferencingNotificationStrategies starts as an
        /// empty list rather than null.
        /// </summary>
        public AddressGroup(string interpretingServiceName, string displayName, Dictionary<string, List<string>> fields)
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
            // Because exact runtime types are compared, an instance of a derived type never equals
            // an AddressGroup, even when every field matches.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            var otherAddressGroup = (AddressGroup)obj;
            return Equals(otherAddressGroup.Id, Id)
                && Equals(otherAddressGroup.DisplayName, DisplayName)
                && Equals(otherAddressGroup.InterpretingServiceName, InterpretingServiceName)
                && DictionaryExtension.DictionaryEqual(Properties, otherAddressGroup.Properties)
                && FieldsEqual(otherAddressGroup.Fields);
        }

        public override int GetHashCode()
        {
            return Id != null ? Id.GetHashCode() : 0;
        }

        private bool FieldsEqual(Dictionary<string, List<string>> otherFields)
        {
            // If either map is null, the result is true only when both are null.
            if (Fields == null || otherFields == null)
            {
                return Fields == otherFields;
            }
            // The count check and the per-key lookup work together. For example, {a,b} against
            // {a,c} passes the count check but fails when the lookup for b misses.
            if (Fields.Keys.Count != otherFields.Keys.Count)
            {
                return false;
            }
            foreach (var keyvalue in Fields)
            {
                List<string> otherList;
                if (!otherFields.TryGetValue(keyvalue.Key, out otherList))
                {
                    return false;
                }
                // Each list must match in both order and content: ["a","b"] is not equal to
                // ["b","a"]. A null list equals only another null list.
                if (keyvalue.Value != otherList && (keyvalue.Value == null || otherList == null || !keyvalue.Value.SequenceEqual(otherList)))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

    }
}
