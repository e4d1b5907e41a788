using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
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
    public class V1Operations 
    {
        public V1Operations(ICollection<string> privileges, bool discoveryServiceInstalled)
        {
            bool canRead = privileges.Contains("Read");
            bool canWrite = privileges.Contains("Write");
            
            Operations = new V1OperationsOperations()
            {
                GetJobs = new Operation { Available = canRead, Version = 1 },
                ActivateSystems = new Operation { Available = canWrite, Version = 1 },
                CreateOrUpdateGroups = new Operation { Available = canWrite, Version = 1 },
                CreateOrCancelJobs = new Operation { Available = canWrite, Version = 1 },
                GetGroups = new Operation { Available = canRead, Version = 1 },
                GetSystems = new Operation { Available = canRead, Version = 1 },
                ManageFeeds = new Operation { Available = canWrite, Version = 1 },
                ManageSystems = new Operation { Available = canWrite, Version = 1 },
                UpdateSystemMetadata = new Operation { Available = canWrite, Version = 1 },
                DiscoverSystems = new Operation { Available = canWrite && discoveryServiceInstalled, Version = 1 },
            };
        }
        /// <summary>
        /// Gets or Sets Operations
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "operations")]
        public V1OperationsOperations Operations { get; set; }
   }
}
