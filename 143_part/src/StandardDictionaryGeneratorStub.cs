/// <summary>
/// Builds Dictionary&lt;string, object&gt; instances from key and value arguments given in turn,
/// each sized in advance to the number of pairs it will hold. The class is abstract and has only
/// static members, so it serves as a namespace for helpers rather than as something to create.
/// Every form adds through Add in argument order, so a duplicate key throws ArgumentException and a
/// null key throws ArgumentNullException. Fixed-arity forms run from Empty up to Nonary (nine
/// pairs). Array forms all forward to FromKeysAndValues. A new dictionary is returned on every
/// call, so callers own and may change the result.
/// </summary>
internal abstract class StandardDictionaryGeneratorStub
{
    /// <summary>
    /// Capacity zero means the first Add grows the table, and the caller can still add to the
    /// returned dictionary.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> Empty()
    {
        return new System.Collections.Generic.Dictionary<string, object>(0);
    }
    /// <summary>
    /// Holds one pair with capacity one.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> Singleton(string k_0, object v_0)
    {
        System.Collections.Generic.Dictionary<string, object> result = new System.Collections.Generic.Dictionary<string, object>(1);
        result.Add(k_0, v_0);
        return result;
    }
    /// <summary>
    /// GetCatalogMetadata uses this form for its "Assembly" and catalog-type entries.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> Pair(string k_0, object v_0, string k_1, object v_1)
    {
        System.Collections.Generic.Dictionary<string, object> result = new System.Collections.Generic.Dictionary<string, object>(2);
        result.Add(k_0, v_0);
        result.Add(k_1, v_1);
        return result;
    }
    /// <summary>
    /// GetCatalogMetadata uses this form for the assembly's Location, TimeStamp and FullName.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> Triple(string k_0, object v_0, string k_1, object v_1, string k_2, object v_2)
    {
        System.Collections.Generic.Dictionary<string, object> result = new System.Collections.Generic.Dictionary<string, object>(3);
        result.Add(k_0, v_0);
        result.Add(k_1, v_1);
        result.Add(k_2, v_2);
        return result;
    }
    /// <summary>
    /// From here on, each name gives the pair count it takes: four here, then five, six, seven,
    /// eight and nine, with capacity set to match.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> Quadruple(string k_0, object v_0, string k_1, object v_1, string k_2, object v_2, string k_3, object v_3)
    {
        System.Collections.Generic.Dictionary<string, object> result = new System.Collections.Generic.Dictionary<string, object>(4);
        result.Add(k_0, v_0);
        result.Add(k_1, v_1);
        result.Add(k_2, v_2);
        result.Add(k_3, v_3);
        return result;
    }
    internal static System.Collections.Generic.Dictionary<string, object> Quintuple(string k_0, object v_0, string k_1, object v_1, string k_2, object v_2, string k_3, object v_3, string k_4, object v_4)
    {
        System.Collections.Generic.Dictionary<string, object> result = new System.Collections.Generic.Dictionary<string, object>(5);
        result.Add(k_0, v_0);
        result.Add(k_1, v_1);
        result.Add(k_2, v_2);
        result.Add(k_3, v_3);
        result.Add(k_4, v_4);
        return result;
    }
    internal static System.Collections.Generic.Dictionary<string, object> Sextuple(string k_0, object v_0, string k_1, object v_1, string k_2, object v_2, string k_3, object v_3, string k_4, object v_4, string k_5, object v_5)
    {
        System.Collections.Generic.Dictionary<string, object> result = new System.Collections.Generic.Dictionary<string, object>(6);
        result.Add(k_0, v_0);
        result.Add(k_1, v_1);
        result.Add(k_2, v_2);
        result.Add(k_3, v_3);
        result.Add(k_4, v_4);
        result.Add(k_5, v_5);
        return result;
    }
    internal static System.Collections.Generic.Dictionary<string, object> Septenary(string k_0, object v_0, string k_1, object v_1, string k_2, object v_2, string k_3, object v_3, string k_4, object v_4, string k_5, object v_5, string k_6, object v_6)
    {
        System.Collections.Generic.Dictionary<string, object> result = new System.Collections.Generic.Dictionary<string, object>(7);
        result.Add(k_0, v_0);
        result.Add(k_1, v_1);
        result.Add(k_2, v_2);
        result.Add(k_3, v_3);
        result.Add(k_4, v_4);
        result.Add(k_5, v_5);
        result.Add(k_6, v_6);
        return result;
    }
    internal static System.Collections.Generic.Dictionary<string, object> Octonary(string k_0, object v_0, string k_1, object v_1, string k_2, object v_2, string k_3, object v_3, string k_4, object v_4, string k_5, object v_5, string k_6, object v_6, string k_7, object v_7)
    {
        System.Collections.Generic.Dictionary<string, object> result = new System.Collections.Generic.Dictionary<string, object>(8);
        result.Add(k_0, v_0);
        result.Add(k_1, v_1);
        result.Add(k_2, v_2);
        result.Add(k_3, v_3);
        result.Add(k_4, v_4);
        result.Add(k_5, v_5);
        result.Add(k_6, v_6);
        result.Add(k_7, v_7);
        return result;
    }
    internal static System.Collections.Generic.Dictionary<string, object> Nonary(string k_0, object v_0, string k_1, object v_1, string k_2, object v_2, string k_3, object v_3, string k_4, object v_4, string k_5, object v_5, string k_6, object v_6, string k_7, object v_7, string k_8, object v_8)
    {
        System.Collections.Generic.Dictionary<string, object> result = new System.Collections.Generic.Dictionary<string, object>(9);
        result.Add(k_0, v_0);
        result.Add(k_1, v_1);
        result.Add(k_2, v_2);
        result.Add(k_3, v_3);
        result.Add(k_4, v_4);
        result.Add(k_5, v_5);
        result.Add(k_6, v_6);
        result.Add(k_7, v_7);
        result.Add(k_8, v_8);
        return result;
    }
    /// <summary>
    /// The forms the export lists call: the keys and values given in turn in one array, added in order
    /// as the forms above add them.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> Singleton(object[] keysAndValues) => FromKeysAndValues(keysAndValues);
    /// <summary>
    /// The name does not limit the count, since FromKeysAndValues takes as many pairs as the array
    /// holds. A six-element array passed to Pair gives three entries.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, object> Pair(object[] keysAndValues) => FromKeysAndValues(keysAndValues);
    internal static System.Collections.Generic.Dictionary<string, object> Triple(object[] keysAndValues) => FromKeysAndValues(keysAndValues);
    internal static System.Collections.Generic.Dictionary<string, object> Quadruple(object[] keysAndValues) => FromKeysAndValues(keysAndValues);
    internal static System.Collections.Generic.Dictionary<string, object> Octonary(object[] keysAndValues) => FromKeysAndValues(keysAndValues);
    /// <summary>
    /// Even indexes hold keys and odd indexes hold their values. Example: {"a", 1, "b", 2} has
    /// length 4 and capacity 2. At i=0 it adds a→1, at i=2 it adds b→2, and at i=4 the loop stops.
    /// A null array throws NullReferenceException at Length.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, object> FromKeysAndValues(object[] keysAndValues)
    {
        // Integer division rounds down, so an odd length such as 5 gives capacity 2.
        System.Collections.Generic.Dictionary<string, object> result = new System.Collections.Generic.Dictionary<string, object>(keysAndValues.Length / 2);
        // With an odd length the last key has no value, so reading i + 1 throws
        // IndexOutOfRangeException and the partly filled dictionary is never returned.
        for (int i = 0; i < keysAndValues.Length; i += 2)
        {
            // A key slot that is not a string throws InvalidCastException. A null key passes the
            // cast, but Add then rejects it.
            result.Add((string)keysAndValues[i], keysAndValues[i + 1]);
        }
        return result;
    }
}
