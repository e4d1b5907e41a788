using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// JSON body of the job-completed broadcast; State is a plain int whose meaning is set by the
    /// sender.
    /// </summary>
    public class SystemsManagementJobCompletedBroadcastBody
    {
        /// <summary>
        /// The ID of the system that completed a job
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// The job ID assigned to this job
        /// </summary>
        [Newtonsoft.Json.JsonProperty("jid")]
        public string Jid { get; set; }

        /// <summary>
        /// The state of the job when it completed
        /// </summary>
        [Newtonsoft.Json.JsonProperty("state")]
        public int State { get; set; }
    }
}
