/*
 * Builds Dictionary<string, object> instances from a fixed number of key/value arguments, with one
 * method for each pair count from zero to nine. Each method sets the initial capacity to its pair
 * count and adds the pairs in argument order through Dictionary.Add. As a result, a repeated key
 * throws ArgumentException and a null key throws ArgumentNullException, while null values are
 * stored as given. GetCatalogMetadata nests Create3 inside Create2 to build its two-level
 * metadata.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Declared abstract and exposing only static methods, so it is used without creating an instance.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
	/// <summary>
	/// Returns a new empty dictionary with capacity zero; it grows automatically if entries are
	/// added later.
	/// </summary>
	internal static Dictionary<string, object> Create0()
	{
		return new Dictionary<string, object>(0)
		{
		};
	}
	
	/// <summary>
	/// Adds one pair, and key1 must not be null.
	/// </summary>
	internal static Dictionary<string, object> Create1(string key1, object value1)
	{
		return new Dictionary<string, object>(1)
		{
			{key1, value1}
		};
	}
	
	/// <summary>
	/// For example, Create2("a", 1, "a", 2) fails on the second Add, because the key "a" is already
	/// present.
	/// </summary>
	internal static Dictionary<string, object> Create2(string key1, object value1, string key2, object value2)
	{
		return new Dictionary<string, object>(2)
		{
			{key1, value1},
			{key2, value2}
		};
	}
	
	/// <summary>
	/// The capacity of 3 matches the three pairs exactly, so filling the dictionary does not
	/// trigger a resize.
	/// </summary>
	internal static Dictionary<string, object> Create3(string key1, object value1, string key2, object value2, string key3, object value3)
	{
		return new Dictionary<string, object>(3)
		{
			{key1, value1},
			{key2, value2},
			{key3, value3}
		};
	}
	
	/// <summary>
	/// Entries are added in the order key1 through key4, so when a key is repeated, the exception
	/// is raised at its second occurrence.
	/// </summary>
	internal static Dictionary<string, object> Create4(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4)
	{
		return new Dictionary<string, object>(4)
		{
			{key1, value1},
			{key2, value2},
			{key3, value3},
			{key4, value4}
		};
	}
	
	internal static Dictionary<string, object> Create5(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5)
	{
		return new Dictionary<string, object>(5)
		{
			{key1, value1},
			{key2, value2},
			{key3, value3},
			{key4, value4},
			{key5, value5}
		};
	}
	
	/// <summary>
	/// Builds six pairs, following the same rules as the smaller overloads.
	/// </summary>
	internal static Dictionary<string, object> Create6(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6)
	{
		return new Dictionary<string, object>(6)
		{
			{key1, value1},
			{key2, value2},
			{key3, value3},
			{key4, value4},
			{key5, value5},
			{key6, value6}
		};
	}
	
	internal static Dictionary<string, object> Create7(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7)
	{
		return new Dictionary<string, object>(7)
		{
			{key1, value1},
			{key2, value2},
			{key3, value3},
			{key4, value4},
			{key5, value5},
			{key6, value6},
			{key7, value7}
		};
	}
	
	internal static Dictionary<string, object> Create8(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8)
	{
		return new Dictionary<string, object>(8)
		{
			{key1, value1},
			{key2, value2},
			{key3, value3},
			{key4, value4},
			{key5, value5},
			{key6, value6},
			{key7, value7},
			{key8, value8}
		};
	}
	
	/// <summary>
	/// Nine pairs is the largest overload available, so a larger set of pairs needs a different
	/// construction.
	/// </summary>
	internal static Dictionary<string, object> Create9(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8, string key9, object value9)
	{
		return new Dictionary<string, object>(9)
		{
			{key1, value1},
			{key2, value2},
			{key3, value3},
			{key4, value4},
			{key5, value5},
			{key6, value6},
			{key7, value7},
			{key8, value8},
			{key9, value9}
		};
	}
}
