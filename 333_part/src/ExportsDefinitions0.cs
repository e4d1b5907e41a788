/// <summary>
/// Supplies the export lists that PartDefinitions0 passes as function pointers to
/// CachingStub0.CreatePartDefinition. Each method returns a one-element array built through
/// CachingStub0.CreateExportDefinition, so ExportDefinitionFactory must already be set when the
/// list is requested.
/// </summary>
internal static class ExportsDefinitions0
{
    /// <summary>
    /// Each per-feature metadata value is an array with one element, including a null LearnMoreLink
    /// and an empty RequiredFeatureToggles list. Accessors carries the same number that
    /// CreateFeatureTogglesProviderPart uses as PartType.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> GetFeatureTogglesProviderExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) => new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.Create("Weight", 0d, "FeatureCategory", new string[] { "Sct" }, "FeatureName", new string[] { "Enable virtualization of the visual tree." }, "LearnMoreLink", new string[] { null }, "FeatureTogglePreferenceName", new string[] { "Sct.FeatureToggle.VirtualizedVisualTree" }, "RequiredFeatureToggles", new System.Collections.Generic.IEnumerable<string>[] { new string[0] }, "EnabledAtReadiness", new int[] { 0 }, "UserVisibleAtReadiness", new int[] { 2 }, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", 33554444)) };
    /// <summary>
    /// Exports a TypeConverter whose metadata names GroupPathData as the converted type, and its
    /// Accessors number matches the PartType in CreateGroupPathDataConverterPart.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> GetGroupPathDataConverterExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) => new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.Create("ConvertedType", "NationalInstruments.Controls.Tables.Model.GroupPathData", "ConvertedTypeTag", "GroupPathData", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554543)) };
}
