/*
 * Carries one user data item to create or update: each property maps to a camel-case JSON key
 * through Newtonsoft.Json attributes, and Value is typed object, so it can hold any JSON value.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages
{
    using Newtonsoft.Json;

    public class CreateOrUpdateUserDataItem
    {
        [JsonConstructor]
        public CreateOrUpdateUserDataItem()
        {
        }

        [JsonProperty("application")]
        public string Application { get; set; }

        [JsonProperty("user")]
        public string User { get; set; }

        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("value")]
        public object Value { get; set; }

        /// <summary>
        /// Both nullable fields stay null when the caller does not set them.
        /// </summary>
        [JsonProperty("visibleToOthers")]
        public bool? VisibleToOthers { get; set; }

        [JsonProperty("expectedRevision")]
        public long? ExpectedRevision { get; set; }
    }
}
