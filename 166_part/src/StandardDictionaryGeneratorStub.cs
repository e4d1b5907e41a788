/*
 * Provides fixed-arity builders for Dictionary<string, object>: a takes no pairs, and b through j
 * take one to nine key/value pairs in that order. Every call returns a new mutable dictionary, so
 * the other classes can nest them as metadata without sharing state. Pairs go in through
 * collection-initializer Add calls. A duplicate key throws ArgumentException and a null key throws
 * ArgumentNullException, while null values are stored as given.
 */
using System.Collections.Generic;

/// <summary>
/// Declared abstract so it cannot be instantiated; all its members are static and are called
/// through the type name.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
    /// <summary>
    /// Passes capacity 0, so no space is reserved until the first insertion.
    /// </summary>
    internal static Dictionary<string, object> a() => new Dictionary<string, object>(0);

    /// <summary>
    /// Takes one pair and serves single-entry metadata such as PartType alone or CreationPolicy
    /// alone.
    /// </summary>
    internal static Dictionary<string, object> b(string key1, object value1) => new Dictionary<string, object>
    {
        {
            key1,
            value1
        }
    };

    /// <summary>
    /// Takes two pairs. Keys compare with the default ordinal, case-sensitive string comparer, so
    /// c("A", 1, "a", 2) holds two entries while c("A", 1, "A", 2) throws.
    /// </summary>
    internal static Dictionary<string, object> c(
        string key1,
        object value1,
        string key2,
        object value2
    ) => new Dictionary<string, object>
    {
        {
            key1,
            value1
        },
        {
            key2,
            value2
        }
    };

    /// <summary>
    /// Takes three pairs and is the most used builder here. It shapes every export and import
    /// dictionary (ContractName, then Metadata or RequiredTypeIdentity, then Accessors) and each
    /// assembly description.
    /// </summary>
    internal static Dictionary<string, object> d(
        string key1,
        object value1,
        string key2,
        object value2,
        string key3,
        object value3
    ) => new Dictionary<string, object>
    {
        {
            key1,
            value1
        },
        {
            key2,
            value2
        },
        {
            key3,
            value3
        }
    };

    /// <summary>
    /// Takes four pairs; z uses it for its export metadata.
    /// </summary>
    internal static Dictionary<string, object> e(
        string key1,
        object value1,
        string key2,
        object value2,
        string key3,
        object value3,
        string key4,
        object value4
    ) => new Dictionary<string, object>
    {
        {
            key1,
            value1
        },
        {
            key2,
            value2
        },
        {
            key3,
            value3
        },
        {
            key4,
            value4
        }
    };

    /// <summary>
    /// Takes five pairs. If key3 equals key1, Add throws on the third insertion, and the partly
    /// filled dictionary is discarded with the exception.
    /// </summary>
    internal static Dictionary<string, object> f(
        string key1,
        object value1,
        string key2,
        object value2,
        string key3,
        object value3,
        string key4,
        object value4,
        string key5,
        object value5
    ) => new Dictionary<string, object>
    {
        {
            key1,
            value1
        },
        {
            key2,
            value2
        },
        {
            key3,
            value3
        },
        {
            key4,
            value4
        },
        {
            key5,
            value5
        }
    };

    /// <summary>
    /// Takes six pairs, with arguments alternating key and value. Swapping a key and value fails to
    /// compile when the value is not a string, but stores swapped data when it is.
    /// </summary>
    internal static Dictionary<string, object> g(
        string key1,
        object value1,
        string key2,
        object value2,
        string key3,
        object value3,
        string key4,
        object value4,
        string key5,
        object value5,
        string key6,
        object value6
    ) => new Dictionary<string, object>
    {
        {
            key1,
            value1
        },
        {
            key2,
            value2
        },
        {
            key3,
            value3
        },
        {
            key4,
            value4
        },
        {
            key5,
            value5
        },
        {
            key6,
            value6
        }
    };

    /// <summary>
    /// Takes seven pairs, with the same Add rules as the smaller builders.
    /// </summary>
    internal static Dictionary<string, object> h(
        string key1,
        object value1,
        string key2,
        object value2,
        string key3,
        object value3,
        string key4,
        object value4,
        string key5,
        object value5,
        string key6,
        object value6,
        string key7,
        object value7
    ) => new Dictionary<string, object>
    {
        {
            key1,
            value1
        },
        {
            key2,
            value2
        },
        {
            key3,
            value3
        },
        {
            key4,
            value4
        },
        {
            key5,
            value5
        },
        {
            key6,
            value6
        },
        {
            key7,
            value7
        }
    };

    /// <summary>
    /// Takes eight pairs; s uses it for feature metadata whose values are arrays. Each array is
    /// stored as the value itself, so later changes to it show through the dictionary.
    /// </summary>
    internal static Dictionary<string, object> i(
        string key1,
        object value1,
        string key2,
        object value2,
        string key3,
        object value3,
        string key4,
        object value4,
        string key5,
        object value5,
        string key6,
        object value6,
        string key7,
        object value7,
        string key8,
        object value8
    ) => new Dictionary<string, object>
    {
        {
            key1,
            value1
        },
        {
            key2,
            value2
        },
        {
            key3,
            value3
        },
        {
            key4,
            value4
        },
        {
            key5,
            value5
        },
        {
            key6,
            value6
        },
        {
            key7,
            value7
        },
        {
            key8,
            value8
        }
    };

    /// <summary>
    /// Takes nine pairs, the largest arity offered here.
    /// </summary>
    internal static Dictionary<string, object> j(
        string key1,
        object value1,
        string key2,
        object value2,
        string key3,
        object value3,
        string key4,
        object value4,
        string key5,
        object value5,
        string key6,
        object value6,
        string key7,
        object value7,
        string key8,
        object value8,
        string key9,
        object value9
    ) => new Dictionary<string, object>
    {
        {
            key1,
            value1
        },
        {
            key2,
            value2
        },
        {
            key3,
            value3
        },
        {
            key4,
            value4
        },
        {
            key5,
            value5
        },
        {
            key6,
            value6
        },
        {
            key7,
            value7
        },
        {
            key8,
            value8
        },
        {
            key9,
            value9
        }
    };
}
