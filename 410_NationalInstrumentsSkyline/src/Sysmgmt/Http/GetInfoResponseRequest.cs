using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// attempted request
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class GetInfoResponseRequest
    {
        /// <summary>
        /// Hostname of target system
        /// </summary>
        [JsonProperty("hostname")]
        public string Hostname { get; set; }
    
        /// <summary>
        /// IP address of target system
        /// </summary>
        [JsonProperty("ipAddress")]
        public string IpAddress { get; set; }
    
    }
}
