/*
 * Response body that carries a single address group under the JSON key "addressGroup".
 */
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    public class NotificationGetAddressGroupResponseBody
    {
        [JsonProperty("addressGroup")]
        public AddressGroup AddressGroup { get; set; }
    }
}
