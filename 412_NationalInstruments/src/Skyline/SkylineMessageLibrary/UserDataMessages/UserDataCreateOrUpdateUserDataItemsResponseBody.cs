/*
 * Splits a result into succeeded entries, typed as full UserDataItem records, and failed entries,
 * typed as the input CreateOrUpdateUserDataItem, with one ErrorEntry for errors.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages
{
    using System.Collections.Generic;

    using Newtonsoft.Json;

    public class UserDataCreateOrUpdateUserDataItemsResponseBody
    {
        [JsonProperty("succeeded")]
        public List<UserDataItem> Succeeded { get; set; }

        [JsonProperty("failed")]
        public List<CreateOrUpdateUserDataItem> Failed { get; set; }

        [JsonProperty("errors")]
        public ErrorEntry Errors { get; set; }
    }
}
