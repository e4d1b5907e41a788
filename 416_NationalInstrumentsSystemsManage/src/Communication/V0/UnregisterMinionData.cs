/*
 * Payload of a successful unregister reply: the facade's job id as "jid" and the removed system
 * ids as "removed_ids".
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.V0
{
    public class UnregisterMinionData
    {
        [JsonPropertyName("jid")]
        public string Jid { get; set; }

        [JsonPropertyName("removed_ids")]
        public List<string> RemovedIds { get; set; }
    }
}
