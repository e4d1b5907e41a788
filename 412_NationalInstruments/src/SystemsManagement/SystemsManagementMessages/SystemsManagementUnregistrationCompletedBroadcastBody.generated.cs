using System.Collections.Generic;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// JSON body of the unregistration-completed broadcast; a missing "ids" field deserializes to
    /// null, not an empty list.
    /// </summary>
    public class SystemsManagementUnregistrationCompletedBroadcastBody
    {
        /// <summary>
        /// The IDs of the systems that were terminated
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ids")]
        public List<string> Ids { get; set; }

        /// <summary>
        /// The HTTP-style status code indicating the status of the unregistration, where 200 indicates the unregistration succeeded. Will not be 202 because this event is only generated when the termination is complete.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("status_code")]
        public int StatusCode { get; set; }
    }
}
