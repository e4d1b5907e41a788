/*
 * Builds Dictionary<string, object> instances holding zero to nine key/value pairs in one call, so
 * nested metadata can be written as single expressions. Each CreateN presizes the dictionary to N
 * and adds the pairs in argument order, so no resize happens while filling. Every call returns a
 * new dictionary that the caller owns.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;


/// <summary>
/// Holds only static factory methods, and being abstract it cannot be instantiated directly.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
	/// <summary>
	/// Capacity 0 gives an empty dictionary that still grows normally if entries are added later.
	/// </summary>
	internal static global::System.Collections.Generic.Dictionary<string, object> CreateEmpty()
	{
		return new global::System.Collections.Generic.Dictionary<string, object>(0);
	}
	/// <summary>
	/// Dictionary.Add throws ArgumentNullException for a null key, while null values are accepted.
	/// </summary>
	internal static global::System.Collections.Generic.Dictionary<string, object> Create1(string key1, object value1)
	{
		global::System.Collections.Generic.Dictionary<string, object> dictionary = new global::System.Collections.Generic.Dictionary<string, object>(1);
		dictionary.Add(key1, value1);
		return dictionary;
	}
	/// <summary>
	/// Keys must be distinct: a repeated key makes the second Add throw ArgumentException, so
	/// Create2("a", 1, "a", 2) fails rather than keeping 2.
	/// </summary>
	internal static global::System.Collections.Generic.Dictionary<string, object> Create2(string key1, object value1, string key2, object value2)
	{
		global::System.Collections.Generic.Dictionary<string, object> dictionary = new global::System.Collections.Generic.Dictionary<string, object>(2);
		dictionary.Add(key1, value1);
		dictionary.Add(key2, value2);
		return dictionary;
	}
	/// <summary>
	/// Used in this document for the Assembly description and for the outer export metadata, which
	/// holds ContractName, Metadata and Accessors.
	/// </summary>
	internal static global::System.Collections.Generic.Dictionary<string, object> Create3(string key1, object value1, string key2, object value2, string key3, object value3)
	{
		global::System.Collections.Generic.Dictionary<string, object> dictionary = new global::System.Collections.Generic.Dictionary<string, object>(3);
		dictionary.Add(key1, value1);
		dictionary.Add(key2, value2);
		dictionary.Add(key3, value3);
		return dictionary;
	}
	/// <summary>
	/// Same pattern with four pairs: capacity 4, pairs added in argument order, and distinct
	/// non-null keys required.
	/// </summary>
	internal static global::System.Collections.Generic.Dictionary<string, object> Create4(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4)
	{
		global::System.Collections.Generic.Dictionary<string, object> dictionary = new global::System.Collections.Generic.Dictionary<string, object>(4);
		dictionary.Add(key1, value1);
		dictionary.Add(key2, value2);
		dictionary.Add(key3, value3);
		dictionary.Add(key4, value4);
		return dictionary;
	}
	/// <summary>
	/// Builds each command's inner metadata, adding CommandName, CommandHelp, OptionsHelp,
	/// ExportTypeIdentity and CreationPolicy in that order.
	/// </summary>
	internal static global::System.Collections.Generic.Dictionary<string, object> Create5(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5)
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
	/// Six pairs with capacity 6; duplicate-key and null-key rules are the same as in Create2.
	/// </summary>
	internal static global::System.Collections.Generic.Dictionary<string, object> Create6(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6)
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
	/// <summary>
	/// Seven pairs with capacity 7, added in argument order.
	/// </summary>
	internal static global::System.Collections.Generic.Dictionary<string, object> Create7(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7)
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
	/// Eight pairs with capacity 8, added in argument order.
	/// </summary>
	internal static global::System.Collections.Generic.Dictionary<string, object> Create8(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8)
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
	/// At capacity 9 this is the largest overload; more pairs have to be added to the returned
	/// dictionary afterwards, which lets it grow past its initial capacity.
	/// </summary>
	internal static global::System.Collections.Generic.Dictionary<string, object> Create9(string key1, object value1, string key2, object value2, string key3, object value3, string key4, object value4, string key5, object value5, string key6, object value6, string key7, object value7, string key8, object value8, string key9, object value9)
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
	/// A public constructor on an abstract class can only run as part of constructing a derived
	/// class.
	/// </summary>
	public StandardDictionaryGeneratorStub()
	{
	}
}
