/*
 * Registers the MongoDB BSON mapping for feed timestamp entries, storing Uri and
 * LastUpdatedTimestamp under the element names uri and lastUpdatedTimestamp.
 */
using MongoDB.Bson.Serialization;
using NationalInstruments.Skyline.DataStore.Providers.Mongo;

namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    public class FeedLastUpdatedTimestampBsonDataModelRegistrar : IBsonDataModelRegistrar
    {
        public void RegisterModel()
        {
            // The check makes repeated calls harmless, since the driver rejects registering a
            // class map for the same type twice.
            if (BsonClassMap.IsClassMapRegistered(typeof(FeedLastUpdatedTimestampEntry)))
                return;

            BsonClassMap.RegisterClassMap<FeedLastUpdatedTimestampEntry>(cm =>
            {
                cm.MapProperty(feed => feed.Uri).SetElementName("uri");
                cm.MapProperty(feed => feed.LastUpdatedTimestamp).SetElementName("lastUpdatedTimestamp");

                cm.SetIsRootClass(true);
            });
        }
    }
}
