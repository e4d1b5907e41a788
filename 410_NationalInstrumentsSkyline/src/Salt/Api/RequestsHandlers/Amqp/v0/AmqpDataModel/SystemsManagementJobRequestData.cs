using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Salt.Api.RequestsHandlers.Amqp.v0.AmqpDataModel
{
    /// <summary>
    /// Class represting the data needed to create a job. 
    /// This is not the entire data found in the AMQP <see cref="SystemsManagementCreateJobRequest"/> message, only the portion found in
    /// the serialized body of said message. 
    /// </summary>
    internal class SystemsManagementJobRequestData
    {
        /// <summary>
        /// Gets or sets the user that ran the job
        /// </summary>
        [JsonProperty(PropertyName = "user")]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the target to run the job on.
        /// </summary>
        [JsonProperty(PropertyName = "tgt")]
        public List<string> Target { get; set; }

        /// <summary>
        /// Gets or sets teh target type to run the job on.
        /// </summary>
        [JsonProperty(PropertyName = "tgt_type")]
        public string TargetType { get; set; }

        /// <summary>
        /// Gets or sets the functions to run in the job. The type is either a string or a list of strings.
        /// </summary>
        [JsonProperty(PropertyName = "fun")]
        public object Functions { get; set; }

        /// <summary>
        /// Gets or sets the arguments the job is created with. 
        /// </summary>
        [JsonProperty(PropertyName = "arg")]
        public List<object> Arguments { get; set; }

        /// <summary>
        /// Gets or sets the metadata associated with the job
        /// </summary>
        [JsonProperty(PropertyName = "metadata")]
        public Dictionary<string, object> Metadata { get; set; }
    }
}
