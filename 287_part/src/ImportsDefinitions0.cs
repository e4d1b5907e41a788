/*
 * Builds MEF import definitions for composable parts, with one static method per part, each
 * returning a freshly allocated array of ImportDefinition objects. Every method passes the given
 * part definition, together with a literal description of each import, to
 * CachingStub0.CreateImportDefinition and returns the results in array order. Each description
 * carries a contract name, a required type identity equal to that name, and an Accessors value.
 * That value is either a nested keyed listing of metadata tokens with their assembly details or a
 * plain array of two tokens. No state is shared between calls, so the methods can run in any order
 * and any number of times.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Several methods here pass identical literals, so a change to one import must be repeated by hand
/// in every method that is meant to stay the same.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Yields one import of the ICompositionHost contract. Its Accessors argument lists entries
    /// labeled "0" and "1", each giving a metadata token and its assembly's location, timestamp and
    /// full name. jo passes exactly the same arguments.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ji(ComposablePartDefinition partDefinition)
    {
        // A new array is allocated on every call, so callers each receive their own one-element
        // collection, and holding on to it cannot change what later calls return.
        return new ImportDefinition[] {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636882816542319680, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636882816542319680, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Same shape as ji but with a different token pair from the same assembly. jk and jl pass the
    /// identical literal, so all three return equal descriptions in separate arrays.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jj(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636882816542319680, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636882816542319680, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Identical to jj in every argument; any difference in its result comes only from the part
    /// definition passed in.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jk(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636882816542319680, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636882816542319680, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Third copy of the jj arguments; editing one of jj, jk or jl leaves the other two unchanged.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jl(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636882816542319680, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636882816542319680, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Uses the same ICompositionHost contract, but both Accessors tokens are tied to a different
    /// assembly than in the methods above, so its description differs from all of them.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jm(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100664676, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PanelCommon.dll", "TimeStamp", 636882816988841870, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100664677, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PanelCommon.dll", "TimeStamp", 636882816988841870, "FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Returns two imports, ICompositionHost first and then UdrTypeServiceProvider. Each is created
    /// by a separate CreateImportDefinition call that receives the same part definition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jn(ComposablePartDefinition partDefinition)
    {
        // Here Accessors is a bare int array of two tokens with no assembly details attached,
        // unlike the keyed listing used by ji through jm.
        return new ImportDefinition[] {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] {
                        100667935,
                        100667936})),
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.VI.SourceModel.UdrTypeServiceProvider", "RequiredTypeIdentity", "NationalInstruments.VI.SourceModel.UdrTypeServiceProvider", "Accessors", new int[] {
                        100667937,
                        100667938}))
        };
    }
    
    /// <summary>
    /// Passes the same literal as ji, so both methods describe the same import for whichever part
    /// definition they receive.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jo(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636882816542319680, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\agent\w\1\s\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636882816542319680, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    
    /// <summary>
    /// Creates a single ICompositionHost import using the bare two-token array form seen in jn,
    /// with its own consecutive token pair.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jp(ComposablePartDefinition partDefinition)
    {
        // The array holds only this one import; adding another requires a further
        // CreateImportDefinition call inside this initializer.
        return new ImportDefinition[] {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] {
                        100668268,
                        100668269}))
        };
    }
}
