/*
 * Links an address group and a message template by id, optionally carries embedded copies of both,
 * and compares configurations by value. Equals checks both ids and IsExpanded, then compares the
 * embedded objects through their own Equals overrides. The hash mixes only the ids and IsExpanded.
 */
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    public class NotificationConfiguration
    {

        #region Constructor

        [JsonConstructor]
        public NotificationConfiguration()
        {
        }

        [JsonProperty("addressGroupId")]
        public string AddressGroupId { get; set; }

        [JsonProperty("messageTemplateId")]
        public string MessageTemplateId { get; set; }

        [JsonProperty("isExpanded")]
        public bool IsExpanded { get; set; }

        #endregion

        #region Optional Fields on AddressGroup and MessageTemplate

        /// <summary>
        /// This may be null. The static object.Equals call in Equals treats two nulls as equal and
        /// otherwise defers to AddressGroup.Equals.
        /// </summary>
        [JsonProperty("addressGroup")]
        public AddressGroup AddressGroup { get; set; }

        [JsonProperty("messageTemplate")]
        public MessageTemplate MessageTemplate { get; set; }

        #endregion

        #region Equality

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            var otherConfiguration = (NotificationConfiguration)obj;
            return Equals(AddressGroupId, otherConfiguration.AddressGroupId)
                   && Equals(MessageTemplateId, otherConfiguration.MessageTemplateId)
                   && Equals(IsExpanded, otherConfiguration.IsExpanded)
                   && Equals(AddressGroup, otherConfiguration.AddressGroup)
                   && Equals(MessageTemplate, otherConfiguration.MessageTemplate);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // With both ids null and IsExpanded false, the hash is 17*23*23*23 + 0 = 206839,
                // and IsExpanded true gives 206840. The unchecked block lets larger string hashes
                // wrap instead of throwing on overflow.
                var hash = 17;
                hash = hash * 23 + (AddressGroupId == null ? 0 : AddressGroupId.GetHashCode());
                hash = hash * 23 + (MessageTemplateId == null ? 0 : MessageTemplateId.GetHashCode());
                hash = hash * 23 + IsExpanded.GetHashCode();
                return hash;
            }
        }

        #endregion
    }
}
