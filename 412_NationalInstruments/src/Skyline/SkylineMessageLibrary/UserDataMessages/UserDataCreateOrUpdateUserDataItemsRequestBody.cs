/*
 * Holds the items list that the request serializes as its whole JSON body, under the key items.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages
{
    using System.Collections.Generic;

    using Newtonsoft.Json;

    public class UserDataCreateOrUpdateUserDataItemsRequestBody
    {
        [JsonProperty("items")]
        public List<CreateOrUpdateUserDataItem> Items { get; set; }
    }
}
