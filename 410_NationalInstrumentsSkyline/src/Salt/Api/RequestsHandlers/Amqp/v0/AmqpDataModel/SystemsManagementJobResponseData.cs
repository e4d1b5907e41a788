using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v0.AmqpDataModel
{
    /// <summary>
    /// Class represting the data needed in a response to creating a job. 
    /// This is not the entire data found in the AMQP <see cref="SystemsManagementCreateJobResponse"/> message, only the portion found in
    /// the body of said message. 
    /// </summary>
    internal class SystemsManagementJobResponseData
    {
        /// <summary>
        /// Gets or sets the target the job should run on.
        /// </summary>
        [JsonProperty(PropertyName = "tgt")]
        public List<string> Target { get; set; }

        /// <summary>
        /// Gets or sets the target type of the job
        /// </summary>
        [JsonProperty(PropertyName = "tgt_type")]
        public string TargetType { get; set; }

        /// <summary>
        /// Gets or sets the function(s) the job should run. The type is either a string or a list of strings.
        /// </summary>
        [JsonProperty(PropertyName = "fun")]
        public object Functions { get; set; }

        /// <summary>
        /// Gets or sets the job's arguments.
        /// </summary>
        [JsonProperty(PropertyName = "arg")]
        public object Arguments { get; set; }

        /// <summary>
        /// Gets or sets the job's metadata
        /// </summary>
        [JsonProperty(PropertyName = "metadata")]
        public Dictionary<string, object> Metadata { get; set; }

        /// <summary>
        /// Gets or sets the job Id.
        /// </summary>
        [JsonProperty(PropertyName = "jid")]
        public string JobId { get; set; }
    }
}
