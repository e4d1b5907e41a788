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
    public class BadRequestErrorResponse 
    {
        /// <summary>
        /// Gets or Sets Error
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "error")]
        public HttpError Error { get; set; }
    }
}
