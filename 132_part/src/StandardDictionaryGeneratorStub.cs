/// <summary>
/// Builds Dictionary&lt;string, object&gt; instances from zero to nine key-value pairs, one static
/// method per count from a (none) to j (nine), each presizing the dictionary to exactly its pair
/// count and adding the pairs in argument order. Because each method uses Dictionary.Add, a
/// repeated key throws ArgumentException and a null key throws ArgumentNullException, while null
/// values are accepted.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
    /// <summary>
    /// Capacity 0 gives an empty dictionary whose storage is allocated only once a first entry is
    /// added.
    /// </summary>
    internal static global::System.Collections.Generic.Dictionary<string, object> a()
    {
    return new global::System.Collections.Generic.Dictionary<string, object>(0);
    }

    /// <summary>
    /// Single-pair form; b("Key", 1) returns a dictionary whose Count is 1 and whose "Key" entry
    /// holds a boxed int 1.
    /// </summary>
    internal static global::System.Collections.Generic.Dictionary<string, object> b(string key1, object value1)
    {
        // Presizing to the pair count avoids a resize while the following Add calls run.
        global::System.Collections.Generic.Dictionary<string, object> dictionary = new global::System.Collections.Generic.Dictionary<string, object>(1);
        dictionary.Add(key1, value1);
        return dictionary;
    }

    /// <summary>
    /// Used by GetCatalogMetadata for its two-entry outer dictionary; if key1 equals key2, the
    /// second Add throws and no dictionary is returned.
    /// </summary>
    internal static global::System.Collections.Generic.Dictionary<string, object> c(string key1, object value1, string key2, object value2)
    {
        global::System.Collections.Generic.Dictionary<string, object> dictionary = new global::System.Collections.Generic.Dictionary<string, object>(2);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        return dictionary;
    }

    /// <summary>
    /// Used by GetCatalogMetadata for the nested three-entry dictionary; the values are typed
    /// object, so value types such as a long are boxed on the way in.
    /// </summary>
    internal static global::System.Collections.Generic.Dictionary<string, object> d(string key1, object value1, string key2, object value2, string key3, object value3)
    {
        global::System.Collections.Generic.Dictionary<string, object> dictionary = new global::System.Collections.Generic.Dictionary<string, object>(3);
        // Adds run left to right, so with keys "A", "B", "A" the first two succeed and the third
        // throws ArgumentException, leaving the partly filled dictionary unreturned.
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        return dictionary;
    }

    internal static global::System.Collections.Generic.Dictionary<string, object> e(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4)
    {
        global::System.Collections.Generic.Dictionary<string, object> dictionary = new global::System.Collections.Generic.Dictionary<string, object>(4);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        return dictionary;
    }

    internal static global::System.Collections.Generic.Dictionary<string, object> f(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5)
    {
        global::System.Collections.Generic.Dictionary<string, object> dictionary = new global::System.Collections.Generic.Dictionary<string, object>(5);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        return dictionary;
    }

    /// <summary>
    /// Six pairs; each key is checked for null and duplicates by Add only at the moment it is
    /// inserted, not before the first Add.
    /// </summary>
    internal static global::System.Collections.Generic.Dictionary<string, object> g(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6)
    {
        global::System.Collections.Generic.Dictionary<string, object> dictionary = new global::System.Collections.Generic.Dictionary<string, object>(6);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        return dictionary;
    }

    internal static global::System.Collections.Generic.Dictionary<string, object> h(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7)
    {
        global::System.Collections.Generic.Dictionary<string, object> dictionary = new global::System.Collections.Generic.Dictionary<string, object>(7);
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
    /// Eight pairs; Dictionary does not promise enumeration in insertion order, so callers should
    /// look values up by key.
    /// </summary>
    internal static global::System.Collections.Generic.Dictionary<string, object> i(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8)
    {
        global::System.Collections.Generic.Dictionary<string, object> dictionary = new global::System.Collections.Generic.Dictionary<string, object>(8);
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
    /// Largest form, nine pairs and capacity 9; metadata with more entries cannot be built with a
    /// single call to this class.
    /// </summary>
    internal static global::System.Collections.Generic.Dictionary<string, object> j(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8, string key9, object value9)
    {
        global::System.Collections.Generic.Dictionary<string, object> dictionary = new global::System.Collections.Generic.Dictionary<string, object>(9);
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

    /// <summary>
    /// The class is abstract, so this public constructor runs only as the base call of a derived
    /// class; every builder method is static and needs no instance.
    /// </summary>
    public StandardDictionaryGeneratorStub()
    {
    }
}
