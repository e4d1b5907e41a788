// Stand-in for the dictionary builders that the MEF composition-caching tool writes into every cache assembly it
// generates (the tool is not in the tree). Several cache parts hold only their import, export or part definitions
// and not their own copy of this class; their projects compile this file in its place. Each builder takes its
// entries as key/value pairs in order, the letter telling how many: b one, c two, ... j nine.
using System.Collections.Generic;

internal static partial class StandardDictionaryGeneratorStub
{
    private static Dictionary<string, object> Build(params object[] pairs)
    {
        var dictionary = new Dictionary<string, object>(pairs.Length / 2);
        for (int i = 0; i < pairs.Length; i += 2)
        {
            dictionary.Add((string)pairs[i], pairs[i + 1]);
        }
        return dictionary;
    }

    internal static Dictionary<string, object> b(string k1, object v1) => Build(k1, v1);

    internal static Dictionary<string, object> c(string k1, object v1, string k2, object v2) => Build(k1, v1, k2, v2);

    internal static Dictionary<string, object> d(string k1, object v1, string k2, object v2, string k3, object v3) =>
        Build(k1, v1, k2, v2, k3, v3);

    internal static Dictionary<string, object> e(string k1, object v1, string k2, object v2, string k3, object v3, string k4, object v4) =>
        Build(k1, v1, k2, v2, k3, v3, k4, v4);

    internal static Dictionary<string, object> f(string k1, object v1, string k2, object v2, string k3, object v3, string k4, object v4,
                                                 string k5, object v5) =>
        Build(k1, v1, k2, v2, k3, v3, k4, v4, k5, v5);

    internal static Dictionary<string, object> g(string k1, object v1, string k2, object v2, string k3, object v3, string k4, object v4,
                                                 string k5, object v5, string k6, object v6) =>
        Build(k1, v1, k2, v2, k3, v3, k4, v4, k5, v5, k6, v6);

    internal static Dictionary<string, object> h(string k1, object v1, string k2, object v2, string k3, object v3, string k4, object v4,
                                                 string k5, object v5, string k6, object v6, string k7, object v7) =>
        Build(k1, v1, k2, v2, k3, v3, k4, v4, k5, v5, k6, v6, k7, v7);

    internal static Dictionary<string, object> i(string k1, object v1, string k2, object v2, string k3, object v3, string k4, object v4,
                                                 string k5, object v5, string k6, object v6, string k7, object v7, string k8, object v8) =>
        Build(k1, v1, k2, v2, k3, v3, k4, v4, k5, v5, k6, v6, k7, v7, k8, v8);

    internal static Dictionary<string, object> j(string k1, object v1, string k2, object v2, string k3, object v3, string k4, object v4,
                                                 string k5, object v5, string k6, object v6, string k7, object v7, string k8, object v8,
                                                 string k9, object v9) =>
        Build(k1, v1, k2, v2, k3, v3, k4, v4, k5, v5, k6, v6, k7, v7, k8, v8, k9, v9);
}
