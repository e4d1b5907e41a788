using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A factory for the VIToPaletteContentService
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ComponentItemPaletteContentGenerator))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public class VIToPaletteContentServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return new VIToPaletteContentService();
        }
    }

    /// <summary>
    /// Generates the functions palette contents for VIs
    /// </summary>
    public class VIToPaletteContentService : ComponentItemPaletteContentGenerator
    {
        /// <summary>
        /// Determines if the envoy represents a Vi.
        /// </summary>
        /// <param name="documentEnvoy">Envoy or possibly document</param>
        /// <returns>Does the envoy represent a Vi or not - true if it does.</returns>
        public static bool IsVIDocument(Envoy documentEnvoy)
        {
            // Both the declared and the overriding model definition types must be the VI type. An
            // envoy whose type is overridden to something else is excluded.
            if(documentEnvoy.ModelDefinitionType.Equals((BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"))
            {
                return documentEnvoy.OverridingModelDefinitionType.Equals((BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument");
            }
            return false;
        }

        protected override bool ShouldCreatePaletteContentFromComponentItemEnvoy(PaletteDefinition paletteDefinition)
        {
            if(!(IsVIDocument(AssociatedEnvoy)))
            {
                return false;
            }

            //if this vi is a script, don't show it in the palette
            if (HasMocKeywordOnPaletteDefinition(paletteDefinition, (BindingKeyword)"SCL"))
                return false;
            return true;
        }

        protected override Task<PaletteContent> CreatePaletteContentFromComponentItemEnvoyCoreAsync(string paletteBaseName)
        {
            PaletteContentLeaf leaf = null;
            // When no merge script is available for the target type, the result is a null leaf, so
            // no palette entry is created.
            if (ComponentItemHelpers.IsMergeScriptAvailableForTargetType(AssociatedEnvoy, paletteBaseName))
            {
                leaf = CreatePaletteContentLeafForEnvoyRepresentingMethodCall(AssociatedEnvoy);
            }

            return Task.FromResult<PaletteContent>(leaf);
        }

        protected override bool ShouldAddChildPaletteItem(Envoy envoy)
        {
            // A VI is shown as a single leaf. Its child envoys are never added as palette items.
            return false;
        }
    }
}
