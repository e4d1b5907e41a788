using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// JSON body of the registration-progress broadcast; the snake_case JsonProperty names are the
    /// wire format and must not change.
    /// </summary>
    public class SystemsManagementRegistrationProgressBroadcastBody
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

        /// <summary>
        /// RequestId is a unique identifier for this specific registration request.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("request_id")]
        public string RequestId { get; set; }

        /// <summary>
        /// Request includes the details of the registration request that is being indicated with this broadcast
        /// </summary>
        [Newtonsoft.Json.JsonProperty("request")]
        public RegisterMinionData Request { get; set; }
    }
}
