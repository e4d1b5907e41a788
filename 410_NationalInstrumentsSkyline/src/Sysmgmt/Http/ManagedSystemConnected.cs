using System;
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
    public class ManagedSystemConnected 
    {
        /// <summary>
        /// Gets or Sets LastUpdatedTimestamp
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lastUpdatedTimestamp", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime LastUpdatedTimestamp { get; set; }

        /// <summary>
        /// Gets or Sets Data
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "data", Required = Newtonsoft.Json.Required.Always)]
        public ManagedSystemConnectedData Data { get; set; }
    }
}
