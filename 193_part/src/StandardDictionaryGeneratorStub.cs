/*
 * Builds Dictionary<string, object> instances from a fixed number of key/value pairs, Create0
 * through Create9, where the digit is the pair count. Each method sizes the dictionary to exactly
 * that count, so filling it never resizes. It then adds the pairs in argument order and returns a
 * new instance on every call. Callers nest the results to form multi-level metadata, as in
 * CachingStub0 and the definition builders.
 */
using System.Collections.Generic;

/// <summary>
/// Abstract and holding only static members, so it is never instantiated and only groups the
/// builders.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
    /// <summary>
    /// Returns an empty dictionary with zero capacity, which grows on the first added entry.
    /// </summary>
    internal static Dictionary<string, object> Create0()
    {
        return new Dictionary<string, object>(0);
    }

    internal static Dictionary<string, object> Create1(string key1, object value1)
    {
        var result = new Dictionary<string, object>(1);
        // Add throws ArgumentNullException for a null key, while null values are accepted.
        result.Add(key1, value1);
        return result;
    }

    internal static Dictionary<string, object> Create2(string key1, object value1, string key2, object value2)
    {
        var result = new Dictionary<string, object>(2);
        // Keys must differ: a duplicate key2 makes Add throw ArgumentException, and the
        // half-filled dictionary is discarded.
        result.Add(key1, value1);
        result.Add(key2, value2);
        return result;
    }

    internal static Dictionary<string, object> Create3(string key1, object value1, string key2, object value2, string key3, object value3)
    {
        // For example, Create3("A", 1, "B", 2, "C", 3) yields a dictionary of count 3 with
        // capacity 3, so a fourth Add would resize it.
        var result = new Dictionary<string, object>(3);
        result.Add(key1, value1);
        result.Add(key2, value2);
        result.Add(key3, value3);
        return result;
    }

    internal static Dictionary<string, object> Create4(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4)
    {
        var result = new Dictionary<string, object>(4);
        result.Add(key1, value1);
        result.Add(key2, value2);
        result.Add(key3, value3);
        result.Add(key4, value4);
        return result;
    }

    internal static Dictionary<string, object> Create5(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5)
    {
        var result = new Dictionary<string, object>(5);
        result.Add(key1, value1);
        result.Add(key2, value2);
        result.Add(key3, value3);
        result.Add(key4, value4);
        result.Add(key5, value5);
        return result;
    }

    internal static Dictionary<string, object> Create6(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6)
    {
        // Used by PushCommandContentImports, whose six pairs fill the capacity of 6 exactly.
        var result = new Dictionary<string, object>(6);
        result.Add(key1, value1);
        result.Add(key2, value2);
        result.Add(key3, value3);
        result.Add(key4, value4);
        result.Add(key5, value5);
        result.Add(key6, value6);
        return result;
    }

    internal static Dictionary<string, object> Create7(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7)
    {
        // Same pattern as the smaller builders. Argument order fixes only insertion order, which
        // Dictionary does not promise to keep when enumerating.
        var result = new Dictionary<string, object>(7);
        result.Add(key1, value1);
        result.Add(key2, value2);
        result.Add(key3, value3);
        result.Add(key4, value4);
        result.Add(key5, value5);
        result.Add(key6, value6);
        result.Add(key7, value7);
        return result;
    }

    internal static Dictionary<string, object> Create8(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8)
    {
        var result = new Dictionary<string, object>(8);
        result.Add(key1, value1);
        result.Add(key2, value2);
        result.Add(key3, value3);
        result.Add(key4, value4);
        result.Add(key5, value5);
        result.Add(key6, value6);
        result.Add(key7, value7);
        result.Add(key8, value8);
        return result;
    }

    internal static Dictionary<string, object> Create9(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8, string key9, object value9)
    {
        // Nine pairs is the largest count offered here; more pairs need a new overload or a
        // collection initializer, as in TestPanelDocumentTypeExports.
        var result = new Dictionary<string, object>(9);
        result.Add(key1, value1);
        result.Add(key2, value2);
        result.Add(key3, value3);
        result.Add(key4, value4);
        result.Add(key5, value5);
        result.Add(key6, value6);
        result.Add(key7, value7);
        result.Add(key8, value8);
        result.Add(key9, value9);
        return result;
    }
}
