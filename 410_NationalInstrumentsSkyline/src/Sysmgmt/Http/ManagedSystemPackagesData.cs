using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Packages on a system
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class ManagedSystemPackagesData
    {
        /// <summary>
        /// The timestamp the data was last read in the OS extension and transferred to Axiom
        /// </summary>
        [JsonProperty("lastUpdatedTimestamp", Required = Required.Always)]
        public DateTime LastUpdatedTimestamp { get; set; }
    
        /// <summary>
        /// The packages on the system formatted as &lt;name=[data]&gt;
        /// </summary>
        [JsonProperty("data", Required = Required.Always)]
        public Dictionary<string,Dictionary<string,object>> Data { get; set; }
    
    }
}
