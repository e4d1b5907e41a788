using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// System Group to create
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class CreateGroupRequest
    {
        /// <summary>
        /// Systems to be included in the group
        /// </summary>
        [JsonProperty("systems")]
        public List<string> Systems { get; set; }
    
        /// <summary>
        /// The name of the group
        /// </summary>
        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }
    
    }
}
