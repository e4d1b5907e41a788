using System;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    /// <summary>
    /// One record of a data store's version; the newest by <see cref="Timestamp"/> is current.
    /// </summary>
    [BsonIgnoreExtraElements]
    public class DataVersionModel
    {
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        public string Id { get; set; }

        public int Version { get; set; }

        public DateTime Timestamp { get; set; }
    }
}
