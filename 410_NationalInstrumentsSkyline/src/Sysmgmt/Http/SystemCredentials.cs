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
    public class SystemCredentials 
    {
        /// <summary>
        /// Gets or Sets Hostname
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "hostname")]
        public string Hostname { get; set; }

        /// <summary>
        /// Gets or Sets IpAddress
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ipAddress")]
        public string IpAddress { get; set; }

        /// <summary>
        /// Gets or Sets Password
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Gets or Sets Username
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "username")]
        public string Username { get; set; }
    }
}
