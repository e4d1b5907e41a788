/*
 * Defines one parameterless factory per cached part; CachingStub0.GetCatalogIndex stores their
 * addresses, and a consumer calls them to obtain each ComposablePartDefinition. Every factory
 * passes CachingStub0.CreatePartDefinition a dictionary holding an integer PartType and, for some
 * parts, a nested Metadata dictionary. It also passes pointers to the matching builders in
 * ExportsDefinitions0 and ImportsDefinitions0. Only the namespace-schema part passes an imports
 * pointer; the others pass zero, which becomes a null imports callback.
 */
using System;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;
using System.Collections.Generic;
/// <summary>
/// Every method here must stay parameterless and return ComposablePartDefinition, because the
/// catalog index casts their addresses to that exact signature.
/// </summary>
public static class PartDefinitions0
{
    public unsafe static ComposablePartDefinition CreateAssemblyLicensePart()
    {
        // The zero first pointer means no imports; the nested Metadata holds a single
        // AssemblyLicense string entry.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("Metadata", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("AssemblyLicense", "{2640BA7B-49C8-4391-9C71-E7FD86991272}"), "PartType", 33554434), default(IntPtr), (nint)((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GetAssemblyLicenseExports)));
    }
    
    public unsafe static ComposablePartDefinition CreateNamespaceSchemaPart()
    {
        // The only part given both builders, so ImportsDefinitions0 produces its imports and
        // ExportsDefinitions0 its exports.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("Metadata", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554435), (nint)((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.GetNamespaceSchemaImports)), (nint)((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GetNamespaceSchemaExports)));
    }
    
    public unsafe static ComposablePartDefinition CreateAssemblyResourcesPart()
    {
        // This part has only PartType and no Metadata key, so a consumer cannot assume every part
        // carries one.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("PartType", 33554436), default(IntPtr), (nint)((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GetAssemblyResourcesExports)));
    }
    
    public unsafe static ComposablePartDefinition CreatePaletteLoaderPart()
    {
        // The part-level metadata adds ExportIdentifier beside the Shared policy, which the export
        // metadata repeats.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("Metadata", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Base"), "PartType", 33554441), default(IntPtr), (nint)((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GetPaletteLoaderExports)));
    }
    
    public unsafe static ComposablePartDefinition CreateViewModelProviderPart()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("Metadata", StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33554445), default(IntPtr), (nint)((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GetViewModelProviderExports)));
    }
    
    public unsafe static ComposablePartDefinition CreateMatrixMultiplyParserPart()
    {
        // Each of the three parser parts gets only a PartType, a different one per part, while
        // their exports share one contract.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("PartType", 33554446), default(IntPtr), (nint)((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GetMatrixMultiplyParserExports)));
    }
    
    public unsafe static ComposablePartDefinition CreateMatrixTransposeParserPart()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("PartType", 33554447), default(IntPtr), (nint)((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GetMatrixTransposeParserExports)));
    }
    
    public unsafe static ComposablePartDefinition CreateDotProductParserPart()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.KeyValuePairsToDictionary("PartType", 33554449), default(IntPtr), (nint)((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GetDotProductParserExports)));
    }
    
}
