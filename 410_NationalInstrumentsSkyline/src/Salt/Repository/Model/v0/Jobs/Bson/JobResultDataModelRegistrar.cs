using MongoDB.Bson.Serialization;
using NationalInstruments.Skyline.DataStore.Providers.Mongo;
using NationalInstruments.Skyline.Salt.Repository.Bson;

namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Jobs.Bson
{
    /// <summary>
    /// Register data model for job result.
    /// </summary>
    public class JobResultDataModelRegistrar : IBsonDataModelRegistrar
    {
        /// <summary>
        /// Register the map
        /// </summary>
        public void RegisterModel()
        {
            // Once JobResultEntry is mapped, later calls do nothing, including the provider
            // registration below.
            if (!BsonClassMap.IsClassMapRegistered(typeof(JobResultEntry)))
            {
                BsonClassMap.RegisterClassMap<JobResultEntry>(cm =>
                {
                    cm.MapProperty(job => job.Retcode).SetElementName("retcode");
                    cm.MapProperty(job => job.Return).SetElementName("return");
                    cm.MapProperty(job => job.Success).SetElementName("success");
                    // StatusCode is never written to or read from the database, so it is lost
                    // after a round trip through storage.
                    cm.UnmapMember(job => job.StatusCode);
                });

                // Register Dictionary<string, name> serializer provider to allow save of StringKeyedDictionary type
                BsonSerializer.RegisterSerializationProvider(new StringKeyedDictionarySerializerProvider());
            }
        }
    }
}
