using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    /// <summary>
    /// object that represents the Body of the Response sent when a update or create occurs.
    /// </summary>
    public class SmtpUpdateOrCreateAddressGroupResponseBody
    {
        /// <summary>
        /// The id goes out as the JSON string "id" and is mapped to a BSON ObjectId, so it must be
        /// a valid ObjectId hex string.
        /// </summary>
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
