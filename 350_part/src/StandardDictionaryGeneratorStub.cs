/*
 * Provides fixed-arity helpers that build a Dictionary<string, object> from zero to nine key-value
 * pairs; the other classes nest these calls to assemble metadata for parts, imports, exports and
 * the catalog. Each helper sizes the dictionary to exactly its pair count, so filling it never
 * triggers a resize, and adds pairs in argument order. Because Add is used, a repeated key throws
 * ArgumentException and a null key throws ArgumentNullException instead of overwriting.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Abstract and with only static members, so it cannot be instantiated itself; callers use the
/// CreateN methods directly.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
    /// <summary>
    /// Returns an empty dictionary with zero capacity, so the first later Add would have to grow
    /// its storage.
    /// </summary>
    internal static Dictionary<string, object> 
    Create0()
    {
        return new Dictionary<string, object>(0);
    }
    /// <summary>
    /// Serves one-entry maps such as the PartType-only part metadata; a null key1 throws
    /// ArgumentNullException.
    /// </summary>
    internal static Dictionary<string, object> 
    Create1(string key1, object value1)
    {
        var dictionary = new Dictionary<string, object>(1);
        dictionary.Add(key1, value1);
        return dictionary;
    }
    /// <summary>
    /// If key2 equals key1, the second Add throws ArgumentException, so callers must pass distinct
    /// keys.
    /// </summary>
    internal static Dictionary<string, object> 
    Create2(string key1, object value1, string key2, object value2)
    {
        var dictionary = new Dictionary<string, object>(2);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        return dictionary;
    }
    /// <summary>
    /// Every export definition dictionary starts with this helper, as does the top-level import
    /// definition dictionary.
    /// </summary>
    internal static Dictionary<string, object> 
    Create3(string key1, object value1, string key2, object value2, string key3, object value3)
    {
        var dictionary = new Dictionary<string, object>(3);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        return dictionary;
    }
    /// <summary>
    /// Values may be null, unlike keys; UserPreferencesProviderExports passes a null Image value
    /// through this helper.
    /// </summary>
    internal static Dictionary<string, object> 
    Create4(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4)
    {
        var dictionary = new Dictionary<string, object>(4);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        return dictionary;
    }
    /// <summary>
    /// Pairs go in as capacity five in argument order, but Dictionary enumeration order is not
    /// guaranteed to follow insertion order.
    /// </summary>
    internal static Dictionary<string, object> 
    Create5(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5)
    {
        var dictionary = new Dictionary<string, object>(5);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        return dictionary;
    }
    /// <summary>
    /// An exception from a duplicate key propagates before the return, so a caller never receives a
    /// partly filled dictionary.
    /// </summary>
    internal static Dictionary<string, object> 
    Create6(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6)
    {
        var dictionary = new Dictionary<string, object>(6);
        dictionary.Add(key1, value1);
        dictionary.Add(key2, value2);
        dictionary.Add(key3, value3);
        dictionary.Add(key4, value4);
        dictionary.Add(key5, value5);
        dictionary.Add(key6, value6);
        return dictionary;
    }
    /// <summary>
    /// Same pattern for seven pairs: capacity seven, one Add per pair in order.
    /// </summary>
    internal static Dictionary<string, object> 
    Create7(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7)
    {
        var dictionary = new Dictionary<string, object>(7);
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
    /// Eight pairs need eight distinct non-null keys; values are boxed into object where they are
    /// value types.
    /// </summary>
    internal static Dictionary<string, object> 
    Create8(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8)
    {
        var dictionary = new Dictionary<string, object>(8);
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
    /// Nine pairs is the largest helper here, so a map with more entries needs a different
    /// construction.
    /// </summary>
    internal static Dictionary<string, object> 
    Create9(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8, string key9, object value9)
    {
        var dictionary = new Dictionary<string, object>(9);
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
