/*
 * Builds the three cached part definitions, each reached through a pointer stored by
 * CachingStub0.GetCatalogIndex. Each method passes part metadata plus pointers to its matching
 * import and export builders to CachingStub0.CreatePartDefinition. The pointers come from method
 * addresses and so are never zero, which means the part factory always receives both builders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

public static class PartDefinitions0
{
    public static unsafe ComposablePartDefinition k()
    {
        // A NonShared creation policy sits under a nested Metadata key beside PartType, whereas
        // part l carries only PartType.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33554446), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.TestPanelDocumentImports), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.TestPanelDocumentExports));
    }

    public static unsafe ComposablePartDefinition l()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", 33554451), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.TestPanelDocumentTypeImports), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.TestPanelDocumentTypeExports));
    }

    public static unsafe ComposablePartDefinition m()
    {
        // The ExportIdentifier string is stored verbatim and is not read anywhere in this code.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("ExportIdentifier", "ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}"), "PartType", 33554456), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.PushCommandContentImports), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.PushCommandContentExports));
    }
}
