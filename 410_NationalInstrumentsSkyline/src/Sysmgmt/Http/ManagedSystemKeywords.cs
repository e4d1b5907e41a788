using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Keyword metadata from SaltStack
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class ManagedSystemKeywords
    {
        /// <summary>
        /// The timestamp the data was last read in the OS extension and transferred to Axiom
        /// </summary>
        [JsonProperty("lastUpdatedTimestamp", Required = Required.Always)]
        public DateTime LastUpdatedTimestamp { get; set; }
    
        /// <summary>
        /// Keywords returned from the SaltStack config system.keywords
        /// </summary>
        [JsonProperty("data", Required = Required.Always)]
        public List<string> Data { get; set; }
    
    }
}
