using System;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Serializers;
using NationalInstruments.Skyline.DataStore.Providers.Mongo;
using NationalInstruments.Skyline.Salt.Repository.Model.v0.Groups;

namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Groups.Bson
{
    /// <summary>
    /// Used to registers the Group DataModel to the mongo DataModelRegistry
    /// </summary>
    /// <remarks>
    /// This needs to be public and implicit constructor
    /// so that it can be registered using MEF.
    /// </remarks>
    public class GroupsBsonDataModelRegistrar : IBsonDataModelRegistrar
    {
        /// <summary>
        /// Registers <see cref="GroupEntry"/> to the database
        /// </summary>
        public void RegisterModel()
        {
            // BSON class maps can be registered only once per type, so this check lets
            // RegisterModel run repeatedly without throwing.
            if (!BsonClassMap.IsClassMapRegistered(typeof(GroupEntry)))
            {
                BsonClassMap.RegisterClassMap<GroupEntry>(cm =>
                {
                    // The id is held as a string in the model but stored as an ObjectId, so Id
                    // must be a valid 24-digit hex string or serialization fails.
                    cm.MapIdProperty(group => group.Id)
                        .SetElementName(@"_id")
                        .SetSerializer(new StringSerializer(BsonType.ObjectId));
                    cm.MapProperty(group => group.Gid)
                        .SetElementName(@"gid");
                    cm.MapProperty(group => group.LastUpdatedTimestamp)
                        .SetElementName(@"last_updated_timestamp");
                    cm.MapProperty(group => group.Name)
                        .SetElementName(@"name");
                    cm.MapProperty(group => group.Type)
                        .SetElementName(@"type");
                    cm.MapProperty(group => group.ParentGid)
                        .SetElementName(@"parentGid");

                    // Timestamps are returned as local time on read; BSON itself stores them as
                    // UTC.
                    cm.GetMemberMap(group => group.LastUpdatedTimestamp)
                        .SetSerializer(new DateTimeSerializer(DateTimeKind.Local, BsonType.DateTime));

                    // Marks GroupEntry as a root class, so the driver writes a type discriminator
                    // into its documents.
                    cm.SetIsRootClass(true);
                });
            }
        }
    }
}
