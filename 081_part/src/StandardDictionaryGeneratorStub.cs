/*
 * Builds string-keyed object dictionaries from zero to nine key/value pairs passed as alternating
 * arguments. Each dictionary is sized to its pair count up front, so filling it never triggers a
 * resize. Entries go in through Dictionary.Add: a null key throws ArgumentNullException, a
 * repeated key throws ArgumentException, and null values are accepted. Every call returns a new
 * mutable dictionary. The catalog code uses Create1, Create2 and Create3 for part and catalog
 * metadata.
 */
using System.Collections.Generic;

/// <summary>
/// Abstract with only static members, so it is never instantiated; it is internal, so only this
/// assembly can reach it.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub 
{
    /// <summary>
    /// Capacity 0 gives an empty dictionary that allocates storage on its first Add.
    /// </summary>
    internal static Dictionary<string, object> Create0()
    {
        return new Dictionary<string, object>(0);
    }

    /// <summary>
    /// For example, Create1("PartType", (object)33554438) yields one entry whose value is the boxed
    /// int, read back as object.
    /// </summary>
    internal static Dictionary<string, object> Create1(string key1, object value1)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(1);
        dictionary.Add(key1, value1);
        return dictionary;
    }

    /// <summary>
    /// Keys are added in argument order, so if key2 equals key1 the second Add throws and no
    /// dictionary is returned.
    /// </summary>
    internal static Dictionary<string, object> Create2(string key1, object value1, string key2, object value2)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(2);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        return dictionary;
    }

    /// <summary>
    /// GetCatalogMetadata uses this for its nested assembly dictionary; three Adds fill the preset
    /// capacity of 3 exactly.
    /// </summary>
    internal static Dictionary<string, object> Create3(string key1, object value1, string key2, object value2, string key3, object value3)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(3);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        return dictionary;
    }

    /// <summary>
    /// Capacity equals the number of pairs, four here. Any duplicate among the four keys throws on
    /// the first repeated Add.
    /// </summary>
    internal static Dictionary<string, object> Create4(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(4);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        return dictionary;
    }

    /// <summary>
    /// Five pairs; the keys must be pairwise distinct and non-null, while values may be null.
    /// </summary>
    internal static Dictionary<string, object> Create5(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(5);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        return dictionary;
    }

    /// <summary>
    /// Six pairs, same rules: insertion follows argument order and stops at the first failing Add.
    /// </summary>
    internal static Dictionary<string, object> Create6(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(6);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        return dictionary;
    }

    /// <summary>
    /// Seven pairs; the preset capacity of 7 avoids rehashing while the seven Adds run.
    /// </summary>
    internal static Dictionary<string, object> Create7(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(7);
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
    /// Eight pairs under the same distinct, non-null key rule.
    /// </summary>
    internal static Dictionary<string, object> Create8(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(8);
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
    /// Largest overload, nine pairs. Callers needing more entries must build the dictionary another
    /// way.
    /// </summary>
    internal static Dictionary<string, object> Create9(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8, string key9, object value9)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(9);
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
