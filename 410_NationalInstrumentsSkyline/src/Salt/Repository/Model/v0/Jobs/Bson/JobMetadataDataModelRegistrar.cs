using MongoDB.Bson.Serialization;
using NationalInstruments.Skyline.DataStore.Providers.Mongo;
using NationalInstruments.Skyline.Salt.Repository.Bson;


namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Jobs.Bson
{
    /// <summary>
    /// Register data model for job metadata.
    /// </summary>
    public class JobMetadataDataModelRegistrar : IBsonDataModelRegistrar
    {
        /// <summary>
        /// Register the map
        /// </summary>
        public void RegisterModel()
        {
            // Registers only the metadata member of keyword arguments; other members fall back to
            // automatic mapping.
            if (!BsonClassMap.IsClassMapRegistered(typeof(JobKeywordArguments)))
            {
                BsonClassMap.RegisterClassMap<JobKeywordArguments>(cm =>
                {
                    cm.MapProperty(job => job.Metadata).SetElementName("metadata");
                });

                // Register Dictionary<string, name> serializer provider to allow save of StringKeyedDictionary type
                BsonSerializer.RegisterSerializationProvider(new StringKeyedDictionarySerializerProvider());
            }
        }
    }
}
