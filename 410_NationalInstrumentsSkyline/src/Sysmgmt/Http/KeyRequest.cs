using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography.X509Certificates;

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
    public class KeyRequest 
    {
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "id", Required = Newtonsoft.Json.Required.Always)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or Sets Action
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "action", Required = Newtonsoft.Json.Required.Always)]
        public KeyAction Action { get; set; }

        /// <summary>
        /// Gets or Sets Key
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "key")]
        public string Key { get; set; }
    }
}
