/*
 * Maps the JobConfigurationEntry properties onto the short lower-case BSON element names used in
 * stored job documents, and registers the StringKeyedDictionary serializer provider along with it.
 * The whole body runs only while no class map exists for the type, so calling RegisterModel again
 * in the same process does nothing.
 */
using MongoDB.Bson.Serialization;
using NationalInstruments.Skyline.DataStore.Providers.Mongo;
using NationalInstruments.Skyline.Salt.Repository.Bson;

namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Jobs.Bson
{
    /// <summary>
    /// Register data model for job config.
    /// </summary>
    public class JobConfigurationDataModelRegistrar : IBsonDataModelRegistrar
    {
        /// <summary>
        /// Register the map
        /// </summary>
        public void RegisterModel()
        {
            // BsonClassMap.RegisterClassMap throws if the type is already mapped, so this check is
            // what makes the method safe to call repeatedly.
            if (!BsonClassMap.IsClassMapRegistered(typeof(JobConfigurationEntry)))
            {
                BsonClassMap.RegisterClassMap<JobConfigurationEntry>(cm =>
                {
                    cm.MapProperty(job => job.Arg).SetElementName("arg");
                    cm.MapProperty(job => job.Fun).SetElementName("fun");
                    cm.MapProperty(job => job.JobKeywordArguments).SetElementName("kwargs");
                    cm.MapProperty(job => job.Tgt).SetElementName("tgt");
                    cm.MapProperty(job => job.User).SetElementName("user");
                });

                // Register Dictionary<string, name> serializer provider to allow save of StringKeyedDictionary type
                BsonSerializer.RegisterSerializationProvider(new StringKeyedDictionarySerializerProvider());
            }
        }
    }
}
