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
    public class RegisterSystemsRequest 
    {
        /// <summary>
        /// Gets or Sets SystemsCredentials
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "systemsCredentials", Required = Newtonsoft.Json.Required.Always)]
        public List<SystemCredentials> SystemsCredentials { get; set; }

        /// <summary>
        /// Gets or Sets Activate
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "activate", DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Populate)]
        [System.ComponentModel.DefaultValue(false)]
        public bool Activate { get; set; }
    }
}
