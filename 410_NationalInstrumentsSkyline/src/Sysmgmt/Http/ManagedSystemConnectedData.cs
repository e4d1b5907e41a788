using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.CodeDom.Compiler;
using NationalInstruments.Skyline.Salt.SaltObjects;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Details about the current connection of a managed system
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class ManagedSystemConnectedData
    {
        /// <summary>
        /// The current connection state of the managed system
        /// </summary>
        [JsonProperty("state", Required = Required.Always)]
        public ManagedSystemState State { get; set; }
    
    }
}
