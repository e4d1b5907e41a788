internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// Gives the part in definition exactly one import. It wraps the result of a single
    /// CachingStub0.CreateImportDefinition call in a one-element array, so a caller that enumerates
    /// the result sees one ImportDefinition and no more.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qe(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // The array is built with new on every call, so two calls to qe return two distinct
        // arrays. The nested arguments are evaluated innermost first, and all of them run before
        // CreateImportDefinition is reached.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
    /// <summary>
    /// Forwards definition unchanged as the first argument to CreateImportDefinition. The method
    /// reads nothing from the part itself, so the import it describes does not vary with which part
    /// definition is passed in.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // The helper arguments alternate key then value. If a key is inserted without a value
        // directly after it, every later pair shifts by one and keys start landing in value
        // positions.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
    /// <summary>
    /// Returns the same single import shape as the neighbouring methods. It carries its own copy of
    /// every literal, though, so editing the values here changes qg alone and leaves the other
    /// methods untouched.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // ContractName and RequiredTypeIdentity receive the same string here. If one of them is
        // edited, the other must be changed to match, or the two keys will describe different
        // identities for this one import.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
    /// <summary>
    /// Declared internal static on a static class, so code in the same assembly calls it directly
    /// without an instance. Its only input is definition, and it touches no fields.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // The Accessors value holds two entries keyed by the strings "0" and "1", not by integers.
        // Any code that looks these entries up has to use the same string keys.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
    /// <summary>
    /// Builds a fresh argument tree on each call, with no stored value reused between calls.
    /// Repeated calls therefore repeat every nested helper invocation and allocate a new result
    /// array each time.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // The two accessor entries differ only in MetadataToken, 100663930 for "0" and 100663931
        // for "1". Their Assembly blocks pass identical Location, TimeStamp and FullName values.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
    /// <summary>
    /// The declared return type is IEnumerable of ImportDefinition, but the object returned is an
    /// array. Its length is one, so a Count or a foreach over the result yields a single item.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // The outer block and each Assembly block go through d, while the Accessors block and each
        // per-accessor block go through c. Keep each level on the helper it uses now, since the
        // two are not shown to be interchangeable.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
    /// <summary>
    /// Same pattern as the neighbouring methods: definition is passed through, and one import is
    /// built from constant key/value arguments and wrapped in a new one-element array.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // TimeStamp is written with an L suffix, so it is passed as a long, while MetadataToken is
        // an int literal. Dropping the suffix or widening the token changes the type of the value
        // handed to the helpers.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
    /// <summary>
    /// Any exception thrown by a nested helper or by CreateImportDefinition escapes from ql before
    /// the array exists. A caller then gets no partial result, only the exception.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ql(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // Location is a verbatim string, so its backslashes are kept literally. Turning it into a
        // regular string literal without doubling each backslash would change the value or fail to
        // compile.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
    /// <summary>
    /// Holds no state and depends only on its constant arguments and definition. The result
    /// therefore depends only on definition and on whatever CreateImportDefinition and the two
    /// helpers do with these inputs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // Both accessor entries name the same assembly through identical FullName, Location and
        // TimeStamp values. The only thing that tells them apart is the MetadataToken, which
        // differs by one between "0" and "1".
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
    /// <summary>
    /// Yields one import per call, described by the same contract and type identity string as its
    /// neighbours. The definition argument is the only part of the call that can differ from method
    /// to method.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // Nesting depth is four levels: the outer block, Accessors, each accessor, and each
        // Assembly. Closing parentheses have to balance across all four, or the arguments regroup
        // under the wrong helper call.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
    /// <summary>
    /// Returns a new one-element array around a single CreateImportDefinition result. No element is
    /// added conditionally, so the length never depends on definition or on any other input.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // The arguments run in the order ContractName, RequiredTypeIdentity, Accessors. The
        // accessors, in turn, list "0" before "1", and within each accessor MetadataToken comes
        // before Assembly.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
    /// <summary>
    /// Passes definition straight through, with no null check in this method. Whatever handling a
    /// null part gets comes from CreateImportDefinition, not from qp.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // The returned array is the concrete type, so a caller that casts it back to an array
        // could overwrite its one slot. Each call builds a new array, though, so such a change
        // stays with that caller's copy.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
    /// <summary>
    /// Same import shape as the neighbouring methods, with its own literal copy of each value.
    /// Because qq shares no constant or helper method with them, changing these values affects only
    /// qq.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // The two int tokens 100663930 and 100663931 are passed as plain literals. Editing one
        // without the other breaks the current pattern, in which they differ by exactly one
        // between the "0" and "1" entries.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
    /// <summary>
    /// Returns one import built from constants plus the passed-in definition. The constant tree is
    /// rebuilt on every call rather than kept in a static field.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // The Assembly key maps to a d block with three pairs: Location, TimeStamp and FullName,
        // in that order. The per-accessor c blocks each have two pairs, MetadataToken and
        // Assembly.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
    /// <summary>
    /// Creates one import for definition and returns it inside a new array. qs has no branches, so
    /// the same arguments reach CreateImportDefinition on every call.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // Every string key here is a literal. A misspelled key, such as ContractName with a
        // different case, would still compile, because nothing in this method checks the key
        // names.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
    /// <summary>
    /// Follows the same single-import pattern as its neighbours. The only input is definition, and
    /// the output is a freshly allocated array of length one.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // FullName embeds Version, Culture and PublicKeyToken parts inside one string. Editing any
        // of these means replacing the whole literal, and it must be changed in both accessor
        // entries to keep them identical.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
    /// <summary>
    /// Last of the methods in this class, with the same contract string, accessor keys and assembly
    /// values as the rest. Definition is forwarded, and the result is a new one-element array.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
    {
        // As in each method above, CreateImportDefinition runs only after all nested helper calls
        // return. The array is created only if that call completes without throwing.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{ 
            CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }
}
