using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Group information
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class GroupInfo
    {
        /// <summary>
        /// The unique identifier of the group
        /// </summary>
        [JsonProperty("gid", Required = Required.Always)]
        public string Gid { get; set; }
    
        /// <summary>
        /// The name of the group
        /// </summary>
        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }
    
        /// <summary>
        /// The timestamp the data was last read in the OS extension and transferred to Axiom
        /// </summary>
        [JsonProperty("lastUpdatedTimestamp", Required = Required.Always)]
        public DateTime LastUpdatedTimestamp { get; set; }
    
    }
}
