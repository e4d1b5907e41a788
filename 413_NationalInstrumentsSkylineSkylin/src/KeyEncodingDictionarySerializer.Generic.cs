/*
 * Stores string-keyed dictionaries in MongoDB with their keys passed through EncodeKeyForMongo on
 * write and DecodeMongoKey on read, while the base serializer writes and reads the document
 * itself. Serialize builds an encoded copy, and Deserialize rewrites the keys of the dictionary
 * the base returns.
 */
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Serializers;
using NationalInstruments.Skyline.SkylineUtilities.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    /// <summary>
    /// Dictionary Serializer that encodes keys specifically for mongo.
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    public class KeyEncodingDictionarySerializer<TValue> : DictionarySerializerBase<Dictionary<string, TValue>, string, TValue>
    {
        /// <summary>
        /// Serialize keys in dictionary.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="args"></param>
        /// <param name="value"></param>
        public override void Serialize(BsonSerializationContext context, BsonSerializationArgs args, Dictionary<string, TValue> value)
        {
            // A null dictionary has no keys to encode, so it goes to the base serializer
            // unchanged.
            if (value is null)
            {
                base.Serialize(context, args, value);
                return;
            }

            // Encoding into a new dictionary leaves the caller's one untouched; if two keys encode
            // alike, the later one in enumeration order wins.
            var encodedValue = new Dictionary<string, TValue>();

            foreach (var item in value.ToList())
            {
                var encodedKey = item.Key.EncodeKeyForMongo();
                encodedValue[encodedKey] = item.Value;
            }

            base.Serialize(context, args, encodedValue);
        }

        /// <summary>
        /// Deserialize keys in mongo dictionary into expected dictionary with actual keys.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public override Dictionary<string, TValue> Deserialize(BsonDeserializationContext context, BsonDeserializationArgs args)
        {
            var mongoDictionary = base.Deserialize(context, args);
            if (mongoDictionary != null)
            {
                // ToList takes a snapshot, so the dictionary can change while the loop runs.
                foreach (var item in mongoDictionary.ToList())
                {
                    // Removing before adding matters: when a key decodes to itself, the entry is
                    // put straight back instead of being deleted after it is re-added.
                    mongoDictionary.Remove(item.Key);
                    var decodedKey = item.Key.DecodeMongoKey();
                    mongoDictionary[decodedKey] = item.Value;
                }
            }

            return mongoDictionary;
        }

        /// <summary>
        /// Deprecated function
        /// </summary>
        /// <returns></returns>
        [System.Obsolete("CreateInstance is deprecated. Please use CreateAccumulator instead.")]
        protected Dictionary<string, TValue> CreateInstance() => new Dictionary<string, TValue>();

        /// <summary>
        /// Through CreateInstance, the base serializer reads the entries into an empty Dictionary.
        /// </summary>
        protected override ICollection<KeyValuePair<string, TValue>> CreateAccumulator() => CreateInstance();
    }
}
