/*
 * Describes an error received as JSON: name, message and argument strings, the resource it
 * concerns, and nested InnerErrors of the same type.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    public class ErrorModel
    {
        [JsonConstructor] public ErrorModel()
        {
        }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("args")]
        public List<string> Args { get; set; }

        /// <summary>
        /// The type refers to itself, so errors can nest to any depth, and a missing key leaves the
        /// list null rather than empty.
        /// </summary>
        [JsonProperty("innerErrors")]
        public List<ErrorModel> InnerErrors { get; set; }

        [JsonProperty("resourceId")]
        public string ResourceId { get; set; }

        [JsonProperty("resourceType")]
        public string ResourceType { get; set; }
    }
}
