/*
 * Builds small Dictionary<String, Object> instances from flat argument lists. Each method takes
 * keys and values alternately, sizes the dictionary to exactly its pair count and adds the pairs
 * in argument order. The methods differ only in arity, from zero pairs up to nine, and share no
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.Hosting;

/// <summary>
/// Abstract with only static members, so it is never instantiated. Each numbered method's digit is
/// one more than its pair count; for example, StandardDictionaryGenerator4 takes three pairs.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
	/// <summary>
	/// Returns a new empty dictionary on each call, so a caller can fill it without affecting other
	/// callers.
	/// </summary>
	internal static Dictionary<String, Object> StandardDictionaryGenerator()
	{
		return new Dictionary<String, Object>(0);
	}

	/// <summary>
	/// A null p0 makes Add throw ArgumentNullException, while p1 may be null because the value type
	/// is Object.
	/// </summary>
	internal static Dictionary<String, Object> StandardDictionaryGenerator2(String p0, Object p1)
	{
		Dictionary<String, Object> dict = new Dictionary<String, Object>(1);
		dict.Add(p0, p1);
		return dict;
	}

	/// <summary>
	/// If p2 equals p0 under the default case-sensitive string comparer, the second Add throws
	/// ArgumentException and nothing is returned. For example, ("Assembly", x, "Assembly", y)
	/// fails, while ("Assembly", x, "assembly", y) yields two entries.
	/// </summary>
	internal static Dictionary<String, Object> StandardDictionaryGenerator3(String p0, Object p1, String p2, Object p3)
	{
		Dictionary<String, Object> dict = new Dictionary<String, Object>(2);
		dict.Add(p0, p1);
		dict.Add(p2, p3);
		return dict;
	}

	/// <summary>
	/// GetCatalogMetadata uses this for its location, timestamp and full-name entries; the long
	/// timestamp is boxed into Object unchanged.
	/// </summary>
	internal static Dictionary<String, Object> StandardDictionaryGenerator4(String p0, Object p1, String p2, Object p3, String p4, Object p5)
	{
		Dictionary<String, Object> dict = new Dictionary<String, Object>(3);
		dict.Add(p0, p1);
		dict.Add(p2, p3);
		dict.Add(p4, p5);
		return dict;
	}

	/// <summary>
	/// Capacity 4 matches the four Adds, so filling the dictionary never triggers a resize.
	/// </summary>
	internal static Dictionary<String, Object> StandardDictionaryGenerator5(String p0, Object p1, String p2, Object p3, String p4, Object p5, String p6, Object p7)
	{
		Dictionary<String, Object> dict = new Dictionary<String, Object>(4);
		dict.Add(p0, p1);
		dict.Add(p2, p3);
		dict.Add(p4, p5);
		dict.Add(p6, p7);
		return dict;
	}

	/// <summary>
	/// Pairs are added left to right, so a duplicate key throws at its first repeat, and the partly
	/// filled dictionary is discarded.
	/// </summary>
	internal static Dictionary<String, Object> StandardDictionaryGenerator6(String p0, Object p1, String p2, Object p3, String p4, Object p5, String p6, Object p7, String p8, Object p9)
	{
		Dictionary<String, Object> dict = new Dictionary<String, Object>(5);
		dict.Add(p0, p1);
		dict.Add(p2, p3);
		dict.Add(p4, p5);
		dict.Add(p6, p7);
		dict.Add(p8, p9);
		return dict;
	}

	/// <summary>
	/// Same rules as the smaller overloads: keys must be non-null and distinct, and values are
	/// unrestricted.
	/// </summary>
	internal static Dictionary<String, Object> StandardDictionaryGenerator7(String p0, Object p1, String p2, Object p3, String p4, Object p5, String p6, Object p7, String p8, Object p9, String p10, Object p11)
	{
		Dictionary<String, Object> dict = new Dictionary<String, Object>(6);
		dict.Add(p0, p1);
		dict.Add(p2, p3);
		dict.Add(p4, p5);
		dict.Add(p6, p7);
		dict.Add(p8, p9);
		dict.Add(p10, p11);
		return dict;
	}

	/// <summary>
	/// Seven pairs go into a dictionary created with capacity 7, so there is no growth while
	/// filling.
	/// </summary>
	internal static Dictionary<String, Object> StandardDictionaryGenerator8(String p0, Object p1, String p2, Object p3, String p4, Object p5, String p6, Object p7, String p8, Object p9, String p10, Object p11, String p12, Object p13)
	{
		Dictionary<String, Object> dict = new Dictionary<String, Object>(7);
		dict.Add(p0, p1);
		dict.Add(p2, p3);
		dict.Add(p4, p5);
		dict.Add(p6, p7);
		dict.Add(p8, p9);
		dict.Add(p10, p11);
		dict.Add(p12, p13);
		return dict;
	}

	/// <summary>
	/// Eight pairs, capacity 8; a duplicate anywhere among p0, p2 … p14 aborts the whole call.
	/// </summary>
	internal static Dictionary<String, Object> StandardDictionaryGenerator9(String p0, Object p1, String p2, Object p3, String p4, Object p5, String p6, Object p7, String p8, Object p9, String p10, Object p11, String p12, Object p13, String p14, Object p15)
	{
		Dictionary<String, Object> dict = new Dictionary<String, Object>(8);
		dict.Add(p0, p1);
		dict.Add(p2, p3);
		dict.Add(p4, p5);
		dict.Add(p6, p7);
		dict.Add(p8, p9);
		dict.Add(p10, p11);
		dict.Add(p12, p13);
		dict.Add(p14, p15);
		return dict;
	}

	/// <summary>
	/// Nine pairs, capacity 9; with eighteen parameters this is the widest overload in the class.
	/// </summary>
	internal static Dictionary<String, Object> StandardDictionaryGenerator10(String p0, Object p1, String p2, Object p3, String p4, Object p5, String p6, Object p7, String p8, Object p9, String p10, Object p11, String p12, Object p13, String p14, Object p15, String p16, Object p17)
	{
		Dictionary<String, Object> dict = new Dictionary<String, Object>(9);
		dict.Add(p0, p1);
		dict.Add(p2, p3);
		dict.Add(p4, p5);
		dict.Add(p6, p7);
		dict.Add(p8, p9);
		dict.Add(p10, p11);
		dict.Add(p12, p13);
		dict.Add(p14, p15);
		dict.Add(p16, p17);
		return dict;
	}
}
