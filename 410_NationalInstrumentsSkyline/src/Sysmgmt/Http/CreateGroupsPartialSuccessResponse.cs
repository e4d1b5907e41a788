using NationalInstruments.Skyline.SkylineUtilities.WebServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace NationalInstruments.Skyline.Sysmgmt.Http
{
    /// <summary>
    /// Success and Error model object for partially created groups
    /// </summary>
    [GeneratedCode("ixtalix-openapi-generator", "2.0.0")]
    public class CreateGroupsPartialSuccessResponse
    {
        /// <summary>
        /// Groups that were successfully created by the command
        /// </summary>
        [JsonProperty("groups")]
        public List<GroupInfo> Groups { get; set; }

        /// <summary>
        /// Gets or sets the group error.
        /// </summary>
        [JsonProperty("error")]
        public HttpError Error { get; set; }
    }
}
