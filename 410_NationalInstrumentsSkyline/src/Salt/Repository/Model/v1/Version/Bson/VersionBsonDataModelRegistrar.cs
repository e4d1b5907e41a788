/*
 * Registers the BSON class map for VersionEntry once, storing only its integer Version property
 * under the element name "Version".
 */
namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Version.Bson
{
    using DataStore.Providers.Mongo;
    using MongoDB.Bson.Serialization;

    /// <summary>
    /// Registers the version entry for use with the BSON serializer
    /// </summary>
    public class VersionBsonDataModelRegistrar : IBsonDataModelRegistrar
    {
        /// <inheritdoc/>
        public void RegisterModel()
        {
            if (!BsonClassMap.IsClassMapRegistered(typeof(VersionEntry)))
            {
                BsonClassMap.RegisterClassMap<VersionEntry>(cm =>
                {
                    // The element name is the same text as VersionMetadataConstants.Version.
                    cm.MapProperty(version => version.Version).SetElementName("Version");
                    cm.SetIsRootClass(true);
                });        
            }
        }
    }
}
