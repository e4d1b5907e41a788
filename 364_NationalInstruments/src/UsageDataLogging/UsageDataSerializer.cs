using Newtonsoft.Json;

namespace NationalInstruments.UsageDataLogging;

/// <summary>
/// Contains methods for serializing and deserializing data to/from JSON objects.
/// </summary>
public static class UsageDataSerializer
{
    /// <summary>
    /// The prefix that is used to identify an error from JSON.NET during deserialization.
    /// </summary>
    public const string JsonSerializationErrorPrefix = "JSON.Error::";

    /// <summary>
    /// The prefix that is used to identify the version of JSON.NET that should be used for deserialization.
    /// </summary>
    private const string JsonSerializationPrefix = "JSON.V1::";

    /// <summary>
    /// Converts the object to a JSON.NET serialized string. Does not include a prefix by default.
    /// </summary>
    /// <param name="usageData">The object to serialize.</param>
    /// <param name="serializedValue">The serialized string that was generated.</param>
    /// <param name="includePrefix">True if the result should contain the JSON.NET prefix value; otherwise, false.</param>
    /// <returns>True if the value was serialized; otherwise, false.</returns>
    public static bool TrySerializeUsageDataEventValue(object usageData, out string serializedValue, bool includePrefix = false)
    {
        // Starting from the error prefix means a failed call returns that prefix followed by the
        // exception message, so callers can recognize a failure by the prefix alone.
        serializedValue = JsonSerializationErrorPrefix;

        try
        {
            // The version prefix is added only on request; the default output is bare JSON.
            string prefix = includePrefix ? JsonSerializationPrefix : string.Empty;
            // Reference loops are dropped, null members are omitted, and nesting is capped at 4
            // levels, so deep object graphs fail here instead of producing huge payloads.
            serializedValue = prefix + JsonConvert.SerializeObject(usageData, Settings);
            return true;
        }
        catch (JsonException exception)
        {
            // Only JsonException is caught. Any other exception thrown by a member getter reaches
            // the caller.
            serializedValue += exception.Message;
        }

        return false;
    }

    /// <summary>
    /// Deserializes the JSON.NET-serialized string into the given type.
    /// </summary>
    /// <param name="serializedData">The serialized string data.</param>
    /// <param name="value">The deserialized result.</param>
    /// <typeparam name="T">The class to which to deserialize the serialized string.</typeparam>
    /// <returns>True if the deserialization succeeded; otherwise, false.</returns>
    public static bool TryDeserializeUserDataEventValue<T>(string serializedData, out T value)
    {
        // On failure the out value stays at default(T), so callers must check the return value
        // rather than test the result for null.
        value = default;
        try
        {
            // Deserialization uses default settings, not the serializer settings. A string
            // produced with the version prefix is not valid JSON and returns false.
            value = JsonConvert.DeserializeObject<T>(serializedData);
            return true;
        }
        catch (JsonException)
        {
            // Cannot deserialize the usage data value.
        }

        return false;
    }

    /// <summary>
    /// JsonSerializerSettings that ignore reference loops in objects, keeps the nesting depth to 4, and omits nulls.
    /// </summary>
    private static readonly JsonSerializerSettings Settings = new()
    {
        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        MaxDepth = 4,
        NullValueHandling = NullValueHandling.Ignore,
    };
}
