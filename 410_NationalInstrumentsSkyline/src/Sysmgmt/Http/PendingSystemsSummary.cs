using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Summary of pending system count
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class PendingSystemsSummary
    {
        /// <summary>
        /// Amount of pending systems in Axiom
        /// </summary>
        [JsonProperty("pendingCount", Required = Required.Always)]
        public long PendingCount { get; set; }
    
    }
}
