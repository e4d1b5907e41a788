using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Filter criteria to narrow down system Ids that are returned
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class QuerySystemsRequest
    {
        /// <summary>
        /// Skip first items of sequence based on filter and orderBy (if specified)
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [JsonProperty("skip", DefaultValueHandling = DefaultValueHandling.Populate)]
        public long Skip { get; set; }
    
        /// <summary>
        /// Take first items of sequence based on filter and orderBy (if specified)
        /// </summary>
        [JsonProperty("take")]
        public long? Take { get; set; }
    
        /// <summary>
        /// Filter is a string query following MongoDb format
        /// </summary>
        [JsonProperty("filter")]
        public string Filter { get; set; }
    
        /// <summary>
        /// Specify which fields of the entry should be returned. Use a colon separated list to return multiple fields. Example: name:status
        /// </summary>
        [JsonProperty("projection")]
        public string Projection { get; set; }
    
        /// <summary>
        /// Orders the response by the field -- if no direction is specified, results will be returned in ascending order. Example: field1:desc
        /// </summary>
        [JsonProperty("orderBy")]
        public string OrderBy { get; set; }
    
    }
}
