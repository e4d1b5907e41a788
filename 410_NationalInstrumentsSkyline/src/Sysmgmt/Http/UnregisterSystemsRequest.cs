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
    public class UnregisterSystemsRequest 
    {
        /// <summary>
        /// Gets or Sets Tgt
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "tgt", Required = Newtonsoft.Json.Required.Always)]
        public List<string> Tgt { get; set; }

        /// <summary>
        /// Gets or Sets Force
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "force", DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Populate)]
        [System.ComponentModel.DefaultValue(true)]
        public bool Force { get; set; }
    }
}
