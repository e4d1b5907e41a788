using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using System;

namespace NationalInstruments.Skyline.FileMoving.FileIngestionObjects
{
    /// <summary>
    /// File moving rule
    /// </summary>
    public class FileMovingRule
    {
        /// <summary>
        /// Needed so the JSON and BSON serializers can build the object before setting its
        /// properties.
        /// </summary>
        [JsonConstructor]
        public FileMovingRule()
        {
        }

        /// <summary>
        /// Id of the file moving rule
        /// </summary>
        [BsonId]
        [BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// User-Provided name that refers to this specific FileMovingRule.
        /// </summary>
        [JsonProperty("ruleName")]
        public string RuleName { get; set; }

        /// <summary>
        /// Files matching the matching metadata that are ingested by Skyline will have their contents moved to the FileIngestionRuleDestinationPath.
        /// </summary>
        [JsonProperty("ruleMatchingMetadata")]
        public FileMetadataQuery RuleMatchingMetadata { get; set; }

        /// <summary>
        /// Root destination path that content should be moved to.
        /// </summary>
        [BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        [JsonProperty("rootDestinationPathId")]
        public string RootDestinationPathId { get; set; }

        /// <summary>
        /// Content matching the FileIngestionRuleMatchingMetadata will be saved to this path.
        /// </summary>
        [JsonProperty("destinationPathRelativeToRoot")]
        public string DestinationPathRelativeToRoot { get; set; }

        /// <summary>
        /// If a file at the destination path already exists, how this conflict should be resolved.
        /// </summary>
        [JsonProperty("fileExistsConflictResolutionOption")]
        public FileExistsConflictResolutionOption FileExistsConflictResolutionOption { get; set; }

        /// <summary>
        /// Skyline's copy of the file will be deleted if a rule has matched this file and copied the file to the
        /// destination folder.
        /// </summary>
        [JsonProperty("deleteOriginal")]
        public bool DeleteOriginal { get; set; }

        /// <summary>
        /// Replaces invalid characters with an underscore character for all local paths present within the metadata and file fetched. This only applies to path formatting filter specifications such as file path format.
        /// </summary>
        [JsonProperty("replaceInvalidChars")]
        public bool ReplaceInvalidChars { get; set; }

        /// <summary>
        /// A bool that defaults to false, so a rule deserialized without "enabled" is disabled.
        /// </summary>
        [JsonProperty("enabled")]
        public Boolean Enabled { get; set; }
    }
}
