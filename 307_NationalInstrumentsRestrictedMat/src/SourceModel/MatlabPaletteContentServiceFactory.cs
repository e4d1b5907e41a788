/*
 * Supplies palette content for MATLAB definitions: the factory, bound to the MatlabDefinition
 * model type, creates a service that builds palette content from component items on every palette
 * except those whose definition carries the Fpga target keyword.
 */
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(ComponentItemPaletteContentGenerator))]
    [BindsToModelDefinitionType("MatlabDefinition", "http://www.ni.com/Matlab")]
    public class MatlabPaletteContentServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new MatlabPaletteContentService();
        }
        /// <summary>
        /// Generation comes from the base class; this type only overrides the filter deciding which
        /// palettes get content.
        /// </summary>
        private class MatlabPaletteContentService : ExternalLibraryToPaletteContentService<MatlabDefinition>
        {
            protected override bool ShouldCreatePaletteContentFromComponentItemEnvoy(PaletteDefinition paletteDefinition)
            {
                // A palette definition tagged with the Fpga keyword is skipped, so these items
                // never appear there.
                if(ComponentItemPaletteContentGenerator.HasTargetKeywordOnPaletteDefinitionEnvoy(paletteDefinition, (BindingKeyword)"Fpga"))
                    return false;

                return true;
            }
        }
    }
}
