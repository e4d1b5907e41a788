using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// The summary of all jobs on systems
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class JobsSummary
    {
        /// <summary>
        /// The number of currently active jobs
        /// </summary>
        [JsonProperty("activeCount", Required = Required.Always)]
        public long ActiveCount { get; set; }
    
        /// <summary>
        /// The number of failed jobs for today
        /// </summary>
        [JsonProperty("failedCount", Required = Required.Always)]
        public long FailedCount { get; set; }
    
        /// <summary>
        /// The number of succeeded jobs for today
        /// </summary>
        [JsonProperty("succeededCount", Required = Required.Always)]
        public long SucceededCount { get; set; }
    
    }
}
