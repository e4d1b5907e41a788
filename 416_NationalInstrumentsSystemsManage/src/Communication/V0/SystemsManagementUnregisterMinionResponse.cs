/*
 * Reply to an unregister request, serialized as "status_code" and "result"; the handler fills both
 * on success and only the status code on an invalid argument.
 */
using System.Text.Json.Serialization;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.V0
{
    public class SystemsManagementUnregisterMinionResponse
    {
        [JsonPropertyName("status_code")]
        public int StatusCode { get; set; }

        [JsonPropertyName("result")]
        public UnregisterMinionData Result { get; set; }
    }
}
