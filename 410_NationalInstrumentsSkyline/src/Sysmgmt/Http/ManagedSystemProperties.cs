using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Information about the OS extension, operating system, Mac address, and host name
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class ManagedSystemProperties
    {
        /// <summary>
        /// The timestamp the data was last read in the OS extension and transferred to Axiom
        /// </summary>
        [JsonProperty("lastUpdatedTimestamp", Required = Required.Always)]
        public DateTime LastUpdatedTimestamp { get; set; }
    
        /// <summary>
        /// The OS extension name, operating system, Mac address, and host name
        /// </summary>
        [JsonProperty("data", Required = Required.Always)]
        public Dictionary<string,string> Data { get; set; }
    
    }
}
