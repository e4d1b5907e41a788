/*
 * Builds the BSON class map for GroupEntry the first time RegisterModel runs, mapping Id to the
 * document _id and storing Name and LastUpdatedTimestamp under fixed element names.
 */
namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Groups.Bson
{
    using System;
    using DataStore.Providers.Mongo;
    using MongoDB.Bson.Serialization;
    using MongoDB.Bson.Serialization.Serializers;

    /// <summary>
    /// Registers the standard group bson object for use with the Bson serializer
    /// </summary>
    public class GroupsBsonDataModelRegistrar : IBsonDataModelRegistrar
    {
        /// <inheritdoc/>
        public void RegisterModel()
        {
            if (!BsonClassMap.IsClassMapRegistered(typeof(GroupEntry)))
            {
                BsonClassMap.RegisterClassMap<GroupEntry>(cm =>
                {
                    cm.MapIdProperty(group => group.Id).SetElementName("_id");
                    cm.MapProperty(group => group.Name).SetElementName("name");
                    cm.MapProperty(group => group.LastUpdatedTimestamp).SetElementName("last_updated_timestamp");
                    // BSON stores dates as UTC; this serializer converts them back to Local kind
                    // on read, matching the DateTime.Now value that GroupEntry's constructor
                    // assigns.
                    cm.GetMemberMap(group => group.LastUpdatedTimestamp).SetSerializer(new DateTimeSerializer(DateTimeKind.Local));
                    cm.SetIsRootClass(true);
                });        
            }
        }
    }
}
