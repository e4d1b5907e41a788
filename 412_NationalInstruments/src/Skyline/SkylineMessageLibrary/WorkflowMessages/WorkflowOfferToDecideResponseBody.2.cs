namespace NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages
{
    using System.Collections.Generic;

    using Newtonsoft.Json;

    /// <summary>
    /// Body of WorkflowOfferToDecideResponse; the JSON names set the wire fields.
    /// </summary>
    public class WorkflowOfferToDecideResponseBody
    {
        [JsonProperty("workflowName")]
        public string WorkflowName { get; set; }

        [JsonProperty("jobId")]
        public string JobId { get; set; }

        [JsonProperty("jobProperties")]
        public Dictionary<string, string> JobProperties { get; set; }

        /// <summary>
        /// The name of the node that the job is currently at.
        /// </summary>
        [JsonProperty("currentStepName")]
        public string CurrentStepName { get; set; }
    }
}
