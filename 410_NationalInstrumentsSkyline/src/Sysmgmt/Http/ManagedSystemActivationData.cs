using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// The activation state of the managed system (driver software) and information about the OS extension activating it
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class ManagedSystemActivationData
    {
        /// <summary>
        /// The activation state of the managed system
        /// </summary>
        [JsonProperty("activated", Required = Required.Always)]
        public bool Activated { get; set; }
    
        /// <summary>
        /// The license name used to activate the managed system
        /// </summary>
        [JsonProperty("licenseName")]
        public string LicenseName { get; set; }
    
        /// <summary>
        /// The license version used to activate the managed system
        /// </summary>
        [JsonProperty("licenseVersion")]
        public string LicenseVersion { get; set; }
    
    }
}
