/*
 * Holds static helpers that each build and return a new Dictionary<string, object> from 0 to 9
 * key/value pairs passed as alternating arguments. Each helper sets the dictionary's capacity to
 * its pair count, so no resize happens while the entries are added. The helpers insert with Add in
 * argument order, so a null key throws ArgumentNullException and a repeated key throws
 * ArgumentException.
 */
using System.Collections.Generic;

/// <summary>
/// Used only through its static helpers. Because the class is abstract, it cannot be instantiated
/// directly.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
    /// <summary>
    /// The zero-pair case: an empty dictionary created with capacity 0.
    /// </summary>
    internal static Dictionary<string, object> Default()
    {
        return new Dictionary<string, object>(0);
    }

    /// <summary>
    /// Despite the local's name, every helper here allocates a new dictionary per call, so callers
    /// never share an instance.
    /// </summary>
    internal static Dictionary<string, object> b(string key1, object value1)
    {
        Dictionary<string, object> cached = new Dictionary<string, object>(1);
        cached.Add(key1, value1);
        return cached;
    }

    /// <summary>
    /// Two pairs. Used by GetCatalogMetadata for the outer metadata dictionary.
    /// </summary>
    internal static Dictionary<string, object> c(string key1, object value1, string key2, object value2)
    {
        Dictionary<string, object> cached = new Dictionary<string, object>(2);
        cached.Add(key1, value1);
        cached.Add(key2, value2);
        return cached;
    }

    /// <summary>
    /// Three pairs. Used by GetCatalogMetadata for the nested Assembly dictionary.
    /// </summary>
    internal static Dictionary<string, object> d(string key1, object value1, string key2, object value2, string key3, object value3)
    {
        Dictionary<string, object> cached = new Dictionary<string, object>(3);
        cached.Add(key1, value1);
        cached.Add(key2, value2);
        cached.Add(key3, value3);
        return cached;
    }

    /// <summary>
    /// Four pairs, added in argument order.
    /// </summary>
    internal static Dictionary<string, object> e(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4)
    {
        Dictionary<string, object> cached = new Dictionary<string, object>(4);
        cached.Add(key1, value1);
        cached.Add(key2, value2);
        cached.Add(key3, value3);
        cached.Add(key4, value4);
        return cached;
    }

    /// <summary>
    /// Five pairs, capacity 5.
    /// </summary>
    internal static Dictionary<string, object> f(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5,
                                                          object value5)
    {
        Dictionary<string, object> cached = new Dictionary<string, object>(5);
        cached.Add(key1, value1);
        cached.Add(key2, value2);
        cached.Add(key3, value3);
        cached.Add(key4, value4);
        cached.Add(key5, value5);
        return cached;
    }

    /// <summary>
    /// Six pairs, capacity 6.
    /// </summary>
    internal static Dictionary<string, object> Sixtuplet(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5,
                                                         string key6, object value6)
    {
        Dictionary<string, object> cached = new Dictionary<string, object>(6);
        cached.Add(key1, value1);
        cached.Add(key2, value2);
        cached.Add(key3, value3);
        cached.Add(key4, value4);
        cached.Add(key5, value5);
        cached.Add(key6, value6);
        return cached;
    }

    /// <summary>
    /// Seven pairs, capacity 7.
    /// </summary>
    internal static Dictionary<string, object> h(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5,
                                                         string key6, object value6, string key7, object value7)
    {
        Dictionary<string, object> cached = new Dictionary<string, object>(7);
        cached.Add(key1, value1);
        cached.Add(key2, value2);
        cached.Add(key3, value3);
        cached.Add(key4, value4);
        cached.Add(key5, value5);
        cached.Add(key6, value6);
        cached.Add(key7, value7);
        return cached;
    }

    /// <summary>
    /// Eight pairs, capacity 8.
    /// </summary>
    internal static Dictionary<string, object> Octuplet(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5,
                                                        string key6, object value6, string key7, object value7, string key8, object value8)
    {
        Dictionary<string, object> cached = new Dictionary<string, object>(8);
        cached.Add(key1, value1);
        cached.Add(key2, value2);
        cached.Add(key3, value3);
        cached.Add(key4, value4);
        cached.Add(key5, value5);
        cached.Add(key6, value6);
        cached.Add(key7, value7);
        cached.Add(key8, value8);
        return cached;
    }

    /// <summary>
    /// Nine pairs, the largest count these helpers handle.
    /// </summary>
    internal static Dictionary<string, object> Nonuplet(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5,
                                                        string key6, object value6, string key7, object value7, string key8, object value8, string key9, object value9)
    {
        Dictionary<string, object> cached = new Dictionary<string, object>(9);
        cached.Add(key1, value1);
        cached.Add(key2, value2);
        cached.Add(key3, value3);
        cached.Add(key4, value4);
        cached.Add(key5, value5);
        cached.Add(key6, value6);
        cached.Add(key7, value7);
        cached.Add(key8, value8);
        cached.Add(key9, value9);
        return cached;
    }

    /// <summary>
    /// Reachable only from derived classes, because the class is abstract.
    /// </summary>
    public StandardDictionaryGeneratorStub()
    {
    }
}
