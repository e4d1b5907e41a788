using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Model for identifying system configurations
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class SystemConfiguration
    {
        /// <summary>
        /// Feeds that are allowed to use during package availability queries
        /// </summary>
        [JsonProperty("feedUris", Required = Required.Always)]
        public List<string> FeedUris { get; set; }
    
        /// <summary>
        /// Operating system architectures to use during package availability queries
        /// </summary>
        [JsonProperty("osArchitectures")]
        public List<string> OsArchitectures { get; set; }
    
    }
}
