/*
 * Converts dictionaries keyed by an enum to and from JSON objects whose property names are the
 * enum members' EnumMember values, or their plain names when no such attribute is set. Both
 * directions first build a lookup between enum values and these strings by reflection, then copy
 * the entries into a new dictionary with the keys translated. The serializer handles the values
 * themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.MessageBus.JsonConverters
{
    public class DictionaryWithEnumKeyConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Key and value types come from the generic arguments, and CanConvert admits only
            // Dictionary<TEnum, TValue>, so index 0 is the enum.
            var type = value.GetType();
            var keyType = type.GetGenericArguments()[0];
            var valueType = type.GetGenericArguments()[1];
            IDictionary enumKeys = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(keyType, typeof(string)));
            // Maps each enum value to its JSON key; for example, [EnumMember(Value="red")] Red
            // maps to "red", while an unattributed Blue stays "Blue".
            foreach (var e in Enum.GetValues(keyType))
            {
                var name = Enum.GetName(keyType, e);
                var member = (EnumMemberAttribute[])keyType.GetField(name)?.GetCustomAttributes(typeof(EnumMemberAttribute), true);
                if (member != null && member.Length > 0)
                {
                    enumKeys[e] = member[0].Value;
                }
                else
                {
                    enumKeys[e] = name;
                }
            }
            IDictionary stringKeys = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(typeof(string), valueType));
            foreach (DictionaryEntry kvp in (IDictionary)value)
            {
                // If two enum values share one EnumMember string, they collapse into one key, and
                // the later entry wins.
                stringKeys[enumKeys[kvp.Key]] = kvp.Value;
            }
            serializer.Serialize(writer, stringKeys);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null yields a null dictionary, not an empty one.
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            var keyType = objectType.GetGenericArguments()[0];
            var valueType = objectType.GetGenericArguments()[1];
            // This is the reverse lookup; a duplicated EnumMember string resolves to whichever
            // enum value is enumerated last.
            IDictionary enumKeys = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(typeof(string), keyType));
            foreach (var e in Enum.GetValues(keyType))
            {
                var name = Enum.GetName(keyType, e);
                var member = (EnumMemberAttribute[])keyType.GetField(name)?.GetCustomAttributes(typeof(EnumMemberAttribute), true);
                if (member != null && member.Length > 0)
                {
                    enumKeys[member[0].Value] = e;
                }
                else
                {
                    enumKeys[name] = e;
                }
            }
            IDictionary tmp = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(typeof(string), valueType));
            // Values are read into a string-keyed dictionary first, so the serializer converts
            // them while the keys stay raw strings.
            serializer.Populate(reader, tmp);
            IDictionary result = (IDictionary)Activator.CreateInstance(objectType);
            foreach (DictionaryEntry kvp in tmp)
            {
                // A key matching no name or EnumMember value looks up null, which the result
                // dictionary rejects with an exception.
                result[enumKeys[kvp.Key]] = kvp.Value;
            }
            return result;
        }

        public override bool CanConvert(Type objectType)
        {
            // Subclasses of Dictionary and other IDictionary types are not claimed.
            if (objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeof(Dictionary<,>) && objectType.GetGenericArguments()[0].IsEnum)
            {
                return true;
            }
            return false;
        }
    }
}
