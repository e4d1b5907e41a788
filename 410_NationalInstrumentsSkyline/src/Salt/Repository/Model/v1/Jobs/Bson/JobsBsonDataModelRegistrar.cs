/*
 * Registers the BSON mapping for JobEntry on the first call. Nine properties get explicit element
 * names, the three timestamps get Local-kind serializers, and a dictionary serializer provider is
 * added to the global BsonSerializer registry. Later calls do nothing because the whole body sits
 * under the registration check.
 */
namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.Bson
{
    using System;
    using DataStore.Providers.Mongo;
    using MongoDB.Bson;
    using MongoDB.Bson.Serialization;
    using MongoDB.Bson.Serialization.Serializers;
    using Repository.Bson;

    /// <summary>
    /// Registers the standard Salt job object for use with the Bson serializer
    /// </summary>
    public class JobsBsonDataModelRegistrar : IBsonDataModelRegistrar
    {
        /// <inheritdoc/>
        public void RegisterModel()
        {
            if (!BsonClassMap.IsClassMapRegistered(typeof(JobEntry)))
            {
                // The map is built with an initializer and no AutoMap call, so only the properties
                // mapped here are written, and a new JobEntry property is not stored until it is
                // mapped below.
                BsonClassMap.RegisterClassMap<JobEntry>(cm =>
                {
                    cm.MapProperty(job => job.Jid).SetElementName("jid");
                    cm.MapProperty(job => job.Id).SetElementName("id");

                    cm.MapProperty(job => job.CreatedTimestamp).SetElementName("created_timestamp");
                    cm.MapProperty(job => job.LastUpdatedTimestamp).SetElementName("last_updated_timestamp");
                    cm.MapProperty(job => job.DispatchedTimestamp).SetElementName("dispatched_timestamp");
                    cm.MapProperty(job => job.State).SetElementName("state");
                    cm.MapProperty(job => job.Metadata).SetElementName("metadata");
                    cm.MapProperty(job => job.Config).SetElementName("config");
                    cm.MapProperty(job => job.Result).SetElementName("result");

                    cm.GetMemberMap(job => job.CreatedTimestamp).SetSerializer(new DateTimeSerializer(DateTimeKind.Local));
                    cm.GetMemberMap(job => job.LastUpdatedTimestamp).SetSerializer(new DateTimeSerializer(DateTimeKind.Local));
                    // DispatchedTimestamp uses a different serializer type from the other two
                    // timestamps, set to Local kind with a BSON DateTime representation.
                    cm.GetMemberMap(job => job.DispatchedTimestamp).SetSerializer(new NullableDateTimeSerializer(DateTimeKind.Local, BsonType.DateTime));

                    cm.SetIsRootClass(true);
                });

                // Runs only inside the guard, so this registrar adds the provider once.
                BsonSerializer.RegisterSerializationProvider(new StringKeyedDictionarySerializerProvider());
            }
        }
    }
}
