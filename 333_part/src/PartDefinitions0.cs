/// <summary>
/// Creates the two part definitions listed in CachingStub0.GetCatalogIndex. Each has only a
/// PartType entry in its metadata, no imports (pointer 0) and a pointer to its matching
/// ExportsDefinitions0 method.
/// </summary>
public static class PartDefinitions0
{
    /// <summary>
    /// The export method's address is cast to the exact delegate* signature that
    /// CreatePartDefinition casts it back to.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition CreateFeatureTogglesProviderPart() => CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create("PartType", 33554444), 0, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.GetFeatureTogglesProviderExports);
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition CreateGroupPathDataConverterPart() => CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create("PartType", 33554543), 0, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.GetGroupPathDataConverterExports);
}
