/*
 * A plain JSON data class with a workflow name, a job id, string-to-string job properties and a
 * current step name, each bound to a fixed camel-case key. JobProperties is null, not empty, when
 * the JSON has no jobProperties key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages
{
    public class WorkflowOfferToDecideResponseBody
    {
        [JsonProperty("workflowName")]
        public string WorkflowName { get; set; }

        [JsonProperty("jobId")]
        public string JobId { get; set; }

        [JsonProperty("jobProperties")]
        public Dictionary<string, string> JobProperties { get; set; }

        [JsonProperty("currentStepName")]
        public string CurrentStepName { get; set; }
    }
}
