/*
 * Registers the BSON mapping for JobEntry, then calls the registrars for its nested configuration,
 * keyword-argument and result types. The nested registrars are called only when this call finds
 * JobEntry unmapped. Each nested registrar also checks its own type, so it does no harm if it has
 * already run.
 */
using System;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Serializers;
using NationalInstruments.Skyline.DataStore.Providers.Mongo;
using NationalInstruments.Skyline.Salt.Repository.Bson;

namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Jobs.Bson
{
    /// <summary>
    /// Register data model
    /// </summary>
    public class JobsBsonDataModelRegistrar : IBsonDataModelRegistrar
    {
        /// <summary>
        /// Register the map
        /// </summary>
        public void RegisterModel()
        {
            if (!BsonClassMap.IsClassMapRegistered(typeof(JobEntry)))
            {
                BsonClassMap.RegisterClassMap<JobEntry>(cm =>
                {
                    cm.MapProperty(job => job.Jid).SetElementName("jid");
                    cm.MapProperty(job => job.Id).SetElementName("id");
                    cm.MapProperty(job => job.CreatedTimestamp).SetElementName("created_timestamp");
                    cm.MapProperty(job => job.LastUpdatedTimestamp).SetElementName("last_updated_timestamp");
                    cm.MapProperty(job => job.JobStateData).SetElementName("_state_data");
                    cm.MapProperty(job => job.State).SetElementName("state");
                    cm.MapProperty(job => job.Config).SetElementName("conf");
                    cm.MapProperty(job => job.Result).SetElementName("result");
                    cm.MapProperty(job => job.Functions).SetElementName("fun");
                    // Both timestamps are written as BSON DateTime values, which hold UTC
                    // milliseconds. They are read back as DateTimeKind.Local, and sub-millisecond
                    // ticks are lost: for example, 12:00:00.1234567 reads back as 12:00:00.123.
                    cm.GetMemberMap(job => job.CreatedTimestamp).SetSerializer(new DateTimeSerializer(DateTimeKind.Local, BsonType.DateTime));
                    cm.GetMemberMap(job => job.LastUpdatedTimestamp).SetSerializer(new DateTimeSerializer(DateTimeKind.Local, BsonType.DateTime));
                    // Marks JobEntry as the root of its class hierarchy for discriminator
                    // handling.
                    cm.SetIsRootClass(true);
                });

                new JobConfigurationDataModelRegistrar().RegisterModel();
                new JobMetadataDataModelRegistrar().RegisterModel();
                new JobResultDataModelRegistrar().RegisterModel();
            }
        }
    }
}
