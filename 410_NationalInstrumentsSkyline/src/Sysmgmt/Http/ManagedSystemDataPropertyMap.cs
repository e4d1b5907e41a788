using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Generic map of data corresponding to a map type property
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class ManagedSystemDataPropertyMap
    {
        /// <summary>
        /// The timestamp the data was last read in the OS extension and transferred to Axiom
        /// </summary>
        [JsonProperty("lastUpdatedTimestamp", Required = Required.Always)]
        public DateTime LastUpdatedTimestamp { get; set; }
    
        /// <summary>
        /// Generic data as parsed from the properties file
        /// </summary>
        [JsonProperty("data", Required = Required.Always)]
        public Dictionary<string,object> Data { get; set; }
    
    }
}
