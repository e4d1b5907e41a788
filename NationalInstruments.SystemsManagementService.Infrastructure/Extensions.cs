// Written new (service infrastructure library, not in the tree): async events, deep comparison of loosely typed
// data, date truncation, and the JSON helpers that turn loosely typed JSON into plain .NET values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.Infrastructure.Extensions
{
    public delegate Task AsyncEventHandler<TEventArgs>(object sender, TEventArgs args);

    public static class AsyncEventHandlerExtensions
    {
        /// <summary>
        /// Runs the handlers one after another, awaiting each; nothing happens when there are none.
        /// </summary>
        public static async Task InvokeAsync<TEventArgs>(this AsyncEventHandler<TEventArgs> handler, object sender, TEventArgs args)
        {
            if (handler == null)
            {
                return;
            }

            foreach (AsyncEventHandler<TEventArgs> single in handler.GetInvocationList())
            {
                await single(sender, args).ConfigureAwait(false);
            }
        }
    }

    /// <summary>
    /// Compares loosely typed values deeply: dictionaries by their entries, other sequences element by element,
    /// numbers by value whatever their type, strings and the rest with Equals.
    /// </summary>
    public class DeepObjectComparer : IEqualityComparer<object>
    {
        public new bool Equals(object x, object y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            if (IsNumber(x) && IsNumber(y))
            {
                return Convert.ToDecimal(x, CultureInfo.InvariantCulture) == Convert.ToDecimal(y, CultureInfo.InvariantCulture);
            }

            if (x is IDictionary xDictionary && y is IDictionary yDictionary)
            {
                if (xDictionary.Count != yDictionary.Count)
                {
                    return false;
                }

                foreach (DictionaryEntry entry in xDictionary)
                {
                    if (!yDictionary.Contains(entry.Key) || !Equals(entry.Value, yDictionary[entry.Key]))
                    {
                        return false;
                    }
                }

                return true;
            }

            if (x is not string && y is not string && x is IEnumerable xItems && y is IEnumerable yItems)
            {
                return xItems.Cast<object>().SequenceEqual(yItems.Cast<object>(), this);
            }

            return x.Equals(y);
        }

        public int GetHashCode(object obj)
        {
            switch (obj)
            {
                case null:
                    return 0;
                case string text:
                    return text.GetHashCode(StringComparison.Ordinal);
                case IDictionary dictionary:
                    var dictionaryHash = 17;
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        dictionaryHash ^= HashCode.Combine(entry.Key, GetHashCode(entry.Value));
                    }

                    return dictionaryHash;
                case IEnumerable items:
                    var hash = 19;
                    foreach (var item in items)
                    {
                        hash = (hash * 31) + GetHashCode(item);
                    }

                    return hash;
                default:
                    return IsNumber(obj) ? Convert.ToDecimal(obj, CultureInfo.InvariantCulture).GetHashCode() : obj.GetHashCode();
            }
        }

        private static bool IsNumber(object value)
        {
            return value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is decimal
                || (value is double d && !double.IsNaN(d) && !double.IsInfinity(d))
                || (value is float f && !float.IsNaN(f) && !float.IsInfinity(f));
        }
    }

    public static class EnumerableExtensions
    {
        /// <summary>
        /// True when both are null, or both hold equal elements in the same order.
        /// </summary>
        public static bool EnumerableEqual<T>(this IEnumerable<T> first, IEnumerable<T> second, IEqualityComparer<T> equalityComparer = null)
        {
            if (first == null || second == null)
            {
                return first == null && second == null;
            }

            return first.SequenceEqual(second, equalityComparer ?? EqualityComparer<T>.Default);
        }
    }

    public static class DateTimeExtensions
    {
        /// <summary>
        /// Drops what is finer than the step: 10:15:30.4567891 truncated to a millisecond is 10:15:30.456.
        /// </summary>
        public static DateTime Truncate(this DateTime dateTime, TimeSpan step)
        {
            if (step <= TimeSpan.Zero)
            {
                return dateTime;
            }

            return dateTime.AddTicks(-(dateTime.Ticks % step.Ticks));
        }
    }

    public static class ObjectExtensions
    {
        /// <summary>
        /// The value as JSON text.
        /// </summary>
        public static string Serialize(this object value)
        {
            return JsonSerializer.Serialize(value, value?.GetType() ?? typeof(object), JsonUtilities.SerializerOptions);
        }
    }

    public static class JsonUtilities
    {
        public static readonly JsonSerializerOptions SerializerOptions = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
            Converters = { new JsonObjectConverter() },
        };

        /// <summary>
        /// Reads JSON text; names match whatever their case. Text that is not JSON throws JsonException.
        /// </summary>
        public static T Deserialize<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, SerializerOptions);
        }
    }

    /// <summary>
    /// Reads a value whose type is object as a plain .NET value: true/false as bool, integers as long, other
    /// numbers as double, strings as string, arrays as List&lt;object&gt; and objects as
    /// Dictionary&lt;string, object&gt;. Writes a value by its actual type.
    /// </summary>
    public class JsonObjectConverter : JsonConverter<object>
    {
        public override object Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.True:
                    return true;
                case JsonTokenType.False:
                    return false;
                case JsonTokenType.Null:
                    return null;
                case JsonTokenType.String:
                    return reader.GetString();
                case JsonTokenType.Number:
                    return reader.TryGetInt64(out var integer) ? integer : (object)reader.GetDouble();
                case JsonTokenType.StartArray:
                    var list = new List<object>();
                    while (reader.Read() && reader.TokenType != JsonTokenType.EndArray)
                    {
                        list.Add(Read(ref reader, typeof(object), options));
                    }

                    return list;
                case JsonTokenType.StartObject:
                    var dictionary = new Dictionary<string, object>();
                    while (reader.Read() && reader.TokenType != JsonTokenType.EndObject)
                    {
                        var key = reader.GetString();
                        reader.Read();
                        dictionary[key] = Read(ref reader, typeof(object), options);
                    }

                    return dictionary;
                default:
                    throw new JsonException($"Unexpected JSON token {reader.TokenType}.");
            }
        }

        public override void Write(Utf8JsonWriter writer, object value, JsonSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNullValue();
            }
            else if (value.GetType() == typeof(object))
            {
                writer.WriteStartObject();
                writer.WriteEndObject();
            }
            else
            {
                JsonSerializer.Serialize(writer, value, value.GetType(), options);
            }
        }
    }
}
