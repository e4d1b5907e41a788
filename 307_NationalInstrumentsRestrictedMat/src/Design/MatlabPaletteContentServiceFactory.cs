/*
 * Binds a palette-content service to MATLAB definition envoys. The generator it creates builds
 * palette content from the entry-point envoys under the definition's scope. Palette definitions
 * carrying the Fpga target keyword get no content from it.
 */
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Factory to create MatlabPaletteContentService.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ComponentItemPaletteContentGenerator))]
    [BindsToModelDefinitionType("MatlabDefinition", "http://www.ni.com/Matlab")]
    public class MatlabPaletteContentServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new MatlabPaletteContentService();
        }

        private class MatlabPaletteContentService : ComponentItemPaletteContentGenerator
        {
            protected override bool ShouldCreatePaletteContentFromComponentItemEnvoy(PaletteDefinition paletteDefinition)
            {
                // A palette definition envoy with the Fpga target keyword yields false, so no
                // palette content is created from this component item for it.
                if (ComponentItemPaletteContentGenerator
                        .HasTargetKeywordOnPaletteDefinitionEnvoy(paletteDefinition, (BindingKeyword)"Fpga"))
                {
                    return false;
                }
                return true;
            }

            protected override Task<PaletteContent> CreatePaletteContentFromComponentItemEnvoyCoreAsync(string paletteBaseName)
            {
                var matlabDefinition = AssociatedEnvoy.ReferenceDefinition as MatlabDefinition;
                // When the envoy's definition is not a MatlabDefinition, a null scope is passed
                // on.
                PaletteContent paletteContent = CreatePaletteContentFromChildEnvoysUnderParentScope(matlabDefinition?.Scope, paletteBaseName);
                // The content is built synchronously, so it is returned as an already completed
                // task.
                return Task.FromResult(paletteContent);
            }

            protected override bool ShouldAddChildPaletteItem(Envoy envoy)
            {
                // Only children whose model definition type equals the MATLAB entry-point keyword
                // become palette items.
                return IsEntryPointReference(envoy);
            }

            private bool IsEntryPointReference(Envoy entrypoint)
            {
                return entrypoint?.ModelDefinitionType == MatlabEntryPoint.ModelDefinitionTypeKeyword;
            }
        }
    }
}
