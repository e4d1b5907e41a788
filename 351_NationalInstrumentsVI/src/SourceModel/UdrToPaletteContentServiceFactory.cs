/*
 * Supplies the palette content generator for envoys bound to a UdrDefinition model type. The
 * factory only creates the nested generator. That generator builds a category for the definition
 * envoy. For each associated class envoy it adds a child category filled with type definition
 * leaves. Only envoys that are source file references are accepted as child palette items.
 */
using System.Threading.Tasks;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Creates a <see cref="UdrToPaletteContentService"/>
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ComponentItemPaletteContentGenerator))]
    [BindsToModelDefinitionType(nameof(UdrDefinition), "http://www.ni.com/LabVIEW.VI")]
    public sealed class UdrToPaletteContentServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return new UdrToPaletteContentService();
        }

        private class UdrToPaletteContentService : ComponentItemPaletteContentGenerator
        {
            /// <inheritdoc/>
            protected override async Task<PaletteContent> CreatePaletteContentFromComponentItemEnvoyCoreAsync(string paletteBaseName)
            {
                var udr = AssociatedEnvoy.ReferenceDefinition as UdrDefinition;
                var definitionCategory = CreatePaletteContentCategory(AssociatedEnvoy);
                // Each class category is filled with its leaves before it is attached, so the
                // definition category only ever gains fully populated children. An empty
                // AssociatedClassEnvoys yields a definition category with no children.
                foreach (var associatedClassEnvoy in udr.AssociatedClassEnvoys)
                {
                    var classCategory = CreatePaletteContentCategory(associatedClassEnvoy);
                    await ComponentItemHelpers.CreateTypeDefinitionPaletteContentLeavesAsync(associatedClassEnvoy, classCategory, paletteBaseName);
                    definitionCategory.AddChild(classCategory);
                }
                return definitionCategory;
            }

            /// <inheritdoc/>
            protected override bool ShouldAddChildPaletteItem(Envoy envoy)
            {
                return envoy.IsSourceFileReference();
            }
        }
    }
}
