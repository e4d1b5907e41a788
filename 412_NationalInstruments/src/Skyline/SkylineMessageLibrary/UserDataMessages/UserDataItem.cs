/*
 * Represents a user data item as exchanged in JSON: it has the fields of
 * CreateOrUpdateUserDataItem plus Id, Revision, CreatedAt and UpdatedAt.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages
{
    using System;

    using MongoDB.Bson.Serialization.Attributes;

    using Newtonsoft.Json;

    public class UserDataItem
    {
        [JsonConstructor]
        public UserDataItem()
        {
        }

        /// <summary>
        /// Marked as the MongoDB _id and stored as an ObjectId, while JSON carries it as a plain
        /// string under id.
        /// </summary>
        [BsonId]
        [BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("user")]
        public string User { get; set; }

        [JsonProperty("application")]
        public string Application { get; set; }

        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("value")]
        public object Value { get; set; }

        [JsonProperty("visibleToOthers")]
        public bool? VisibleToOthers { get; set; }

        /// <summary>
        /// Revision and both timestamps are nullable, so a missing key deserializes to null rather
        /// than to zero or DateTime.MinValue.
        /// </summary>
        [JsonProperty("revision")]
        public long? Revision { get; set; }

        [JsonProperty("createdAt")]
        public DateTime? CreatedAt { get; set; }

        [JsonProperty("updatedAt")]
        public DateTime? UpdatedAt { get; set; }
    }
}
