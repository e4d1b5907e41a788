/*
 * Builds small string-to-object dictionaries from a fixed number of key-value pairs, with one
 * method for each pair count from zero to nine. Each method sizes its dictionary to exactly that
 * pair count and adds the pairs in argument order.
 */
using System.Collections.Generic;

/// <summary>
/// The class is abstract and has only static members, so it is never instantiated.
/// GetCatalogMetadata uses c and d to build its nested metadata tables.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
	/// <summary>
	/// A capacity of 0 yields an empty dictionary, which can still grow if entries are added later.
	/// </summary>
	internal static Dictionary<string, object> a()
	{
		return new Dictionary<string, object>(0);
	}

	/// <summary>
	/// The capacity equals the number of pairs, so filling the dictionary never triggers a resize.
	/// </summary>
	internal static Dictionary<string, object> b(string key0, object value0)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>(1);
		dictionary.Add(key0, value0);
		return dictionary;
	}

	internal static Dictionary<string, object> c(string key0, object value0, string key1, object value1)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>(2);
		// Add throws ArgumentException when a key repeats an earlier one and ArgumentNullException
		// when a key is null. Keys passed to any method here must therefore be distinct and
		// non-null, while values may be null.
		dictionary.Add(key0, value0);
		dictionary.Add(key1, value1);
		return dictionary;
	}

	internal static Dictionary<string, object> d(string key0, object value0, string key1, object value1, string key2, object value2)
	{
		// Example: GetCatalogMetadata passes three pairs for location, time stamp and full name,
		// which gives a three-entry table created with capacity 3.
		Dictionary<string, object> dictionary = new Dictionary<string, object>(3);
		dictionary.Add(key0, value0);
		dictionary.Add(key1, value1);
		dictionary.Add(key2, value2);
		return dictionary;
	}

	internal static Dictionary<string, object> e(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>(4);
		dictionary.Add(key0, value0);
		dictionary.Add(key1, value1);
		dictionary.Add(key2, value2);
		dictionary.Add(key3, value3);
		return dictionary;
	}

	internal static Dictionary<string, object> f(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>(5);
		dictionary.Add(key0, value0);
		dictionary.Add(key1, value1);
		dictionary.Add(key2, value2);
		dictionary.Add(key3, value3);
		dictionary.Add(key4, value4);
		return dictionary;
	}

	internal static Dictionary<string, object> g(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5)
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

	internal static Dictionary<string, object> h(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6)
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

	internal static Dictionary<string, object> i(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7)
	{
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

	/// <summary>
	/// Nine pairs is the most any method in this class accepts.
	/// </summary>
	internal static Dictionary<string, object> j(string key0, object value0, string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8)
	{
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
}
