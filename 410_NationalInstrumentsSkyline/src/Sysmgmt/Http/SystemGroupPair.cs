using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Pair of system ID and group ID for a groups request
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class SystemGroupPair
    {
        /// <summary>
        /// The ID of the system
        /// </summary>
        [JsonProperty("id", Required = Required.Always)]
        public string Id { get; set; }
    
        /// <summary>
        /// The ID of the group
        /// </summary>
        [JsonProperty("gid", Required = Required.Always)]
        public string Gid { get; set; }
    
    }
}
