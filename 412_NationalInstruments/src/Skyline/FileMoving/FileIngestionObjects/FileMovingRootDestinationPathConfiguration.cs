using System;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.FileMoving.FileIngestionObjects
{
    /// <summary>
    /// Configuration for a FileMovingRootDestinationPath, used in createRootDestinationPath and updateRootDestinationPath.
    /// </summary>
    public class FileMovingRootDestinationPathConfiguration
    {
        /// <summary>
        /// Has no JsonProperty names, so the JSON uses the C# property names "DisplayName" and
        /// "Path".
        /// </summary>
        [JsonConstructor]
        public FileMovingRootDestinationPathConfiguration()
        {
        }

        /// <summary>
        /// User-provided Display Name for this FileMovingRootDestinationPath.
        /// </summary>
        public String DisplayName { get; set; }

        /// <summary>
        /// Path to the FileMovingRootDestinationPath.
        /// Forms the root path for all DestinationPathRelativeToRoot of FileMovingRules that reference this path.
        /// </summary>
        public String Path { get; set; }
    }
}
