/*
 * Defines the JSON shape of the request body, mapping each property to a camel-case key;
 * WorkflowDecisionMadeRequest keeps one instance of it and forwards its properties here.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages
{
    using System.Collections.Generic;

    using Newtonsoft.Json;

    public class WorkflowDecisionMadeRequestBody
    {
        [JsonProperty("workflowName")]
        public string WorkflowName { get; set; }

        [JsonProperty("nodeName")]
        public string NodeName { get; set; }

        [JsonProperty("jobId")]
        public string JobId { get; set; }

        /// <summary>
        /// A non-nullable enum, so a missing jobStatus key leaves the enum's default value.
        /// </summary>
        [JsonProperty("jobStatus")]
        public JobStatus JobStatus { get; set; }

        [JsonProperty("jobProperties")]
        public Dictionary<string, string> JobProperties { get; set; }

        [JsonProperty("nextStepName")]
        public string NextStepName { get; set; }
    }
}
