/*
 * Builds the single import of the part created by PartDefinitions0.o, returned as a one-element
 * array from CachingStub0.CreateImportDefinition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

internal static class ImportsDefinitions0
{
    /// <summary>
    /// ContractName and RequiredTypeIdentity hold the same type name. Accessors is a nested
    /// dictionary keyed by the strings "0" and "1", each holding a MetadataToken and an Assembly
    /// description. Both entries describe the same assembly, and their tokens are one apart.
    /// </summary>
    internal static IEnumerable<ImportDefinition> NamespaceSchemaImports(ComposablePartDefinition part)
    {
        return new ImportDefinition[]{
          CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Create2("0", StandardDictionaryGeneratorStub.Create2("MetadataToken", 100679623, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.Create2("MetadataToken", 100679624, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }
}
