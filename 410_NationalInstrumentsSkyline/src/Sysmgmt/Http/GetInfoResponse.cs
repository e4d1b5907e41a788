using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Get system information response
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class GetInfoResponse
    {
        /// <summary>
        /// attempted request
        /// </summary>
        [JsonProperty("request", Required = Required.Always)]
        public GetInfoResponseRequest Request { get; set; }
    
        /// <summary>
        /// System information
        /// </summary>
        [JsonProperty("result")]
        public SystemInfo Result { get; set; }
    
        /// <summary>
        /// HTTP status code that corresponds to the underlying message body
        /// </summary>
        [JsonProperty("statusCode", Required = Required.Always)]
        public string StatusCode { get; set; }
    
    }
}
