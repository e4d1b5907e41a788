/*
 * Stored package record in MongoDB, with Id held as an ObjectId. ToPackageEntry maps it to the
 * message type, renaming Uri to FileUri, leaving out OrgId and converting the nested metadata.
 */
using System;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    public class PackageModel
    {
        [BsonId, BsonRepresentation(BsonType.ObjectId)]
        public string Id { get; set; }
        public string OrgId { get; set; }
        public string Uri { get; set; }
        public string FileId { get; set; }
        public List<string> FeedReferences { get; set; }
        public DateTime LastUpdated { get; set; }
        public PackageEntryMetadataModel Metadata { get; set; }

        public PackageEntry ToPackageEntry()
        {
            return new PackageEntry
            {
                Id = Id,
                FileUri = Uri,
                FileId = FileId,
                FeedReferences = FeedReferences,
                LastUpdated = LastUpdated,
                Metadata = Metadata.ToPackageEntryMetadata(),
            };
        }
    }
}
