using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Summary of system discovery process
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class DiscoveredSystemsSummary
    {
        /// <summary>
        /// Amount of systems that were discovered during this discovery call
        /// </summary>
        [JsonProperty("discoveredCount", Required = Required.Always)]
        public long DiscoveredCount { get; set; }
    
    }
}
