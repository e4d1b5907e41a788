/*
 * Names one field to sort user data items by; OrderByDescending is a plain bool, so a missing key
 * means false.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages
{
    using Newtonsoft.Json;

    public class UserDataItemSortDefinition
    {
        [JsonConstructor]
        public UserDataItemSortDefinition()
        {
        }

        [JsonProperty("field")]
        public UserDataItemSortField Field { get; set; }

        [JsonProperty("orderByDescending")]
        public bool OrderByDescending { get; set; }
    }
}
