/*
 * Registers BSON class maps for MinionEntry and for each property-wrapper type it holds, so a
 * minion document nests each section as a sub-document with a "data" element and a shared
 * "last_updated_timestamp". All maps are added in one pass guarded only by the MinionEntry check,
 * so they are registered together on the first call and not again. If any of these types were
 * registered separately beforehand, RegisterClassMap would throw here.
 */
namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions.Bson
{
    using System;
    using DataStore.Providers.Mongo;
    using MongoDB.Bson.Serialization;
    using MongoDB.Bson.Serialization.Serializers;
    using Repository.Bson;

    /// <summary>
    /// Registers the standard Salt minion bson object for use with the Bson serializer
    /// </summary>
    public class MinionsBsonDataModelRegistrar : IBsonDataModelRegistrar
    {
        /// <inheritdoc/>
        public void RegisterModel()
        {
            if (!BsonClassMap.IsClassMapRegistered(typeof(MinionEntry)))
            {
                // Only the listed members are mapped, as no AutoMap call is made, and Id becomes
                // the document _id.
                BsonClassMap.RegisterClassMap<MinionEntry>(cm =>
                {
                    cm.MapIdProperty(minion => minion.Id).SetElementName("_id");
                    cm.MapProperty(minion => minion.Alias).SetElementName("alias");

                    cm.MapProperty(minion => minion.CreatedTimestamp).SetElementName("created_timestamp");
                    cm.MapProperty(minion => minion.LastUpdatedTimestamp).SetElementName("last_updated_timestamp");

                    cm.MapProperty(minion => minion.Activation).SetElementName("activation");
                    cm.MapProperty(minion => minion.Connected).SetElementName("connected");
                    // Grains and Feeds share the MinionDictionaryDataProperty map, and Keywords
                    // and Groups share the MinionStringListDataProperty map, so a change to either
                    // map affects both members.
                    cm.MapProperty(minion => minion.Grains).SetElementName("grains");
                    cm.MapProperty(minion => minion.SysApi).SetElementName("sysapi");
                    cm.MapProperty(minion => minion.Packages).SetElementName("packages");
                    cm.MapProperty(minion => minion.Feeds).SetElementName("feeds");
                    cm.MapProperty(minion => minion.Keywords).SetElementName("keywords");
                    cm.MapProperty(minion => minion.Properties).SetElementName("properties");
                    cm.MapProperty(minion => minion.Groups).SetElementName("groups");

                    // The two top-level timestamps are stored as UTC and read back with Local
                    // kind.
                    cm.GetMemberMap(minion => minion.CreatedTimestamp).SetSerializer(new DateTimeSerializer(DateTimeKind.Local));
                    cm.GetMemberMap(minion => minion.LastUpdatedTimestamp).SetSerializer(new DateTimeSerializer(DateTimeKind.Local));

                    cm.SetIsRootClass(true);
                });

                // The derived wrapper types below inherit this base map, so each of them writes
                // LastUpdatedTimestamp as "last_updated_timestamp" with the Local-kind serializer
                // without mapping it again. For example, a MinionActivation sub-document holds
                // "last_updated_timestamp" beside its "data" element.
                BsonClassMap.RegisterClassMap<MinionBaseTimestampProperty>(cm =>
                {
                    cm.MapProperty(property => property.LastUpdatedTimestamp).SetElementName("last_updated_timestamp");
                    cm.GetMemberMap(property => property.LastUpdatedTimestamp).SetSerializer(new DateTimeSerializer(DateTimeKind.Local));
                });
                
                BsonClassMap.RegisterClassMap<MinionActivation>(cm => 
                {
                    cm.MapProperty(activation => activation.Data).SetElementName("data");
                });

                BsonClassMap.RegisterClassMap<MinionActivationData>(cm =>
                {
                    cm.MapProperty(activation => activation.LicenseVersion).SetElementName("license_version");  
                    cm.MapProperty(activation => activation.LicenseName).SetElementName("license_name");
                    cm.MapProperty(activation => activation.Activated).SetElementName("activated");
                });
                
                BsonClassMap.RegisterClassMap<MinionConnection>(cm =>
                {
                    cm.MapProperty(connection => connection.Data).SetElementName("data");
                });

                BsonClassMap.RegisterClassMap<MinionConnectionData>(cm =>
                {
                    cm.MapProperty(connection => connection.State).SetElementName("state");
                    // EnumSerializer with no representation argument writes MinionState by its
                    // underlying numeric value rather than its name, so renumbering the enum
                    // changes how stored states read back.
                    cm.GetMemberMap(connection => connection.State).SetSerializer(new EnumSerializer<MinionState>());
                });

                BsonClassMap.RegisterClassMap<MinionDictionaryDataProperty>(cm =>
                {
                    cm.MapProperty(property => property.Data).SetElementName("data");
                });

                BsonClassMap.RegisterClassMap<MinionPackagesDataProperty>(cm =>
                {
                    cm.MapProperty(property => property.Data).SetElementName("data");
                });

                BsonClassMap.RegisterClassMap<MinionObjectListDataProperty>(cm =>
                {
                    cm.MapProperty(property => property.Data).SetElementName("data");
                });
                
                BsonClassMap.RegisterClassMap<MinionProperties>(cm =>
                {
                    cm.MapProperty(properties => properties.Data).SetElementName("data");
                });
                
                BsonClassMap.RegisterClassMap<MinionStringListDataProperty>(cm =>
                {
                    cm.MapProperty(property => property.Data).SetElementName("data");
                });

                // JobsBsonDataModelRegistrar registers the same provider type, and each registrar
                // adds its own instance on its first call.
                BsonSerializer.RegisterSerializationProvider(new StringKeyedDictionarySerializerProvider());
            }
        }
    }
}
