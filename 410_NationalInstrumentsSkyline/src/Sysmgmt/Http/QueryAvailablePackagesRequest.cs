using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Filter criteria to narrow down available packages that are returned
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class QueryAvailablePackagesRequest
    {
        /// <summary>
        /// Indicates whether duplicate packages will be returned or will be consolidated without duplicates.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [JsonProperty("returnDuplicates", DefaultValueHandling = DefaultValueHandling.Populate)]
        public bool ReturnDuplicates { get; set; } = false;

        /// <summary>
        /// System configurations indentifying the architecture and available feeds the package you are querying must be available on.
        /// </summary>
        [JsonProperty("systemConfigurations", Required = Required.Always)]
        public List<SystemConfiguration> SystemConfigurations { get; set; }
    }
}
