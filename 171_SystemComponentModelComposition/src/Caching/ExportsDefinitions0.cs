/*
 * Builds the export lists for the two skin provider parts. Each method is called lazily, through
 * the Func that CachingStub0.CreatePartDefinition wraps around its pointer. Each one returns a
 * single export, whose metadata dictionary is passed to CachingStub0.CreateExportDefinition along
 * with the owning part definition.
 */
namespace System.ComponentModel.Composition.Caching
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Diagnostics;
    using System.ComponentModel.Composition.Primitives;

    internal static class ExportsDefinitions0
    {
        /// <summary>
        /// The export carries the shared contract name, nested metadata with SkinName "System" and
        /// the matching type identity, and an "Accessors" value equal to the PartType number that
        /// PartDefinitions0.SystemSkinProviderPart gives its part.
        /// </summary>
        internal static IEnumerable<ExportDefinition> SystemSkinProviderExports(ComposablePartDefinition composablePartDefinition)
        {
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(
                    composablePartDefinition,
                    StandardDictionaryGeneratorStub.Create(
                        "ContractName",
                        "NationalInstruments.Controls.SkinProviders.ISkinProvider",
                        "Metadata",
                        StandardDictionaryGeneratorStub.Create(
                            "SkinName",
                            "System",
                            "ExportTypeIdentity",
                            "NationalInstruments.Controls.SkinProviders.ISkinProvider"),
                        "Accessors",
                        33554437))
            };
        }

        /// <summary>
        /// Same shape as SystemSkinProviderExports; the two exports differ only in SkinName ("IDE")
        /// and in the Accessors number, which equals the PartType of IdeSkinProviderPart.
        /// </summary>
        internal static IEnumerable<ExportDefinition> IdeSkinProviderExports(ComposablePartDefinition composablePartDefinition)
        {
            return new ExportDefinition[]
            {
                CachingStub0.CreateExportDefinition(
                    composablePartDefinition,
                    StandardDictionaryGeneratorStub.Create(
                        "ContractName",
                        "NationalInstruments.Controls.SkinProviders.ISkinProvider",
                        "Metadata",
                        StandardDictionaryGeneratorStub.Create(
                            "SkinName",
                            "IDE",
                            "ExportTypeIdentity",
                            "NationalInstruments.Controls.SkinProviders.ISkinProvider"),
                        "Accessors",
                        33554438))
            };
        }
    }
}
