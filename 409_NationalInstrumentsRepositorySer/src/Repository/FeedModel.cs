/*
 * Stored shape of a feed in MongoDB. Extra document elements are ignored on read, and Id is a
 * string in code but stored as an ObjectId. ToFeedEntry maps the model to the message type,
 * renaming Uri to DirectoryUri and leaving out RemovedPackages.
 */
using System;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    [BsonIgnoreExtraElements]
    public class FeedModel
    {
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        public string Id { get; set; }
        public string OrgId { get; set; }
        public string FeedName { get; set; }
        public string Uri { get; set; }
        public string Description { get; set; }
        public string Platform { get; set; }
        public List<string> PackageReferences { get; set; }
        public List<string> PackageSources { get; set; }
        public DateTime LastUpdated { get; set; }
        public bool Ready { get; set; }
        public string Workspace { get; set; }
        public List<PackageClassIdentifierModel> RemovedPackages { get; set; }

        /// <summary>
        /// PackageReferences and PackageSources are passed as the same list instances, so changing
        /// them on the entry also changes this model.
        /// </summary>
        public Messages.FeedEntry ToFeedEntry()
        {
            return new Messages.FeedEntry
            {
                Id = Id,
                OrgId = OrgId,
                FeedName = FeedName,
                DirectoryUri = Uri,
                Description = Description,
                Platform = Platform,
                PackageReferences = PackageReferences,
                PackageSources = PackageSources,
                LastUpdated = LastUpdated,
                Ready = Ready,
                Workspace = Workspace
            };
        }
    }
}
