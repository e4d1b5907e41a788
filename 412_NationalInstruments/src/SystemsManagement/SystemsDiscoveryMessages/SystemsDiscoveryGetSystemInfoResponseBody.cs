using System.Collections.Generic;
using Newtonsoft.Json;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsDiscoveryMessages
{
    ///<summary>
    /// Body definition for the response to a <see cref="SystemsDiscoveryGetSystemInfoRequest"/>.
    /// Responds with all saved system information (systems no longer used by 2020)
    ///</summary>
    public class SystemsDiscoveryGetSystemInfoResponseBody
    {
        ///<summary>
        /// HTTP status code
        ///</summary>
        [JsonProperty("status_code")]
        public int StatusCode {get; set;}

        ///<summary>
        /// List of system Informations
        ///</summary>
        [JsonProperty("result")]
        public List<SystemInfoResponseData> Result {get; set;}



        ///<summary>
        /// Default constructor (used by Newtonsoft.Json)
        ///</summary>
        public SystemsDiscoveryGetSystemInfoResponseBody()
        {

        }
    }
}
