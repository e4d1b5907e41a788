namespace NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed.Bson
{
    using MongoDB.Bson.Serialization;
    using NationalInstruments.Skyline.DataStore.Providers.Mongo;

    /// <summary>
    /// Registers the data models for BSON serialization.
    /// </summary>
    public class FeedBsonDataModelRegistrar : IBsonDataModelRegistrar
    {
        /// <summary>
        /// Registers the feed package entry model.
        /// </summary>
        public void RegisterModel()
        {
            if (!BsonClassMap.IsClassMapRegistered(typeof(FeedPackageEntry)))
            {
                BsonClassMap.RegisterClassMap<FeedPackageEntry>(cm =>
                {
                    cm.MapProperty(feed => feed.Uri).SetElementName("uri");
                    cm.MapProperty(feed => feed.Package).SetElementName("package");
                    cm.SetIsRootClass(true);
                });
            }
        }
    }
}
