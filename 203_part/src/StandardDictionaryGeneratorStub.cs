/*
 * Builds small string-keyed dictionaries from inline key/value pairs, so that part, export and
 * import metadata can be written as single nested expressions. CreateN takes N pairs, creates a
 * Dictionary with capacity N and adds the pairs in argument order. The class is abstract and holds
 * only static helpers, so it cannot be instantiated directly.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

abstract class StandardDictionaryGeneratorStub
{
    internal static Dictionary<string, object> Create0()
    {
        // With zero capacity, the first Add, if any, makes the dictionary grow.
        Dictionary<string, object> dictionary = new Dictionary<string, object>(0);
        return dictionary;
    }

    internal static Dictionary<string, object> Create1(string key0, object value0)
    {
        // Value-type arguments such as the PartType integers are boxed into object. A null key
        // makes Add throw ArgumentNullException, while null values are accepted.
        Dictionary<string, object> dictionary = new Dictionary<string, object>(1);
        dictionary.Add(key0, value0);
        return dictionary;
    }

    internal static Dictionary<string, object> Create2(string key0, object value0, string key1, object value1)
    {
        // Keys must differ, because Add throws ArgumentException on a duplicate: Create2("a", 1,
        // "a", 2) fails rather than keeping the second value. Keys are compared with the default
        // string comparer, so case matters.
        Dictionary<string, object> dictionary = new Dictionary<string, object>(2);
        dictionary.Add(key0, value0);
        dictionary.Add(key1, value1);
        return dictionary;
    }

    internal static Dictionary<string, object> Create3(string key0, object value0, string key1, object value1, string key2, object value2)
    {
        // For example, Create3("ContractName", name, "Metadata", inner, "Accessors", 33554950)
        // yields three entries. The inner dictionary object itself is stored under Metadata, not a
        // copy, so later changes to it would show through.
        Dictionary<string, object> dictionary = new Dictionary<string, object>(3);
        dictionary.Add(key0, value0);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        return dictionary;
    }

    internal static Dictionary<string, object> Create4(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3)
    {
        // Capacity equals the pair count, so these adds fit without a resize; the larger overloads
        // repeat the same pattern.
        Dictionary<string, object> dictionary = new Dictionary<string, object>(4);
        dictionary.Add(key0, value0);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        return dictionary;
    }

    internal static Dictionary<string, object> Create5(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(5);
        dictionary.Add(key0, value0);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        return dictionary;
    }

    internal static Dictionary<string, object> Create6(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(6);
        dictionary.Add(key0, value0);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        return dictionary;
    }

    internal static Dictionary<string, object> Create7(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(7);
        dictionary.Add(key0, value0);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        return dictionary;
    }

    internal static Dictionary<string, object> Create8(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7)
    {
        // The feature-toggle export metadata uses this overload. Its array values are stored by
        // reference, like any other object.
        Dictionary<string, object> dictionary = new Dictionary<string, object>(8);
        dictionary.Add(key0, value0);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        dictionary.Add(key7, value7);
        return dictionary;
    }

    internal static Dictionary<string, object> Create9(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8)
    {
        // Nine pairs is the largest count these helpers accept in one call.
        Dictionary<string, object> dictionary = new Dictionary<string, object>(9);
        dictionary.Add(key0, value0);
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
    /// The public constructor of an abstract class can run only as part of constructing a derived
    /// class.
    /// </summary>
    public StandardDictionaryGeneratorStub()
    {
    }
}
