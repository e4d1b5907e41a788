/*
 * Holds the five part builders whose addresses GetCatalogIndex stores. Each one builds a part
 * metadata dictionary with a PartType number, adds a nested Metadata dictionary for k, l and o,
 * and passes the matching ExportsDefinitions0 method to CachingStub0.CreatePartDefinition as an
 * IntPtr. Only o also passes an import list; the others pass IntPtr.Zero, which becomes a null
 * import callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;

public static class PartDefinitions0
{
    public static unsafe ComposablePartDefinition k()
    {
        // The cast must name the same delegate* signature that CreatePartDefinition casts back to,
        // because the pointer is later called through that signature.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554435), IntPtr.Zero, (IntPtr)(void*)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ProcessServiceBuilderExports);
    }

    public static unsafe ComposablePartDefinition l()
    {
        // Here the nested metadata carries an ExportIdentifier string instead of a creation
        // policy.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("ExportIdentifier", "{FAC6DB70-F743-4B50-A0CB-C9783C1EE5FF}"), "PartType", 33554436), IntPtr.Zero, (IntPtr)(void*)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.FeatureTogglesProviderExports);
    }

    public static unsafe ComposablePartDefinition m()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", 33554443), IntPtr.Zero, (IntPtr)(void*)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.KindExports);
    }

    public static unsafe ComposablePartDefinition n()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", 33554444), IntPtr.Zero, (IntPtr)(void*)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.SymbolsExports);
    }

    public static unsafe ComposablePartDefinition o()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554445), (IntPtr)(void*)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.NamespaceSchemaImports, (IntPtr)(void*)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.NamespaceSchemaExports);
    }
}
