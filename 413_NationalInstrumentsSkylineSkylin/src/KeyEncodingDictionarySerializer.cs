/*
 * Stores string-to-string dictionaries through the MongoDB BSON dictionary serializer, rewriting
 * the key characters MongoDB treats specially in field names: every period and a leading dollar
 * sign become full-width lookalikes on write and are turned back on read. Serialize builds a
 * rewritten copy and passes it to the base serializer. Deserialize lets the base class build the
 * dictionary and then rekeys it in place. CreateAccumulator gives the base class the same plain
 * Dictionary type to fill.
 */
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Serializers;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    /// <summary>
    /// A serializer to encode and decode reserved characters for dictionaries.
    /// </summary>
    public class KeyEncodingDictionarySerializer : DictionarySerializerBase<Dictionary<string, string>, string, string>
    {
        private const char Period = '.';
        private const char DollarSign = '$';

        private const char FullWidthFullStop = '．';
        private const char FullWidthDollarSign = '＄';

        /// <summary>
        /// Serializes a Dictionary to a Database.
        /// </summary>
        /// <param name="context">Serialization context</param>
        /// <param name="args">Serialization arguments</param>
        /// <param name="value">object to serialize</param>
        public override void Serialize(BsonSerializationContext context, BsonSerializationArgs args, Dictionary<string, string> value)
        {
            // A null dictionary goes straight to the base serializer, which decides how it is
            // written.
            if (value == null)
            {
                base.Serialize(context, args, value);
                return;
            }

            var dictIn = value;
            var dictOut = CreateInstance();

            // Keys are rewritten into a new dictionary, so the caller's dictionary is not changed.
            // If two keys encode alike, such as "a.b" and "a．b", the later one overwrites the
            // earlier through the indexer.
            foreach (var item in dictIn.ToList())
            {
                string key = string.Copy(item.Key);

                if (key.Contains(Period))
                {
                    key = key.Replace(Period, FullWidthFullStop);
                }

                // Only the first character is checked, so "$a$b" becomes "＄a$b". An empty key
                // skips this step.
                if (key.Length > 0 && key[0].Equals(DollarSign))
                {
                    key = FullWidthDollarSign + key.Substring(1);
                }

                dictOut[key] = item.Value;
            }

            base.Serialize(context, args, dictOut);
        }

        /// <summary>
        /// Deserializes a Database Entry.
        /// </summary>
        /// <param name="context">Deserialization context</param>
        /// <param name="args">Deserialization arguments</param>
        public override Dictionary<string, string> Deserialize(BsonDeserializationContext context, BsonDeserializationArgs args)
        {
            var dict = base.Deserialize(context, args);

            if (dict != null)
            {
                // Looping over a ToList snapshot lets entries be removed and re-added during the
                // loop. Each entry is removed first so that its decoded key replaces it, for
                // example "a．b" becomes "a.b".
                foreach (var item in dict.ToList())
                {
                    dict.Remove(item.Key);
                    string key = string.Copy(item.Key);

                    if (key.Contains(FullWidthFullStop))
                    {
                        key = key.Replace(FullWidthFullStop, Period);
                    }

                    // Only a leading full-width dollar sign is reversed. One later in the key
                    // stays as stored.
                    if (key.Length > 0 && key[0].Equals(FullWidthDollarSign))
                    {
                        key = DollarSign + key.Substring(1);
                    }

                    dict[key] = item.Value;
                }
            }

            return dict;
        }

        /// <summary>
        /// Creates the new empty instance of Dictionary.
        /// </summary>
        /// <returns></returns>
        protected Dictionary<string, string> CreateInstance()
        {
            return new Dictionary<string, string>();
        }

        protected override ICollection<KeyValuePair<string, string>> CreateAccumulator() => CreateInstance();
    }
}
