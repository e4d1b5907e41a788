/*
 * Builds the export definitions for the two parts, each from one contract name plus a metadata
 * dictionary passed to CachingStub0.CreateExportDefinition, so that factory delegate must already
 * be set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
internal static class ExportsDefinitions0
{
    /// <summary>
    /// The seven array entries in the metadata each hold three elements, lined up by position with
    /// the three preference names. Only position 0 has EnabledAtReadiness 2, and the other two have
    /// 0. Accessors carries the same number as this part's PartType.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetFeatureTogglesProviderExports(ComposablePartDefinition part) { return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.Create9("Weight", (object)0d, "FeatureCategory", new string[] { null, null, null }, "FeatureName", new string[] { null, null, null }, "LearnMoreLink", new string[] { null, null, null }, "FeatureTogglePreferenceName", new string[] { "HierarchyViewer.FeatureToggle.ShowLabel", "HierarchyViewer.FeatureToggle.ShowOrHideDependencies", "HierarchyViewer.FeatureToggle.ShowExpandAllCallersCommandOnContextMenu" }, "RequiredFeatureToggles", new IEnumerable<string>[] { new String[]{}, new String[]{}, new String[]{} }, "EnabledAtReadiness", new int[] { 0x2, 0x0, 0x0 }, "UserVisibleAtReadiness", new int[] { 0x2, 0x2, 0x2 }, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", (object)0x2000002)) }; }
    /// <summary>
    /// PresentationTypes is an empty string rather than an array, and Accessors again matches the
    /// part's PartType value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetViewModelsProviderExports(ComposablePartDefinition part) { return new ExportDefinition[] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.Create3("DiagramType", "NationalInstruments.HierarchyViewer.Design.HierarchyDocumentEditControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", (object)0x200001c)) }; }
}
