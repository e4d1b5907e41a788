/*
 * Builds small string-keyed dictionaries from alternating key and value arguments, with one method
 * for each entry count from zero to nine. Each call allocates a new Dictionary whose capacity
 * equals the entry count, so filling it needs no resize. Keys use the default ordinal,
 * case-sensitive comparer. Values may be null, but a null or repeated key makes Add throw.
 */
using System.Collections.Generic;

/// <summary>
/// Being abstract, it cannot be instantiated, and every member is static.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
    /// <summary>
    /// Returns an empty dictionary with capacity zero, and later additions grow it as needed.
    /// </summary>
    internal static Dictionary<string, object> Create0() {
        return new Dictionary<string, object>(0);
    }
    /// <summary>
    /// Used for PartType metadata, where Create1("PartType", x) gives a one-entry dictionary.
    /// </summary>
    internal static Dictionary<string, object> Create1(string key1, object value1) {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(1);
        dictionary.Add(key1, value1);
        return dictionary;
    }
    /// <summary>
    /// Keys are added in argument order, so if key2 equals key1 the second Add throws
    /// ArgumentException and no dictionary is returned.
    /// </summary>
    internal static Dictionary<string, object> Create2(string key1, object value1, string key2, object value2) {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(2);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        return dictionary;
    }
    /// <summary>
    /// For example, Create3("a", 1, "A", 2, "a", 3) adds "a" and "A" as separate keys, then throws
    /// on the second "a".
    /// </summary>
    internal static Dictionary<string, object> Create3(string key1, object value1, string key2, object value2, string key3, object value3) {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(3);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        return dictionary;
    }
    /// <summary>
    /// A null in any of key1 through key4 throws ArgumentNullException at the Add that receives it.
    /// </summary>
    internal static Dictionary<string, object> Create4(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4) {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(4);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        return dictionary;
    }
    /// <summary>
    /// Argument pairs map position for position, so value3 is stored under key3.
    /// </summary>
    internal static Dictionary<string, object> Create5(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5) {
        Dictionary<string, object> dictionary = new Dictionary<string, object>(5);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        return dictionary;
    }
    /// <summary>
    /// The returned dictionary is mutable, so callers can add more entries after creation and grow
    /// it past capacity 6.
    /// </summary>
    internal static Dictionary<string, object> Create6(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6) {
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
    /// Enumeration order of the result is not guaranteed to follow argument order, even though Add
    /// is called in that order.
    /// </summary>
    internal static Dictionary<string, object> Create7(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7) {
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
    /// Eight pairs make sixteen parameters, and the eight keys must be pairwise distinct.
    /// </summary>
    internal static Dictionary<string, object> Create8(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8) {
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
    /// Used for the feature toggle export metadata, where several values are arrays stored as
    /// single object entries.
    /// </summary>
    internal static Dictionary<string, object> Create9(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8, string key9, object value9) {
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
