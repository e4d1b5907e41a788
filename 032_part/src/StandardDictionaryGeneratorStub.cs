/// <summary>
/// Static helpers, one per arity, that build a Dictionary&lt;string, object&gt; from zero up to
/// nine key/value pairs passed in argument order, with method a taking none and each following
/// letter taking one more pair. Each helper sets the initial capacity to its exact pair count and
/// then calls Add once per pair, so a duplicate key throws ArgumentException and a null key throws
/// ArgumentNullException, while null values are accepted. Every call returns a new, independent
/// dictionary, and the class holds no state.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
    /// <summary>
    /// Capacity 0 matches the zero entries, so the result is empty, with Count 0, until a caller
    /// adds to it.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> a()
    {
        return new System.Collections.Generic.Dictionary<string, object>(0);
    }
    /// <summary>
    /// One pair with capacity 1; for example, b("k", 1) yields a dictionary with Count 1 whose "k"
    /// entry is 1.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> b(string key1, object value1)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(1);
        dictionary.Add(key1, value1);
        return dictionary;
    }
    /// <summary>
    /// GetCatalogMetadata builds its two-entry top level with this; if key1 equals key2, the second
    /// Add throws and no dictionary is returned.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> c(string key1, object value1, string key2, object value2)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(2);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        return dictionary;
    }
    /// <summary>
    /// GetCatalogMetadata builds the nested three-entry assembly dictionary with this, passing a
    /// string, a long and a string as values.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> d(string key1, object value1, string key2, object value2, string key3, object value3)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(3);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        return dictionary;
    }
    /// <summary>
    /// Four pairs into capacity 4, so Count is 4 whenever all four keys differ.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> e(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(4);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        return dictionary;
    }
    /// <summary>
    /// Five pairs in argument order; a failure at any Add abandons the partly filled dictionary.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> f(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(5);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        return dictionary;
    }
    /// <summary>
    /// Six pairs into capacity 6, so no resize happens during the adds.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> g(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(6);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        return dictionary;
    }
    /// <summary>
    /// Seven pairs, following the same add-in-order pattern as the smaller helpers.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> h(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(7);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        dictionary.Add(key7, value7);
        return dictionary;
    }
    /// <summary>
    /// Eight pairs; capacity 8 matches the final Count of 8 when all keys differ.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> i(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(8);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        dictionary.Add(key7, value7);
        dictionary.Add(key8, value8);
        return dictionary;
    }
    /// <summary>
    /// Nine pairs, the largest arity here, so metadata with more entries needs its own
    /// construction.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> j(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8, string key9, object value9)
    {
        System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>(9);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        dictionary.Add(key7, value7);
        dictionary.Add(key8, value8);
        dictionary.Add(key9, value9);
        return dictionary;
    }
}
