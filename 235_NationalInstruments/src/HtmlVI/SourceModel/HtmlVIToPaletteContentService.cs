/*
 * Provides palette content for Html VIs. The factory creates this service for envoys of the Html
 * VI model definition type. The service then decides whether an envoy gets a palette entry and
 * builds that entry. An entry is produced only for envoys whose model type is VirtualInstrument
 * and whose overriding type is the Html VI type. A merge script must also exist for the palette's
 * target. Child palette items are never added.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// Factory for creating a HtmlVIToPaletteContentService.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ComponentItemPaletteContentGenerator))]
    [BindsToModelDefinitionType(HtmlVirtualInstrumentHelpers.HtmlVIModelDefinitionType)]
    public class HtmlVIToPaletteContentServiceFactory : EnvoyServiceFactory
    {
        /// <see cref="EnvoyServiceFactory.CreateService"/> />
        protected override EnvoyService CreateService()
        {
            return new HtmlVIToPaletteContentService();
        }
    }

    /// <summary>
    /// Service for providing palette content for Html VIs.
    /// </summary>
    public class HtmlVIToPaletteContentService : ComponentItemPaletteContentGenerator
    {
        /// <see cref="ComponentItemPaletteContentGenerator.ShouldCreatePaletteContentFromComponentItemEnvoy(PaletteDefinition)"/>
        protected override bool ShouldCreatePaletteContentFromComponentItemEnvoy(PaletteDefinition paletteDefinition)
        {
            // Example: a plain VI without the Html override returns false, and so does any envoy
            // whose model type is not VirtualInstrument.
            if (AssociatedEnvoy.ModelDefinitionType.Equals(VirtualInstrument.ModelDefinitionTypeKeyword))
                return AssociatedEnvoy.OverridingModelDefinitionType.Equals(HtmlVirtualInstrumentHelpers.HtmlVIModelDefinitionType);            

            return false;
        }

        /// <see cref="ComponentItemPaletteContentGenerator.CreatePaletteContentFromComponentItemEnvoyCoreAsync(string)"/>
        protected override Task<PaletteContent> CreatePaletteContentFromComponentItemEnvoyCoreAsync(string paletteBaseName)
        {
            PaletteContentLeaf leaf = null;

            // Without a merge script the leaf stays null, and an already completed task carrying
            // null content is returned.
            if (ComponentItemHelpers.IsMergeScriptAvailableForTargetType(AssociatedEnvoy, paletteBaseName))
            {
                leaf = CreatePaletteContentLeafForEnvoyRepresentingMethodCall(AssociatedEnvoy);
            }
            
            return Task.FromResult((PaletteContent)leaf);
        }

        /// <see cref="ComponentItemPaletteContentGenerator.ShouldAddChildPaletteItem(Envoy)"/>
        protected override bool ShouldAddChildPaletteItem(Envoy envoy)
        {
            return false;
        }
    }
}
