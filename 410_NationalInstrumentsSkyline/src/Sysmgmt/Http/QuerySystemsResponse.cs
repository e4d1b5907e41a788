using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Response to query systems request
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class QuerySystemsResponse
    {
        /// <summary>
        /// Array of systems
        /// </summary>
        [JsonProperty("data", Required = Required.Always)]
        public List<object> Data { get; set; }
    
        /// <summary>
        /// Count is the total number of items available based on filter, regardless of skip/take values
        /// </summary>
        [JsonProperty("count", Required = Required.Always)]
        public long Count { get; set; }
    
    }
}
