using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// The summary of all systems in Axiom
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class ManagedSystemsSummary
    {
        /// <summary>
        /// The number of systems currently connected
        /// </summary>
        [JsonProperty("connectedCount", Required = Required.Always)]
        public long ConnectedCount { get; set; }
    
        /// <summary>
        /// The number of systems currently disconnected
        /// </summary>
        [JsonProperty("disconnectedCount", Required = Required.Always)]
        public long DisconnectedCount { get; set; }
    
    }
}
