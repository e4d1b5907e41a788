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
    public class ManageKeysRequest 
    {
        /// <summary>
        /// Gets or Sets IsAsync
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "isAsync", DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Populate)]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsAsync { get; set; }

        /// <summary>
        /// Used to review a single system's requested state
        /// </summary>
        /// <value>Used to review a single system's requested state</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "keyActions")]
        public List<KeyRequest> KeyActions { get; set; }
    }
}
