namespace NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed.Bson
{
    using MongoDB.Bson.Serialization;
    using NationalInstruments.Skyline.DataStore.Providers.Mongo;

    /// <summary>
    /// Registers the data models for BSON serialization.
    /// </summary>
    public class FeedLastUpdatedTimestampBsonDataModelRegistrar : IBsonDataModelRegistrar
    {
        /// <summary>
        /// Registers the feed last updated timestamp entry model.
        /// </summary>
        public void RegisterModel()
        {
            if (!BsonClassMap.IsClassMapRegistered(typeof(FeedLastUpdatedTimestampEntry)))
            {
                BsonClassMap.RegisterClassMap<FeedLastUpdatedTimestampEntry>(cm =>
                {
                    cm.MapProperty(feed => feed.Uri).SetElementName("uri");
                    cm.MapProperty(feed => feed.LastUpdatedTimestamp).SetElementName("lastUpdatedTimestamp");
                    cm.SetIsRootClass(true);
                });
            }
        }
    }
}
