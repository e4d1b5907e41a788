/*
 * Registers the BSON class map for FeedEntry once, storing only its Uri and Packages properties,
 * as "_uri" and "_packages", and marking the type as a hierarchy root.
 */
namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Feed.Bson
{
    using DataStore.Providers.Mongo;
    using MongoDB.Bson.Serialization;

    /// <summary>
    /// Class to support the Bson serialization of feed entries.
    /// </summary>
    public class FeedBsonDataModelRegistrar : IBsonDataModelRegistrar
    {
        /// <inheritdoc/>
        public void RegisterModel()
        {
            // RegisterClassMap throws if a map for the type already exists, so this check turns
            // repeated calls into no-ops.
            if (!BsonClassMap.IsClassMapRegistered(typeof(FeedEntry)))
            {
                BsonClassMap.RegisterClassMap<FeedEntry>(cm =>
                {
                    cm.MapProperty(feed => feed.Uri).SetElementName("_uri");
                    cm.MapProperty(feed => feed.Packages).SetElementName("_packages");
                    cm.SetIsRootClass(true);
                });
            }
        }
    }
}
