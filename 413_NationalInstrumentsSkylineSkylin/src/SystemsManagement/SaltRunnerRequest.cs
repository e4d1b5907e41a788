using System;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineUtilities.SystemsManagement
{
    /// <summary>
    /// Salt runner request for embedded structures
    /// </summary>
    public class SaltRunnerRequest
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
    }
}
