using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography.X509Certificates;
using NationalInstruments.Skyline.Salt.SaltObjects;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{ 
    using NationalInstruments.Skyline.Salt.Core;
   using NationalInstruments.Skyline.MessageBus;
   using NationalInstruments.Skyline.MessageBus.JsonConverters;
   using NationalInstruments.Skyline.Sysmgmt.Http;
   using NationalInstruments.Skyline.SkylineUtilities.WebServices;
   using NationalInstruments.Skyline.SkylineUtilities.Http;

    [System.CodeDom.Compiler.GeneratedCode("niwsamqp-openapi-generator", "2.0.0")]
    public class SystemsReportRequest 
    {
        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "type", Required = Newtonsoft.Json.Required.Always)]
        public ReportType Type { get; set; }

        /// <summary>
        /// Gets or Sets Filter
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "filter")]
        public string Filter { get; set; }
    }
}
