/*
 * Registers BSON class maps for MinionEntry and for the types nested in it: license, activation
 * and connection data, and the three data property wrappers. Each property gets a snake_case
 * element name that matches the JsonProperty names on the model. All of it runs only while
 * MinionEntry has no class map. The nested maps are registered without their own checks, so they
 * rely on no other code having mapped those types first, since registering a type twice throws.
 * The StringKeyedDictionary serializer provider is added last, under the same guard.
 */
using System;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Serializers;
using NationalInstruments.Skyline.DataStore.Providers.Mongo;
using NationalInstruments.Skyline.Salt.Repository.Bson;
using NationalInstruments.Skyline.Salt.Repository.Model.v0.Minions;

namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Minions.Bson
{
    public class MinionsBsonDataModelRegistrar : IBsonDataModelRegistrar
    {
        public void RegisterModel()
        {
            if (!BsonClassMap.IsClassMapRegistered(typeof(MinionEntry)))
            {
                BsonClassMap.RegisterClassMap<MinionEntry>(cm =>
                {
                    cm.MapProperty(minion => minion.Id).SetElementName("id");
                    cm.MapProperty(minion => minion.CreatedTimestamp).SetElementName("created_timestamp");
                    cm.MapProperty(minion => minion.LastUpdatedTimestamp).SetElementName("last_updated_timestamp");
                    cm.MapProperty(minion => minion.Activation).SetElementName("activation");
                    cm.MapProperty(minion => minion.Connected).SetElementName("connected");
                    cm.MapProperty(minion => minion.Grains).SetElementName("grains");
                    cm.MapProperty(minion => minion.SysApi).SetElementName("sysapi");
                    cm.MapProperty(minion => minion.Packages).SetElementName("packages");
                    cm.MapProperty(minion => minion.Feeds).SetElementName("feeds");
                    cm.MapProperty(minion => minion.Keywords).SetElementName("keywords");
                    cm.MapProperty(minion => minion.Properties).SetElementName("properties");
                    cm.MapProperty(minion => minion.Groups).SetElementName("groups");
                    // As for JobEntry, the two top-level timestamps use a Local-kind serializer:
                    // they are stored as UTC milliseconds and read back as local time. Timestamps
                    // inside ActivationData and MinionConnection keep the default DateTime
                    // handling.
                    cm.GetMemberMap(minion => minion.CreatedTimestamp).SetSerializer(new DateTimeSerializer(DateTimeKind.Local, BsonType.DateTime));
                    cm.GetMemberMap(minion => minion.LastUpdatedTimestamp).SetSerializer(new DateTimeSerializer(DateTimeKind.Local, BsonType.DateTime));
                    // Makes MinionEntry the root of its class hierarchy for discriminator
                    // handling.
                    cm.SetIsRootClass(true);
                });

                // License data
                BsonClassMap.RegisterClassMap<LicenseData>(cm =>
                {
                    // License name and version are stored under the prefixed names license_name
                    // and license_version rather than plain name and version.
                    cm.MapProperty(license => license.Name).SetElementName("license_name");
                    cm.MapProperty(license => license.Version).SetElementName("license_version");
                });

                // Activation data
                BsonClassMap.RegisterClassMap<ActivationData>(cm =>
                {
                    cm.MapProperty(activation => activation.LastUpdatedTimestamp).SetElementName("last_updated_timestamp");
                    cm.MapProperty(activation => activation.Activated).SetElementName("activated");
                    // The License member is serialized with the LicenseData map registered just
                    // above.
                    cm.MapProperty(activation => activation.License).SetElementName("license");
                });

                // Minion connection
                BsonClassMap.RegisterClassMap<MinionConnection>(cm =>
                {
                    // The C# property is LastUpdateTimestamp, but the element name is
                    // last_updated_timestamp, the same name used for the timestamps at the other
                    // levels.
                    cm.MapProperty(connection => connection.LastUpdateTimestamp).SetElementName("last_updated_timestamp");
                    cm.MapProperty(connection => connection.State).SetElementName("state");
                    cm.MapProperty(connection => connection.Timestamp).SetElementName("timestamp");
                });

                // Minion property data
                BsonClassMap.RegisterClassMap<MinionDictionaryDataProperty>(cm =>
                {
                    cm.MapProperty(property => property.Data).SetElementName("data");
                });

                // The three property wrappers all store their payload under the same element name,
                // data; only the payload type differs between them.
                BsonClassMap.RegisterClassMap<MinionObjectListDataProperty>(cm =>
                {
                    cm.MapProperty(property => property.Data).SetElementName("data");
                });

                BsonClassMap.RegisterClassMap<MinionStringListDataProperty>(cm =>
                {
                    cm.MapProperty(property => property.Data).SetElementName("data");
                });

                // Register Dictionary<string, name> serializer provider to allow save of StringKeyedDictionary type
                BsonSerializer.RegisterSerializationProvider(new StringKeyedDictionarySerializerProvider());
            }
        }
    }
}
