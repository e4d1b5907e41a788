using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// JSON body of the minion-connected broadcast; note the camelCase "orgId" key, unlike the
    /// snake_case keys elsewhere.
    /// </summary>
    public class SystemsManagementMinionConnectedBroadcastBody
    {
        /// <summary>
        /// Connected system ID
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// The organization (set by the minion installation) of the minion that connected
        /// </summary>
        [Newtonsoft.Json.JsonProperty("orgId")]
        public string OrgId { get; set; }
    }
}
