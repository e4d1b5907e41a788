using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography.X509Certificates;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{ 
    using NationalInstruments.Skyline.Salt.Core;
    using NationalInstruments.Skyline.Salt.Core.Client;
    using NationalInstruments.Skyline.Salt.Core.Feed;
    using NationalInstruments.Skyline.Salt.Core.Groups;
    using NationalInstruments.Skyline.Salt.Core.Jobs;
    using NationalInstruments.Skyline.Salt.Core.Minions;
    using NationalInstruments.Skyline.Salt.Core.Sms;
   using NationalInstruments.Skyline.MessageBus;
   using NationalInstruments.Skyline.MessageBus.JsonConverters;
   using NationalInstruments.Skyline.Sysmgmt.Http;
   using NationalInstruments.Skyline.SkylineUtilities.WebServices;
   using NationalInstruments.Skyline.SkylineUtilities.Http;

    [System.CodeDom.Compiler.GeneratedCode("niwsamqp-openapi-generator", "2.0.0")]
    public class SystemInfo 
    {
        /// <summary>
        /// Gets or Sets Comments
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "comments", Required = Newtonsoft.Json.Required.Always)]
        public string Comments { get; set; }

        /// <summary>
        /// CPU architecture of the system
        /// </summary>
        /// <value>CPU architecture of the system</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "cpuArch", Required = Newtonsoft.Json.Required.Always)]
        public string CpuArch { get; set; }

        /// <summary>
        /// Gets or Sets DeviceClass
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "deviceClass", Required = Newtonsoft.Json.Required.Always)]
        public string DeviceClass { get; set; }

        /// <summary>
        /// Gets or Sets Hostname
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "hostname", Required = Newtonsoft.Json.Required.Always)]
        public string Hostname { get; set; }

        /// <summary>
        /// Gets or Sets IpAddress
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ipAddress", Required = Newtonsoft.Json.Required.Always)]
        public string IpAddress { get; set; }

        /// <summary>
        /// Gets or Sets LastUpdatedTimestamp
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lastUpdatedTimestamp", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime LastUpdatedTimestamp { get; set; }

        /// <summary>
        /// Gets or Sets Master
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "master", Required = Newtonsoft.Json.Required.Always)]
        public string Master { get; set; }

        /// <summary>
        /// Gets or Sets MinionId
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "minionId", Required = Newtonsoft.Json.Required.Always)]
        public string MinionId { get; set; }

        /// <summary>
        /// Name of the system model
        /// </summary>
        /// <value>Name of the system model</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "modelName", Required = Newtonsoft.Json.Required.Always)]
        public string ModelName { get; set; }

        /// <summary>
        /// Model number of the system
        /// </summary>
        /// <value>Model number of the system</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "modelNumber", Required = Newtonsoft.Json.Required.Always)]
        public string ModelNumber { get; set; }

        /// <summary>
        /// Gets or Sets OsFamily
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "osFamily", Required = Newtonsoft.Json.Required.Always)]
        public string OsFamily { get; set; }

        /// <summary>
        /// Gets or Sets OsRelease
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "osRelease", Required = Newtonsoft.Json.Required.Always)]
        public string OsRelease { get; set; }

        /// <summary>
        /// Gets or Sets SerialNumber
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "serialNumber", Required = Newtonsoft.Json.Required.Always)]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or Sets VendorName
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "vendorName", Required = Newtonsoft.Json.Required.Always)]
        public string VendorName { get; set; }

        /// <summary>
        /// Gets or Sets Version
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "version", Required = Newtonsoft.Json.Required.Always)]
        public string Version { get; set; }
    }
}
