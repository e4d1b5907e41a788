/*
 * Creates the two part definitions listed in CachingStub0.GetCatalogIndex, each with a single
 * PartType metadata entry and no imports provider (a zero pointer, so a null Func). Each one's
 * exports provider points at the matching ExportsDefinitions0 method.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
public static class PartDefinitions0
{
    public static unsafe ComposablePartDefinition CreateFeatureTogglesProviderPart() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (object)0x2000002), IntPtr.Zero, (IntPtr)(void*)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.GetFeatureTogglesProviderExports); }
    public static unsafe ComposablePartDefinition CreateViewModelsProviderPart() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create1("PartType", (object)0x200001c), IntPtr.Zero, (IntPtr)(void*)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.GetViewModelsProviderExports); }
}
