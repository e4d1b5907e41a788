/*
 * Provides static helpers a through j, each building a new Dictionary<string, object> of zero to
 * nine entries from alternating key and value arguments. Each helper presets the capacity to the
 * entry count, so the dictionary does not grow while it is filled. GetCatalogMetadata uses c for
 * its outer map and d for the nested assembly map.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;

/// <summary>
/// Abstract and holding only static helpers, so it is used through the type name and never
/// instantiated directly.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
	/// <summary>
	/// Returns a new, empty dictionary on each call, so a caller can add to it without affecting
	/// any other caller.
	/// </summary>
	internal static Dictionary<string, object> a()
	{
		return new Dictionary<string, object>(0);
	}

	/// <summary>
	/// Keys are added in argument order. A null key makes Add throw ArgumentNullException, while
	/// null values are accepted.
	/// </summary>
	internal static Dictionary<string, object> b(string k1, object v1)
	{
		Dictionary<string, object> d = new Dictionary<string, object>(1);
		d.Add(k1, v1);

		return d;
	}

	/// <summary>
	/// Repeating a key, as in c("x", 1, "x", 2), makes the second Add throw ArgumentException, so
	/// no dictionary is returned; the same holds for every helper here.
	/// </summary>
	internal static Dictionary<string, object> c(string k1, object v1, string k2, object v2)
	{
		Dictionary<string, object> d = new Dictionary<string, object>(2);
		d.Add(k1, v1);
		d.Add(k2, v2);

		return d;
	}

	/// <summary>
	/// For example, d("a", 1, "b", 2, "c", 3) yields a dictionary with Count 3 holding those three
	/// pairs.
	/// </summary>
	internal static Dictionary<string, object> d(string k1, object v1, string k2, object v2, string k3, object v3)
	{
		Dictionary<string, object> d = new Dictionary<string, object>(3);
		d.Add(k1, v1);
		d.Add(k2, v2);
		d.Add(k3, v3);

		return d;
	}

	internal static Dictionary<string, object> e(string k1, object v1, string k2, object v2, string k3, object v3, string k4, object v4)
	{
		Dictionary<string, object> d = new Dictionary<string, object>(4);
		d.Add(k1, v1);
		d.Add(k2, v2);
		d.Add(k3, v3);
		d.Add(k4, v4);

		return d;
	}

	internal static Dictionary<string, object> f(string k1, object v1, string k2, object v2, string k3, object v3, string k4, object v4, string k5, object v5)
	{
		Dictionary<string, object> d = new Dictionary<string, object>(5);
		d.Add(k1, v1);
		d.Add(k2, v2);
		d.Add(k3, v3);
		d.Add(k4, v4);
		d.Add(k5, v5);

		return d;
	}

	internal static Dictionary<string, object> g(string k1, object v1, string k2, object v2, string k3, object v3, string k4, object v4, string k5, object v5, string k6, object v6)
	{
		Dictionary<string, object> d = new Dictionary<string, object>(6);
		d.Add(k1, v1);
		d.Add(k2, v2);
		d.Add(k3, v3);
		d.Add(k4, v4);
		d.Add(k5, v5);
		d.Add(k6, v6);

		return d;
	}

	internal static Dictionary<string, object> h(string k1, object v1, string k2, object v2, string k3, object v3, string k4, object v4, string k5, object v5, string k6, object v6, string k7, object v7)
	{
		Dictionary<string, object> d = new Dictionary<string, object>(7);
		d.Add(k1, v1);
		d.Add(k2, v2);
		d.Add(k3, v3);
		d.Add(k4, v4);
		d.Add(k5, v5);
		d.Add(k6, v6);
		d.Add(k7, v7);

		return d;
	}

	internal static Dictionary<string, object> i(string k1, object v1, string k2, object v2, string k3, object v3, string k4, object v4, string k5, object v5, string k6, object v6, string k7, object v7, string k8, object v8)
	{
		Dictionary<string, object> d = new Dictionary<string, object>(8);
		d.Add(k1, v1);
		d.Add(k2, v2);
		d.Add(k3, v3);
		d.Add(k4, v4);
		d.Add(k5, v5);
		d.Add(k6, v6);
		d.Add(k7, v7);
		d.Add(k8, v8);

		return d;
	}

	/// <summary>
	/// Nine pairs is the most any helper accepts, so a larger map needs another helper written in
	/// the same pattern.
	/// </summary>
	internal static Dictionary<string, object> j(string k1, object v1, string k2, object v2, string k3, object v3, string k4, object v4, string k5, object v5, string k6, object v6, string k7, object v7, string k8, object v8, string k9, object v9)
	{
		Dictionary<string, object> d = new Dictionary<string, object>(9);
		d.Add(k1, v1);
		d.Add(k2, v2);
		d.Add(k3, v3);
		d.Add(k4, v4);
		d.Add(k5, v5);
		d.Add(k6, v6);
		d.Add(k7, v7);
		d.Add(k8, v8);
		d.Add(k9, v9);

		return d;
	}

	/// <summary>
	/// Since the type is abstract, only a derived class can run this constructor, and it sets no
	/// state.
	/// </summary>
	public StandardDictionaryGeneratorStub()
	{
	}
}
