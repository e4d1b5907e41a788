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
    public class UnregisterSystemsResponse 
    {
        /// <summary>
        /// The Job Id of the asynchronous action.
        /// </summary>
        /// <value>The Job Id of the asynchronous action.</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "jid")]
        public string Jid { get; set; }

        /// <summary>
        /// Gets or Sets RemovedIds
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "removedIds")]
        public List<string> RemovedIds { get; set; }

        /// <summary>
        /// Gets or Sets FailedIds
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "failedIds")]
        public List<FailedUnregisterRequest> FailedIds { get; set; }
    }
}
