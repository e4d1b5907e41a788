/*
 * Registers, once per process, the MongoDB class map that stores a FeedPackageEntry's Uri and
 * Package as "uri" and "package" and marks it as a root class; the IsClassMapRegistered check
 * keeps repeated calls from registering twice.
 */
namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    using MongoDB.Bson.Serialization;
    using NationalInstruments.Skyline.DataStore.Providers.Mongo;

    public class FeedBsonDataModelRegistrar : IBsonDataModelRegistrar
    {
        public void RegisterModel()
        {
            if (!BsonClassMap.IsClassMapRegistered(typeof(FeedPackageEntry)))
            {
                BsonClassMap.RegisterClassMap<FeedPackageEntry>(cm =>
                {
                    cm.MapProperty(feed => feed.Uri)
                        .SetElementName("uri");

                    cm.MapProperty(feed => feed.Package)
                        .SetElementName("package");

                    cm.SetIsRootClass(true);
                });
            }
        }
    }
}
