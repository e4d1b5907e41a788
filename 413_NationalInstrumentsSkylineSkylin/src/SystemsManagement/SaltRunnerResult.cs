using Newtonsoft.Json;
using System;

namespace NationalInstruments.Skyline.SkylineUtilities.SystemsManagement
{
    /// <summary>
    /// Salt runner result for embedded structures
    /// </summary>
    public class SaltRunnerResult
    {
        /// <summary>
        /// Name of the salt function being requested
        /// </summary>
        [JsonProperty("fun", Required = Required.Always)]
        public string Function { get; set; }

        /// <summary>
        /// Function arguments being passed along
        /// </summary>
        [JsonProperty("arg")]
        public Object[] Arguments { get; set; }

        /// <summary>
        /// json string of a SkylineResponse object
        /// </summary>
        [JsonProperty("result", Required = Required.Always)]
        public string SerializedOutputData { get; set; }


    }
}
