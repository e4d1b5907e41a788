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
    public class SystemsKeys 
    {
        /// <summary>
        /// Systems which have not yet been either approved or denied.
        /// </summary>
        /// <value>Systems which have not yet been either approved or denied.</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "systemsPending")]
        public Dictionary<string, string> SystemsPending { get; set; }

        /// <summary>
        /// Systems whose keys have been denied
        /// </summary>
        /// <value>Systems whose keys have been denied</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "systemsDenied")]
        public Dictionary<string, string> SystemsDenied { get; set; }

        /// <summary>
        /// Systems whose keys have been approved
        /// </summary>
        /// <value>Systems whose keys have been approved</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "systemsApproved")]
        public Dictionary<string, string> SystemsApproved { get; set; }

                /// <summary>
        /// Systems whose keys were rejected by the request.
        /// </summary>
        /// <value>Systems whose keys were rejected by the request.</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "systemsRejected")]
        public Dictionary<string, string> SystemsRejected { get; set; }
    }
}
