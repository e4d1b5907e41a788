/*
 * Builds the only import definition in the cached catalog, reached solely through the imports
 * pointer that PartDefinitions0.CreateNamespaceSchemaPart passes.
 */
using System;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Collections.Generic;
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Describes a single import whose contract name and required type identity are the same
    /// composition-host type name. Its Accessors entry is a dictionary keyed by the strings "0" and
    /// "1". Each of those entries holds a metadata token and a description of its assembly, and
    /// both name the same assembly location, timestamp and full name.
    /// </summary>
    internal static IEnumerable<ImportDefinition> GetNamespaceSchemaImports(ComposablePartDefinition routingPart)
    {
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(routingPart, StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("0", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636882816542319680L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636882816542319680L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
}
