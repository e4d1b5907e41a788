/*
 * Identifies an existing user data item by Id and carries its new value, visibility flag and
 * expected revision.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages
{
    using MongoDB.Bson;
    using MongoDB.Bson.Serialization.Attributes;

    using Newtonsoft.Json;

    public class UpdateUserDataItem
    {
        [JsonConstructor]
        public UpdateUserDataItem()
        {
        }

        /// <summary>
        /// BsonId with an ObjectId representation stores this string as a MongoDB ObjectId in _id,
        /// while JSON keeps it as a plain string under id.
        /// </summary>
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("value")]
        public object Value { get; set; }

        [JsonProperty("visibleToOthers")]
        public bool? VisibleToOthers { get; set; }

        [JsonProperty("expectedRevision")]
        public long? ExpectedRevision { get; set; }
    }
}
