using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.FileMoving.FileIngestionObjects
{
    /// <summary>
    /// Root destination path for file moving
    /// </summary>
    public class FileMovingRootDestinationPath
    {
        /// <summary>
        /// Needed so the JSON and BSON serializers can build the object before setting its
        /// properties.
        /// </summary>
        [JsonConstructor]
        public FileMovingRootDestinationPath()
        {
        }

        /// <summary>
        /// Id of the file moving root destination path
        /// </summary>
        [BsonId]
        [BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// User-provided Display Name for this FileMovingRootDestinationPath.
        /// </summary>
        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Path to the FileMovingRootDestinationPath.
        /// Forms the root path for all Destination Paths of FileMovingRules that reference this path.
        /// </summary>
        [JsonProperty("path")]
        public string Path { get; set; }
    }
}
