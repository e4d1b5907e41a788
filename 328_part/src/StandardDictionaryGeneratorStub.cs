/*
 * Supplies fixed-arity helpers that build the string-keyed metadata dictionaries used for export,
 * import, part and catalog descriptions. CreateN takes N name/value pairs, presizes a
 * Dictionary<string, object> to N so it does not resize while filling, and adds the pairs in
 * argument order. Values may be null or nested dictionaries, which is how callers build trees such
 * as Metadata inside an export description. Keys must be distinct and non-null, because
 * Dictionary.Add throws ArgumentException on a repeated key and ArgumentNullException on a null
 * one.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;

internal abstract class StandardDictionaryGeneratorStub
{
    /// <summary>
    /// Returns an empty dictionary with no preallocated slots.
    /// </summary>
    internal static Dictionary<string, object> Create0()
    {
        return new Dictionary<string, object>(0);
    }
    
    /// <summary>
    /// PartDefinitions0.m calls this with PartType alone, giving a one-entry dictionary.
    /// </summary>
    internal static Dictionary<string, object> Create1(string missingName0, object missingValue0)
    {
        var dict = new Dictionary<string, object>(1);
        dict.Add(missingName0, missingValue0);
        return dict;
    }
    
    /// <summary>
    /// With a repeated name, as in Create2("x", 1, "x", 2), the first Add succeeds and the second
    /// throws, so nothing is returned.
    /// </summary>
    internal static Dictionary<string, object> Create2(string missingName0, object missingValue0, string missingName1, object missingValue1)
    {
        var dict = new Dictionary<string, object>(2);
        dict.Add(missingName0, missingValue0);
        dict.Add(missingName1, missingValue1);
        return dict;
    }
    
    /// <summary>
    /// Every export description uses this overload for its ContractName, Metadata and Accessors
    /// keys, and the single import uses it too.
    /// </summary>
    internal static Dictionary<string, object> Create3(string missingName0, object missingValue0, string missingName1, object missingValue1, string missingName2, object missingValue2)
    {
        var dict = new Dictionary<string, object>(3);
        dict.Add(missingName0, missingValue0);
        dict.Add(missingName1, missingValue1);
        dict.Add(missingName2, missingValue2);
        return dict;
    }
    
    /// <summary>
    /// Builds nested Metadata with four pairs, such as NamespaceName, SchemaVersion,
    /// ExportTypeIdentity and creation policy. A boxed enum value is stored like any other object.
    /// </summary>
    internal static Dictionary<string, object> Create4(string missingName0, object missingValue0, string missingName1, object missingValue1, string missingName2, object missingValue2, string missingName3, object missingValue3)
    {
        var dict = new Dictionary<string, object>(4);
        dict.Add(missingName0, missingValue0);
        dict.Add(missingName1, missingValue1);
        dict.Add(missingName2, missingValue2);
        dict.Add(missingName3, missingValue3);
        return dict;
    }
    
    /// <summary>
    /// KindExports passes null for ErrorMessage here. The null is stored, and reading that key
    /// returns null instead of failing.
    /// </summary>
    internal static Dictionary<string, object> Create5(string missingName0, object missingValue0, string missingName1, object missingValue1, string missingName2, object missingValue2, string missingName3, object missingValue3, string missingName4, object missingValue4)
    {
        var dict = new Dictionary<string, object>(5);
        dict.Add(missingName0, missingValue0);
        dict.Add(missingName1, missingValue1);
        dict.Add(missingName2, missingValue2);
        dict.Add(missingName3, missingValue3);
        dict.Add(missingName4, missingValue4);
        return dict;
    }
    
    /// <summary>
    /// Six pairs give a dictionary presized to six. The capacity only avoids growth and does not
    /// limit entries callers add later.
    /// </summary>
    internal static Dictionary<string, object> Create6(string missingName0, object missingValue0, string missingName1, object missingValue1, string missingName2, object missingValue2, string missingName3, object missingValue3, string missingName4, object missingValue4, string missingName5, object missingValue5)
    {
        var dict = new Dictionary<string, object>(6);
        dict.Add(missingName0, missingValue0);
        dict.Add(missingName1, missingValue1);
        dict.Add(missingName2, missingValue2);
        dict.Add(missingName3, missingValue3);
        dict.Add(missingName4, missingValue4);
        dict.Add(missingName5, missingValue5);
        return dict;
    }
    
    /// <summary>
    /// Seven pairs. Because the return type is the concrete Dictionary, callers can still add or
    /// replace entries afterwards.
    /// </summary>
    internal static Dictionary<string, object> Create7(string missingName0, object missingValue0, string missingName1, object missingValue1, string missingName2, object missingValue2, string missingName3, object missingValue3, string missingName4, object missingValue4, string missingName5, object missingValue5, string missingName6, object missingValue6)
    {
        var dict = new Dictionary<string, object>(7);
        dict.Add(missingName0, missingValue0);
        dict.Add(missingName1, missingValue1);
        dict.Add(missingName2, missingValue2);
        dict.Add(missingName3, missingValue3);
        dict.Add(missingName4, missingValue4);
        dict.Add(missingName5, missingValue5);
        dict.Add(missingName6, missingValue6);
        return dict;
    }
    
    internal static Dictionary<string, object> Create8(string missingName0, object missingValue0, string missingName1, object missingValue1, string missingName2, object missingValue2, string missingName3, object missingValue3, string missingName4, object missingValue4, string missingName5, object missingValue5, string missingName6, object missingValue6, string missingName7, object missingValue7)
    {
        var dict = new Dictionary<string, object>(8);
        dict.Add(missingName0, missingValue0);
        dict.Add(missingName1, missingValue1);
        dict.Add(missingName2, missingValue2);
        dict.Add(missingName3, missingValue3);
        dict.Add(missingName4, missingValue4);
        dict.Add(missingName5, missingValue5);
        dict.Add(missingName6, missingValue6);
        dict.Add(missingName7, missingValue7);
        return dict;
    }
    
    /// <summary>
    /// The largest overload, used for the feature-toggle metadata. Its array values are stored as
    /// the same array references that were passed in.
    /// </summary>
    internal static Dictionary<string, object> Create9(string missingName0, object missingValue0, string missingName1, object missingValue1, string missingName2, object missingValue2, string missingName3, object missingValue3, string missingName4, object missingValue4, string missingName5, object missingValue5, string missingName6, object missingValue6, string missingName7, object missingValue7, string missingName8, object missingValue8)
    {
        var dict = new Dictionary<string, object>(9);
        dict.Add(missingName0, missingValue0);
        dict.Add(missingName1, missingValue1);
        dict.Add(missingName2, missingValue2);
        dict.Add(missingName3, missingValue3);
        dict.Add(missingName4, missingValue4);
        dict.Add(missingName5, missingValue5);
        dict.Add(missingName6, missingValue6);
        dict.Add(missingName7, missingValue7);
        dict.Add(missingName8, missingValue8);
        return dict;
    }

    /// <summary>
    /// The class is abstract, so this constructor can run only from a derived class. The static
    /// methods need no instance.
    /// </summary>
    public StandardDictionaryGeneratorStub()
    {
    }
}
