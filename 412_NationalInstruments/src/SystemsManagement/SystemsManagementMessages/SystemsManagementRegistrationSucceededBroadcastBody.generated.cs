using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// JSON body of the registration-succeeded broadcast; the JsonProperty names are the wire
    /// format and must match the other end.
    /// </summary>
    public class SystemsManagementRegistrationSucceededBroadcastBody
    {
        /// <summary>
        /// Request ID
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// The HTTP-style status code indicating the status of the registration, where 200 indicates the registration succeeded. Will not be 202 because that is just indicative of the progress.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("status_code")]
        public int StatusCode { get; set; }
    }
}
