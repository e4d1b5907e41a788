/*
 * JSON models for a key-listing response: status_code plus a result object whose four maps group
 * minion keys by state.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Salt.Core.Sms.Model
{
    public class SystemsKeysResponseModel
    {
        // This will automatically be deserialized
        [JsonProperty("status_code")]
        public int StatusCode { get; set; }

        [JsonProperty("result")]
        public SystemsKeysResultModel SystemKeysResultModel { get; set; }
    }

    public class SystemsKeysResultModel
    {
        [JsonProperty("minions_pre")]
        public Dictionary<string, string> MinionsPending { get; set; }

        [JsonProperty("minions_denied")]
        public Dictionary<string, string> MinionsDenied { get; set; }

        /// <summary>
        /// The plain "minions" key holds the approved set.
        /// </summary>
        [JsonProperty("minions")]
        public Dictionary<string, string> MinionsApproved { get; set; }

        [JsonProperty("minions_rejected")]
        public Dictionary<string, string> MinionsRejected { get; set; }
    }
}
