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
    public class ManagedSystem 
    {
        /// <summary>
        /// Unique identifier of the system
        /// </summary>
        /// <value>Unique identifier of the system</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "id", Required = Newtonsoft.Json.Required.Always)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or Sets CreatedTimestamp
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "createdTimestamp", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime CreatedTimestamp { get; set; }

        /// <summary>
        /// Gets or Sets LastUpdatedTimestamp
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lastUpdatedTimestamp", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime LastUpdatedTimestamp { get; set; }

        /// <summary>
        /// An alternate identifier for the system
        /// </summary>
        /// <value>An alternate identifier for the system</value>
        [Newtonsoft.Json.JsonProperty(PropertyName = "alias")]
        public string Alias { get; set; }

        /// <summary>
        /// Gets or Sets Activation
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "activation")]
        public ManagedSystemActivation Activation { get; set; }

        /// <summary>
        /// Gets or Sets Connected
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "connected", Required = Newtonsoft.Json.Required.Always)]
        public ManagedSystemConnected Connected { get; set; }

        /// <summary>
        /// Gets or Sets Grains
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "grains")]
        public ManagedSystemDataPropertyMap Grains { get; set; }

        /// <summary>
        /// Gets or Sets Packages
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "packages")]
        public ManagedSystemPackagesData Packages { get; set; }

        /// <summary>
        /// Gets or Sets Feeds
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "feeds")]
        public ManagedSystemDataPropertyMap Feeds { get; set; }

        /// <summary>
        /// Gets or Sets Sysapi
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "sysapi")]
        public ManagedSystemSysApiData Sysapi { get; set; }

        /// <summary>
        /// Gets or Sets Groups
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "groups")]
        public ManagedSystemGroups Groups { get; set; }

        /// <summary>
        /// Gets or Sets Keywords
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "keywords")]
        public ManagedSystemKeywords Keywords { get; set; }

        /// <summary>
        /// Gets or Sets Properties
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "properties")]
        public ManagedSystemProperties Properties { get; set; }
    }
}
