/*
 * Produces the import list for UserPreferencesProviderPart, the one part given an imports
 * function; every other part in PartDefinitions0 passes a zero pointer instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static class ImportsDefinitions0
{
    /// <summary>
    /// Returns a single import whose contract name and required type identity are the same string.
    /// Its Accessors entry is a nested dictionary keyed "0" and "1", and each value holds a
    /// MetadataToken number plus an Assembly dictionary giving location, timestamp and full name.
    /// </summary>
    internal static IEnumerable<ImportDefinition> UserPreferencesProviderImports(ComposablePartDefinition part)
    {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Create2("0", StandardDictionaryGeneratorStub.Create2("MetadataToken", 100693874, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", "C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636725551492060750L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Create2("MetadataToken", 100693875, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", "C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636725551492060750L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
    }
}
