using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography.X509Certificates;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{ 
    using NationalInstruments.Skyline.Salt.Core;
   using NationalInstruments.Skyline.MessageBus;
   using NationalInstruments.Skyline.MessageBus.JsonConverters;
   using NationalInstruments.Skyline.Sysmgmt.Http;
   using NationalInstruments.Skyline.SkylineUtilities.WebServices;
   using NationalInstruments.Skyline.SkylineUtilities.Http;

    [System.CodeDom.Compiler.GeneratedCode("niwsamqp-openapi-generator", "2.0.0")]
    public class JobConfig 
    {
        /// <summary>
        /// Gets or Sets User
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "user", Required = Newtonsoft.Json.Required.Always)]
        public string User { get; set; }

        /// <summary>
        /// The targets of a given job description. This is normally filled with Minion Ids but can change if the JobType is set to Tagged-query.
        /// </summary>
        /// <value>The targets of a given job description. This is normally filled with Minion Ids but can change if the JobType is set to Tagged-query.</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "tgt", Required = Newtonsoft.Json.Required.Always)]
        public List<string> Tgt { get; set; }

        /// <summary>
        /// The functions of a given job description. Some examples could be \&quot;Test.Ping\&quot; or \&quot;State.apply\&quot;
        /// </summary>
        /// <value>The functions of a given job description. Some examples could be \&quot;Test.Ping\&quot; or \&quot;State.apply\&quot;</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "fun", Required = Newtonsoft.Json.Required.Always)]
        public List<string> Fun { get; set; }

        /// <summary>
        /// These are the arguments passed into a job description. Not all jobs require arguments (for example, Test.Ping only needs a target and function). Arguments are specific to the Function of the job description.
        /// </summary>
        /// <value>These are the arguments passed into a job description. Not all jobs require arguments (for example, Test.Ping only needs a target and function). Arguments are specific to the Function of the job description.</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "arg")]
        public List<List<object>> Arg { get; set; }
    }
}
