/*
 * Builds small string-to-object dictionaries from alternating key and value arguments, with one
 * static method for each entry count from zero (a) to nine (j). Each method sizes the dictionary
 * to exactly its entry count, so filling it causes no resize, and adds the pairs in argument
 * order. Because it uses Add, a repeated key throws ArgumentException and a null key throws
 * ArgumentNullException; null values are stored as given.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;

[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file")]
internal abstract class StandardDictionaryGeneratorStub {
    /// <summary>
    /// Returns a new empty dictionary on each call, so callers never share an instance.
    /// </summary>
    internal static Dictionary<string,object> a() {
        return new Dictionary<string, object>(0);
    }
    /// <summary>
    /// One-pair form; for example, b("PartType", 33554436) returns a dictionary whose only entry
    /// maps PartType to that boxed int.
    /// </summary>
    internal static Dictionary<string,object> b(string x, object v) {
        var d = new Dictionary<string,object>(1);
        d.Add(x, v);
        return d;
    }
    /// <summary>
    /// Two-pair form; passing another call's result as a value nests one dictionary inside another,
    /// as in c("Metadata", b(...), "PartType", n).
    /// </summary>
    internal static Dictionary<string,object> c(string x, object v, string x2, object v2) {
        var d = new Dictionary<string,object>(2);
        d.Add(x, v);
        d.Add(x2, v2);
        return d;
    }
    /// <summary>
    /// From here through j the pattern only grows longer: the capacity equals the number of pairs,
    /// and all keys must differ, or Add throws partway and no dictionary is returned.
    /// </summary>
    internal static Dictionary<string,object> d(string x, object v, string x2, object v2, string x3, object v3) {
        var d = new Dictionary<string,object>(3);
        d.Add(x, v);
        d.Add(x2, v2);
        d.Add(x3, v3);
        return d;
    }
    internal static Dictionary<string,object> e(string x, object v, string x2, object v2, string x3, object v3, string x4, object v4) {
        var d = new Dictionary<string,object>(4);
        d.Add(x, v);
        d.Add(x2, v2);
        d.Add(x3, v3);
        d.Add(x4, v4);
        return d;
    }
    internal static Dictionary<string,object> f(string x, object v, string x2, object v2, string x3, object v3, string x4, object v4, string x5, object v5) {
        var d = new Dictionary<string,object>(5);
        d.Add(x, v);
        d.Add(x2, v2);
        d.Add(x3, v3);
        d.Add(x4, v4);
        d.Add(x5, v5);
        return d;
    }
    internal static Dictionary<string,object> g(string x, object v, string x2, object v2, string x3, object v3, string x4, object v4, string x5, object v5, string x6, object v6) {
        var d = new Dictionary<string,object>(6);
        d.Add(x, v);
        d.Add(x2, v2);
        d.Add(x3, v3);
        d.Add(x4, v4);
        d.Add(x5, v5);
        d.Add(x6, v6);
        return d;
    }
    internal static Dictionary<string,object> h(string x, object v, string x2, object v2, string x3, object v3, string x4, object v4, string x5, object v5, string x6, object v6, string x7, object v7) {
        var d = new Dictionary<string,object>(7);
        d.Add(x, v);
        d.Add(x2, v2);
        d.Add(x3, v3);
        d.Add(x4, v4);
        d.Add(x5, v5);
        d.Add(x6, v6);
        d.Add(x7, v7);
        return d;
    }
    internal static Dictionary<string,object> i(string x, object v, string x2, object v2, string x3, object v3, string x4, object v4, string x5, object v5, string x6, object v6, string x7, object v7, string x8, object v8) {
        var d = new Dictionary<string,object>(8);
        d.Add(x, v);
        d.Add(x2, v2);
        d.Add(x3, v3);
        d.Add(x4, v4);
        d.Add(x5, v5);
        d.Add(x6, v6);
        d.Add(x7, v7);
        d.Add(x8, v8);
        return d;
    }
    internal static Dictionary<string,object> j(string x, object v, string x2, object v2, string x3, object v3, string x4, object v4, string x5, object v5, string x6, object v6, string x7, object v7, string x8, object v8, string x9, object v9) {
        var d = new Dictionary<string,object>(9);
        d.Add(x, v);
        d.Add(x2, v2);
        d.Add(x3, v3);
        d.Add(x4, v4);
        d.Add(x5, v5);
        d.Add(x6, v6);
        d.Add(x7, v7);
        d.Add(x8, v8);
        d.Add(x9, v9);
        return d;
    }
    public StandardDictionaryGeneratorStub() {
    }
}
