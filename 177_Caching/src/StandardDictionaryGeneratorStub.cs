/*
 * Builds small dictionaries with string keys and object values from key/value arguments given in
 * order, with one method for each pair count from zero to nine. Each method sizes the dictionary
 * to exactly its pair count and then adds the pairs in argument order. A caller can therefore
 * write nested metadata as one expression by passing a dictionary from one method as a value to
 * another, as the catalog metadata method in the other file does.
 */
using System.Collections.Generic;

/// <summary>
/// The class is abstract and has only static helpers plus an empty constructor, so no instance of
/// it can be created directly and no instance state exists.
/// </summary>
abstract class StandardDictionaryGeneratorStub
{
    /// <summary>
    /// With capacity zero the result starts empty and allocates storage only when a caller later
    /// adds to it.
    /// </summary>
    internal static Dictionary<string, object> CachingStub0()
    {
        return new Dictionary<string, object>(0);
    }

    internal static Dictionary<string, object> CachingStub1(string key, object value)
    {
        // The initial capacity equals the number of pairs, so none of the following adds causes
        // the dictionary to resize.
        Dictionary<string, object> dictionary = new Dictionary<string, object>(1);
        // Add throws ArgumentNullException for a null key and ArgumentException for a key already
        // present, while null values are accepted; the same holds in every method below.
        dictionary.Add(key, value);
        return dictionary;
    }

    internal static Dictionary<string, object> CachingStub2(string key, object value, string key2, object value2)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(2);
        // Keys must differ from each other: for example, CachingStub2("A", 1, "A", 2) throws at
        // this second Add instead of replacing the first value.
        dictionary.Add(key, value);
        dictionary.Add(key2, value2);
        return dictionary;
    }

    internal static Dictionary<string, object> CachingStub3(string key, object value, string key2, object value2, string key3, object value3)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(3);
        dictionary.Add(key, value);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        return dictionary;
    }

    internal static Dictionary<string, object> CachingStub4(string key, object value, string key2, object value2, string key3, object value3, string key4, object value4)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(4);
        dictionary.Add(key, value);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        return dictionary;
    }

    internal static Dictionary<string, object> CachingStub5(string key, object value, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5)
    {
        // From here on each method repeats the same pattern with one more pair, and the pairs are
        // inserted strictly in the order the parameters appear.
        Dictionary<string, object> dictionary = new Dictionary<string, object>(5);
        dictionary.Add(key, value);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        return dictionary;
    }

    internal static Dictionary<string, object> CachingStub6(string key, object value, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(6);
        dictionary.Add(key, value);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        return dictionary;
    }

    internal static Dictionary<string, object> CachingStub7(string key, object value, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(7);
        dictionary.Add(key, value);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        dictionary.Add(key7, value7);
        return dictionary;
    }

    internal static Dictionary<string, object> CachingStub8(string key, object value, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(8);
        dictionary.Add(key, value);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        dictionary.Add(key7, value7);
        dictionary.Add(key8, value8);
        return dictionary;
    }

    internal static Dictionary<string, object> CachingStub9(string key, object value, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8, string key9, object value9)
    {
        // Nine pairs is the largest count offered here, so callers needing more entries must nest
        // dictionaries or build one another way.
        Dictionary<string, object> dictionary = new Dictionary<string, object>(9);
        dictionary.Add(key, value);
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
    /// The empty constructor does no work, because all useful behaviour lives in the static
    /// methods.
    /// </summary>
    public StandardDictionaryGeneratorStub()
    {
    }
}
