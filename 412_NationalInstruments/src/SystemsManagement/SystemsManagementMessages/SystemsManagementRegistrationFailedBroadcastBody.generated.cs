using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// JSON body of the registration-failed broadcast; there is no id field, so failures are
    /// matched only by request_id.
    /// </summary>
    public class SystemsManagementRegistrationFailedBroadcastBody
    {
        /// <summary>
        /// The HTTP-style status code indicating the status of the registration, where values other than 200 or 202 indicate fatal errors.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("status_code")]
        public int StatusCode { get; set; }

        /// <summary>
        /// RequestId is a unique identifier for this specific registration request.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("request_id")]
        public string RequestId { get; set; }

        /// <summary>
        /// Request includes the details of the registration request that failed
        /// </summary>
        [Newtonsoft.Json.JsonProperty("request")]
        public RegisterMinionData Request { get; set; }
    }
}
