using NationalInstruments.Skyline.SkylineUtilities.WebServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Failed unregister request
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class FailedUnregisterRequest
    {
        /// <summary>
        /// System id
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the group error.
        /// </summary>
        [JsonProperty("error")]
        public HttpError Error { get; set; }
    }
}
