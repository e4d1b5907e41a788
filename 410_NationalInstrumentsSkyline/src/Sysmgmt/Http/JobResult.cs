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
    public class JobResult 
    {
        /// <summary>
        /// Returned data for each minion. The shape of the returned data depends on the function you used to start the job.
        /// </summary>
        /// <value>Returned data for each minion. The shape of the returned data depends on the function you used to start the job.</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "return")]
        public List<object> Return { get; set; }

        /// <summary>
        /// The retcode (return code) for each minion that responded. Note that older Salt versions do not return this property for certain state applications.
        /// </summary>
        /// <value>The retcode (return code) for each minion that responded. Note that older Salt versions do not return this property for certain state applications.</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "retcode")]
        public List<int> Retcode { get; set; }

        /// <summary>
        /// A boolean indicating if the function was succuessful for a particular minion.
        /// </summary>
        /// <value>A boolean indicating if the function was succuessful for a particular minion.</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "success", Required = Newtonsoft.Json.Required.Always)]
        public List<bool> Success { get; set; }
    }
}
