using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// Same wire shape as the connected body, including the camelCase "orgId" key.
    /// </summary>
    public class SystemsManagementMinionDisconnectedBroadcastBody
    {
        /// <summary>
        /// Disconnected system ID
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// The organization (set by the minion installation) of the minion that disconnected
        /// </summary>
        [Newtonsoft.Json.JsonProperty("orgId")]
        public string OrgId { get; set; }
    }
}
