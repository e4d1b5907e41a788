/*
 * Request body for unregistering minions: the target minion ids, bound to the JSON name "tgt",
 * plus Force and Queue flags.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.V0
{
    public class SystemsManagementUnregisterMinionRequest
    {
        [JsonPropertyName("tgt")]
        public IEnumerable<string> Target { get; set; }

        public bool Force { get; set; }

        public bool Queue { get; set; }
    }
}
