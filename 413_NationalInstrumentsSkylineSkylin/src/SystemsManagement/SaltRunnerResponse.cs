using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineUtilities.SystemsManagement
{
    /// <summary>
    /// Salt Runner Response which wraps standard respnse data
    /// </summary>
    public class SaltRunnerResponse
    {
        /// <summary>
        /// Status code
        /// </summary>
        [JsonProperty("status_code", Required = Required.Always)]
        public int StatusCode { get; set; }

        /// <summary>
        /// Function result
        /// </summary>
        [JsonProperty("result", Required = Required.Always)]
        public SaltRunnerResult Result { get; set; }

        /// <summary>
        /// Parameterless constructor used by Json.NET when deserializing.
        /// </summary>
        [JsonConstructor]
        public SaltRunnerResponse()
        {
        }

        /// <summary>
        /// Carries only a status code. Result stays null.
        /// </summary>
        internal SaltRunnerResponse(int errorCode)
        {
            StatusCode = errorCode;
        }
    }
}
