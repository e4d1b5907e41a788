using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages
{
    /// <summary>
    /// A class for serializing the fields for a workflow offer to work request body.
    /// </summary>
    public class WorkflowOfferToWorkRequestBody
    {
        /// <summary>
        /// Gets or sets Name of the workflow being offered to an agent.
        /// </summary>
        [JsonProperty("workflowName")]
        public string WorkflowName
        { get; set; }

        /// <summary>
        /// Gets or sets Name of the node to perform work on.
        /// </summary>
        [JsonProperty("nodeName")]
        public string NodeName
        { get; set; }
        /// <summary>
        /// Gets or sets The subset of the agent's Capabilities that are required by the node.
        /// </summary>
        [JsonProperty("capabilities")]
        public List<string> Capabilities
        { get; set; }

        /// <summary>
        /// Gets or sets After this number of seconds the offer message expires.
        /// </summary>
        [JsonProperty("timeoutSeconds")]
        public int TimeoutSeconds
        { get; set; }
    }
}
