/*
 * One stored data-version stamp with its write time; unknown BSON fields are skipped on read and
 * Id is stored as an ObjectId.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System;

namespace NationalInstruments.RepositoryService.WebApi
{
    [BsonIgnoreExtraElements]
    public class DataVersionModel
    {
        [BsonId]
        [BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        public string Id { get; set; }
        public int Version { get; set; }
        public DateTime Timestamp { get; set; }
    }
}
