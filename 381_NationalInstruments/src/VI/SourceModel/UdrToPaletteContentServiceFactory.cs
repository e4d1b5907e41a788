/*
 * Exports an envoy service factory bound to UdrDefinition model definitions, and that factory
 * creates a palette content generator. The generator builds a category for the UDR envoy. For each
 * associated class envoy it then builds a child category, fills it with type definition leaves and
 * attaches it to the parent. Only envoys that are source file references are accepted as child
 * palette items.
 */
using System.Threading.Tasks;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Exports the UDR to palette content service.
    /// <see cref="EnvoyService"/> implementation for <see cref="ComponentItemPaletteContentGenerator"/>
    /// for User Defined Refnums.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ComponentItemPaletteContentGenerator))]
    [BindsToModelDefinitionType("UdrDefinition", "http://www.ni.com/LabVIEW.VI")]
    public sealed class UdrToPaletteContentServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new UdrToPaletteContentService();
        }

        private class UdrToPaletteContentService : ComponentItemPaletteContentGenerator
        {
            protected override async Task<PaletteContent> CreatePaletteContentFromComponentItemEnvoyCoreAsync(
                string paletteBaseName)
            {
                // The definition the envoy refers to supplies the class envoys whose categories
                // become children.
                var definition = AssociatedEnvoy.ReferenceDefinition as UdrDefinition;

                PaletteContentCategory category = CreatePaletteContentCategory(AssociatedEnvoy);

                foreach (Envoy envoy in definition.AssociatedClassEnvoys)
                {
                    PaletteContentCategory childCategory = CreatePaletteContentCategory(envoy);

                    // Each child's leaves are awaited before the next envoy starts, so children
                    // are built one at a time in the order of AssociatedClassEnvoys.
                    await ComponentItemHelpers.CreateTypeDefinitionPaletteContentLeavesAsync(
                        envoy, childCategory, paletteBaseName);

                    // A child category is attached only after its leaves have been created.
                    category.AddChild(childCategory);
                }
                return category;
            }

            /// <inheritdoc />
            protected override bool ShouldAddChildPaletteItem(Envoy envoy)
            {
                // Child palette items are accepted only for envoys that are source file
                // references; all others are skipped.
                return SourceFileReferenceServiceHelpers.IsSourceFileReference(envoy);
            }
        }
    }
}
