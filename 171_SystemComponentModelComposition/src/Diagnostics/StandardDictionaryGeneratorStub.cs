/*
 * Creates Dictionary<string, object> instances from zero to nine key/value pairs passed inline;
 * the caching classes build all their metadata this way. Each overload sizes the dictionary to
 * exactly its pair count, then adds the pairs in argument order. Values may themselves be
 * dictionaries, which gives nested metadata such as the "Assembly" entry in
 * CachingStub0.GetCatalogMetadata.
 */
namespace System.ComponentModel.Composition.Diagnostics
{
    using System.Collections.Generic;

    /// <summary>
    /// Declared abstract and holding only static factories, so it cannot be instantiated directly;
    /// the public constructor does nothing.
    /// </summary>
    internal abstract class StandardDictionaryGeneratorStub
    {
        public StandardDictionaryGeneratorStub()
        {
        }

        /// <summary>
        /// Returns a new, empty, mutable dictionary on each call, never a shared instance.
        /// </summary>
        internal static Dictionary<string, object> Create()
        {
            return new Dictionary<string, object>(0);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentNullException on a null key, while a null value is
        /// accepted and stored.
        /// </summary>
        internal static Dictionary<string, object> Create(string key1, object value1)
        {
            var dictionary = new Dictionary<string, object>(1);
            dictionary.Add(key1, value1);
            return dictionary;
        }

        /// <summary>
        /// Add throws ArgumentException if key2 equals key1 under the default string comparer,
        /// which is ordinal and case-sensitive. Every key in one call must therefore be distinct,
        /// while "a" and "A" count as different keys.
        /// </summary>
        internal static Dictionary<string, object> Create(string key1, object value1, string key2, object value2)
        {
            var dictionary = new Dictionary<string, object>(2);
            dictionary.Add(key1, value1);
            dictionary.Add(key2, value2);
            return dictionary;
        }

        /// <summary>
        /// The three-pair form builds the nested Assembly dictionary of Location, TimeStamp and
        /// FullName in CachingStub0.GetCatalogMetadata.
        /// </summary>
        internal static Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3)
        {
            var dictionary = new Dictionary<string, object>(3);
            dictionary.Add(key1, value1);
            dictionary.Add(key2, value2);
            dictionary.Add(key3, value3);
            return dictionary;
        }

        /// <summary>
        /// Pairs are added in argument order. If key3 repeats key1, the first two pairs are already
        /// stored when the exception escapes, but the partly filled dictionary is never returned.
        /// </summary>
        internal static Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4)
        {
            var dictionary = new Dictionary<string, object>(4);
            dictionary.Add(key1, value1);
            dictionary.Add(key2, value2);
            dictionary.Add(key3, value3);
            dictionary.Add(key4, value4);
            return dictionary;
        }

        /// <summary>
        /// Capacity equals the pair count, for example 5 here, so the five Adds fit without the
        /// dictionary growing.
        /// </summary>
        internal static Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5)
        {
            var dictionary = new Dictionary<string, object>(5);
            dictionary.Add(key1, value1);
            dictionary.Add(key2, value2);
            dictionary.Add(key3, value3);
            dictionary.Add(key4, value4);
            dictionary.Add(key5, value5);
            return dictionary;
        }

        internal static Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6)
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
        /// Any pair may carry a boxed value type; values are stored as object and must be cast back
        /// by readers.
        /// </summary>
        internal static Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7)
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

        internal static Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8)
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
        /// Nine pairs is the largest overload, so metadata with more entries must be built by
        /// adding to a dictionary directly.
        /// </summary>
        internal static Dictionary<string, object> Create(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8, string key9, object value9)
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
}
