/// <summary>
/// Builds the import description for one composition part per method. Each method takes the part's
/// ComposablePartDefinition and packs string-keyed values into nested dictionaries. It passes them,
/// together with the unchanged definition, to CachingStub0.CreateImportDefinition and returns the
/// single result in a one-element array. The methods share no fields and keep nothing between
/// calls, so they can run in any order and each call allocates new dictionaries and a new array.
/// All eight methods give the same ContractName and RequiredTypeIdentity; they differ only in the
/// MetadataToken pair under "Accessors", where Import0003005 carries its own pair and the other
/// seven share one.
/// </summary>
internal static class ImportsDefinitions0
{
/// <summary>
/// Returns exactly one ImportDefinition. The dictionary handed to
/// CachingStub0.CreateImportDefinition has three top-level keys: ContractName, RequiredTypeIdentity
/// and Accessors. Accessors maps the string keys "0" and "1" to one nested dictionary each, and
/// each of those holds a MetadataToken and an Assembly dictionary with Location, TimeStamp and
/// FullName.
/// </summary>
internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> Import0003003(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
{
// The token literals are int and the TimeStamp literal carries the L suffix, so through object
// they are boxed as Int32 and Int64. Any reader must unbox them to exactly those types, because
// unboxing a boxed Int32 as long throws InvalidCastException. The collection initializers call
// Add, so a repeated key would not be caught at compile time but would throw ArgumentException
// when the method runs.
return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(definition, new global::System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new global::System.Collections.Generic.Dictionary<string, object>{{"0", new global::System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100681097},{"Assembly", new global::System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636675332722542775L},{"FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1", new global::System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100681098},{"Assembly", new global::System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636675332722542775L},{"FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
}
/// <summary>
/// Gives the same contract name, type identity, tokens and assembly entries as Import0003003, value
/// for value. The literals are repeated rather than shared, so editing one method changes nothing
/// in the others.
/// </summary>
internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> Import0003004(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
{
// Here, as in every method of this class, the accessor keys are the strings "0" and "1", not
// integers. A lookup on these dictionaries must therefore use the string form, for example "1" and
// not 1.
return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(definition, new global::System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new global::System.Collections.Generic.Dictionary<string, object>{{"0", new global::System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100681097},{"Assembly", new global::System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636675332722542775L},{"FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1", new global::System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100681098},{"Assembly", new global::System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636675332722542775L},{"FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
}
/// <summary>
/// The only method whose accessors point at a different token pair. The rest of the dictionary
/// matches the other methods entry for entry.
/// </summary>
internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> Import0003005(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
{
// The "0" accessor gets 100683169 and the "1" accessor 100683170, where the other methods use
// 100681097 and 100681098. In both pairs the second token is the first plus one, for example
// 100683169 + 1 = 100683170. The assembly Location, TimeStamp and FullName are the same as
// everywhere else.
return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(definition, new global::System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new global::System.Collections.Generic.Dictionary<string, object>{{"0", new global::System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100683169},{"Assembly", new global::System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636675332722542775L},{"FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1", new global::System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100683170},{"Assembly", new global::System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636675332722542775L},{"FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
}
/// <summary>
/// Uses the shared token pair 100681097 and 100681098 again. Its output matches Import0003003,
/// Import0003004 and the methods below it, not Import0003005.
/// </summary>
internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> Import0003006(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
{
// The definition argument is not read or checked in this method; it is forwarded as is. Whatever
// happens on a null definition depends only on CachingStub0.CreateImportDefinition.
return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(definition, new global::System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new global::System.Collections.Generic.Dictionary<string, object>{{"0", new global::System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100681097},{"Assembly", new global::System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636675332722542775L},{"FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1", new global::System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100681098},{"Assembly", new global::System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636675332722542775L},{"FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
}
/// <summary>
/// A new array and new dictionaries are built on every call, so a caller that mutates a returned
/// dictionary or array cannot affect a later call's result.
/// </summary>
internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> Import0003007(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
{
// The return type is IEnumerable<ImportDefinition>, but the value is an array of length one.
// Callers may enumerate it or count it and always see a single import.
return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(definition, new global::System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new global::System.Collections.Generic.Dictionary<string, object>{{"0", new global::System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100681097},{"Assembly", new global::System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636675332722542775L},{"FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1", new global::System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100681098},{"Assembly", new global::System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636675332722542775L},{"FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
}
/// <summary>
/// Carries the same single import as the shared-token methods above. There is no branching, so the
/// result does not depend on which part definition is passed in.
/// </summary>
internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> Import0003008(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
{
// Both accessor entries name the same assembly, with identical Location, TimeStamp and FullName
// strings. Only their MetadataToken values tell the "0" and "1" entries apart.
return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(definition, new global::System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new global::System.Collections.Generic.Dictionary<string, object>{{"0", new global::System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100681097},{"Assembly", new global::System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636675332722542775L},{"FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1", new global::System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100681098},{"Assembly", new global::System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636675332722542775L},{"FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
}
/// <summary>
/// Adds no state and reads none, so it can be called at any time and from any thread without
/// ordering against its siblings.
/// </summary>
internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> Import0003009(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
{
// The nesting depth is fixed at four levels: top level, Accessors, each accessor entry, and its
// Assembly dictionary. A reader walking this shape needs no recursion.
return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(definition, new global::System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new global::System.Collections.Generic.Dictionary<string, object>{{"0", new global::System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100681097},{"Assembly", new global::System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636675332722542775L},{"FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1", new global::System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100681098},{"Assembly", new global::System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636675332722542775L},{"FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
}
/// <summary>
/// The last of the seven methods that share the 100681097 and 100681098 pair. Changing a token here
/// moves this import away from that group without touching the others.
/// </summary>
internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> Import0003010(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
{
// ContractName and RequiredTypeIdentity hold the same string in every method of this class. A
// change to one of them must be repeated in each method to keep the imports alike.
return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(definition, new global::System.Collections.Generic.Dictionary<string, object>{{"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new global::System.Collections.Generic.Dictionary<string, object>{{"0", new global::System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100681097},{"Assembly", new global::System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636675332722542775L},{"FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},{"1", new global::System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100681098},{"Assembly", new global::System.Collections.Generic.Dictionary<string, object>{{"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\5.3.2\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636675332722542775L},{"FullName", "NationalInstruments.PlatformFramework, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}}})};
}
}
/// <summary>
/// Public, while ImportsDefinitions0 is internal, so this is the only type in this document
/// reachable from outside its assembly.
/// </summary>
public static class EntryPoint
{
/// <summary>
/// Takes no input and reads no state. It returns the same result however often, and in whatever
/// order, it is called.
/// </summary>
public static string GetRootStub()
{
// The returned value is a string literal, which the runtime interns, so every call hands back the
// same string instance.
return "0";
}
}
