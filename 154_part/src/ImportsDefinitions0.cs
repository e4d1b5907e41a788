/// <summary>
/// Builds the import definitions for a given composable part definition, one method per part shape,
/// by passing the part definition and a nested key/value description to
/// CachingStub0.CreateImportDefinition. Each of the six methods returns an array holding exactly
/// one import. Every import names the same contract string and the same required type identity
/// string. The descriptions differ only in the two MetadataToken values under Accessors:
/// GetImports0 and GetImports3 carry one pair, while GetImports1, GetImports2, GetImports4 and
/// GetImports5 carry the other. The class keeps no state, so its methods can be called in any order
/// and any number of times.
/// </summary>
internal static class ImportsDefinitions0 {
    /// <summary>
    /// Returns the imports for a part whose accessor tokens are 100699047 and 100699048. The part
    /// definition is passed through unchanged to the creation call and is not inspected here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> GetImports0(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Every call builds a fresh array and fresh nested argument objects, so no instance is
        // shared between calls. Each argument list to the dictionary helpers alternates a string
        // key with its value. The Accessors entries are keyed "0" and "1", and the token under "1"
        // is one greater than the token under "0", here 100699048 = 100699047 + 1.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
    /// <summary>
    /// Differs from GetImports0 only in its tokens, 100695529 and 100695530; GetImports2,
    /// GetImports4 and GetImports5 repeat this exact description.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> GetImports1(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Under both accessor keys, the Assembly entry holds the same Location, TimeStamp and
        // FullName values. Those three values are also identical across all six methods, so a
        // change to them must be made in every copy to keep the methods consistent.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
    /// <summary>
    /// Has the same description as GetImports1 but is a separate method, and each call still
    /// creates its own import through the creation call.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> GetImports2(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The TimeStamp literal exceeds the int range, so it is a long either way; the L suffix
        // and object cast make the boxed value a long in each copy.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
    /// <summary>
    /// Repeats the tokens of GetImports0, 100699047 and 100699048, so GetImports0 and GetImports3
    /// give imports with matching descriptions for whatever part definitions their callers pass.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> GetImports3(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // RequiredTypeIdentity gets the same string as ContractName here, as it does in every
        // method of this class.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
    /// <summary>
    /// Another copy of the 100695529/100695530 description; only the partDefinition argument
    /// separates what it produces from what GetImports1 produces.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> GetImports4(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The returned sequence always has length one, so a caller enumerating it receives exactly
        // this single import for the part.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
    /// <summary>
    /// The last of the four methods that share the 100695529/100695530 tokens, which makes that
    /// pair the one used by four of the six methods.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> GetImports5(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // As in every method here, whatever CachingStub0.CreateImportDefinition returns, or any
        // exception it throws, goes straight to the caller, since no result check or exception
        // handling is done.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
}
