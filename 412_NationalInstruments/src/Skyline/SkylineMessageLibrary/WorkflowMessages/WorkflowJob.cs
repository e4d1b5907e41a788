/*
 * Plain data classes that Newtonsoft.Json fills from JSON and writes back to it: one holds
 * workflow job details and one holds a step name. Each property is bound to a fixed camel-case
 * key, and neither class has any logic.
 */
using System;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages
{
    public class JobDetails
    {
        /// <summary>
        /// The attribute makes Newtonsoft.Json build instances through this empty constructor and
        /// then set the properties one by one.
        /// </summary>
        [JsonConstructor]
        public JobDetails()
        {
        }
        [JsonProperty("workflowName")]
        public string WorkflowName { get; set; }
        [JsonProperty("jobId")]
        public string JobId { get; set; }
        [JsonProperty("jobStatus")]
        public JobStatus JobStatus { get; set; }
        [JsonProperty("submittingNodeName")]
        public string SubmittingNodeName { get; set; }
        [JsonProperty("jobSubmittedAt")]
        public DateTime JobSubmittedAt { get; set; }
        /// <summary>
        /// DateTime cannot be null, so when jobCompletedAt is absent the value stays
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty("jobCompletedAt")]
        public DateTime JobCompletedAt { get; set; }
        [JsonProperty("currentStepName")]
        public StepType CurrentStepName { get; set; }
    }

    public class StepData
    {
        [JsonConstructor]
        public StepData()
        {
        }
        [JsonProperty("stepName")]
        public string StepName { get; set; }
    }
}
