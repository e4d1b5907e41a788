using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography.X509Certificates;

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
    public class V1OperationsOperations 
    {
        /// <summary>
        /// Gets or Sets GetJobs
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "getJobs")]
        public Operation GetJobs { get; set; }

        /// <summary>
        /// Gets or Sets GetSystems
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "getSystems")]
        public Operation GetSystems { get; set; }

        /// <summary>
        /// Gets or Sets GetGroups
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "getGroups")]
        public Operation GetGroups { get; set; }

        /// <summary>
        /// Gets or Sets ManageSystems
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "manageSystems")]
        public Operation ManageSystems { get; set; }

        /// <summary>
        /// Gets or Sets DiscoverSystems
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "discoverSystems")]
        public Operation DiscoverSystems { get; set; }

        /// <summary>
        /// Gets or Sets CreateOrCancelJobs
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "createOrCancelJobs")]
        public Operation CreateOrCancelJobs { get; set; }

        /// <summary>
        /// Gets or Sets ActivateSystems
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "activateSystems")]
        public Operation ActivateSystems { get; set; }

        /// <summary>
        /// Gets or Sets UpdateSystemMetadata
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "updateSystemMetadata")]
        public Operation UpdateSystemMetadata { get; set; }

        /// <summary>
        /// Gets or Sets ManageFeeds
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "manageFeeds")]
        public Operation ManageFeeds { get; set; }

        /// <summary>
        /// Gets or Sets CreateOrUpdateGroups
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "createOrUpdateGroups")]
        public Operation CreateOrUpdateGroups { get; set; }
    }
}
