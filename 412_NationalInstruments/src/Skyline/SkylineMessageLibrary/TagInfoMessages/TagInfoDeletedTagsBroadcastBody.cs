using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagInfoMessages
{
    /// <summary>
    /// Body for TagInfoDeletedTagsBroadcast BroadcastMessage
    /// </summary>
    public class TagInfoDeletedTagsBroadcastBody
    {
        /// <summary>
        /// Tags - List of strings being broadcast that were deleted.
        /// </summary>
        [JsonProperty("tags")]
        public List<string> Tags { get; set; }

        /// <summary>
        /// Workspace - Workspace that Tags were deleted from.
        /// </summary>
        [JsonProperty("workspace")]
        public string Workspace { get; set; }
    }
}
