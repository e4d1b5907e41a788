using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// UNIX group metadata for a managed system
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class ManagedSystemGroups
    {
        /// <summary>
        /// The timestamp the data was last read in the OS extension and transferred to Axiom
        /// </summary>
        [JsonProperty("lastUpdatedTimestamp", Required = Required.Always)]
        public DateTime LastUpdatedTimestamp { get; set; }
    
        /// <summary>
        /// Groups returned from the UNIX getent command
        /// </summary>
        [JsonProperty("data", Required = Required.Always)]
        public List<string> Data { get; set; }
    
    }
}
