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
    [JsonConverter(typeof(JsonObjectConverter))]
    public class CreateJobRequest
    {
        /// <summary>
        /// Gets or Sets Tgt
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "tgt", Required = Newtonsoft.Json.Required.Always)]
        public List<string> Tgt { get; set; }

        /// <summary>
        /// Gets or Sets Fun
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "fun", Required = Newtonsoft.Json.Required.Always)]
        public List<string> Fun { get; set; }

        /// <summary>
        /// Gets or Sets Arg
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "arg")]
        public List<List<object>> Arg { get; set; }

        /// <summary>
        /// Gets or Sets Metadata
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "metadata")]
        public Dictionary<string, object> Metadata { get; set; }
    }
}
