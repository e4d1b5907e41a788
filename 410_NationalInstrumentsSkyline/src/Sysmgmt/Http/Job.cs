using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{ 
    using NationalInstruments.Skyline.Salt;
    using NationalInstruments.Skyline.Salt.Errors;
   using NationalInstruments.Skyline.MessageBus;
   using NationalInstruments.Skyline.MessageBus.JsonConverters;
   using NationalInstruments.Skyline.Sysmgmt.Http;
   using NationalInstruments.Skyline.SkylineUtilities.WebServices;
   using NationalInstruments.Skyline.SkylineUtilities.Http;


    [System.CodeDom.Compiler.GeneratedCode("niwsamqp-openapi-generator", "2.0.0")]
    public class Job 
    {
        /// <summary>
        /// Gets or Sets Jid
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "jid", Required = Newtonsoft.Json.Required.Always)]
        public string Jid { get; set; }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "id", Required = Newtonsoft.Json.Required.Always)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or Sets CreatedTimestamp
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "createdTimestamp", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime CreatedTimestamp { get; set; }

        /// <summary>
        /// Gets or Sets LastUpdatedTimestamp
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lastUpdatedTimestamp", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime LastUpdatedTimestamp { get; set; }

        /// <summary>
        /// Gets or Sets DispatchedTimestamp
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "dispatchedTimestamp")]
        public System.DateTime? DispatchedTimestamp { get; set; }

        /// <summary>
        /// Gets or Sets State
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "state", Required = Newtonsoft.Json.Required.Always)]
        public JobState State { get; set; }

        /// <summary>
        /// Gets or Sets Metadata
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public Dictionary<string, object> Metadata { get; set; }

        /// <summary>
        /// Gets or Sets Config
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "config", Required = Newtonsoft.Json.Required.Always)]
        public JobConfig Config { get; set; }

        /// <summary>
        /// Gets or Sets Result
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "result")]
        public JobResult Result { get; set; }
    }
}
