/*
 * Builds the palette content for envoys bound to the type definition model type. The factory
 * creates a private generator, which first builds a category from the child envoys under the type
 * definition's scope, then adds the type definition's own leaves to that category and returns it.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
   /// <summary>
   /// Envoy service factory that builds a type definition palette.
   /// </summary>
   [ExportEnvoyServiceFactory(typeof(ComponentItemPaletteContentGenerator))]
   [BindsToModelDefinitionType("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
   public class GTypeDefinitionToPaletteContentServiceFactory : EnvoyServiceFactory
   {
      /// <inheritdoc />
      protected override EnvoyService CreateService()
      {
         return new GTypeDefinitionToPaletteContentService();
      }

      /// <summary>
      /// Envoy service used to build the palette content model for a type definition 
      /// </summary>
      private sealed class GTypeDefinitionToPaletteContentService : ComponentItemPaletteContentGenerator
      {
         /// <inheritdoc />
         protected override async Task<PaletteContent> CreatePaletteContentFromComponentItemEnvoyCoreAsync(string paletteBaseName)
         {
            // The `as` cast gives null when the reference definition is not a GTypeDefinition, so
            // the `?.` below passes a null scope instead of throwing.
            GTypeDefinition gTypeDefinition = AssociatedEnvoy.ReferenceDefinition as GTypeDefinition;
            Debug.Assert(AssociatedEnvoy.Host != null, "Host does not exist on this type def");
            PaletteContentCategory ownerCategory = CreatePaletteContentFromChildEnvoysUnderParentScope(gTypeDefinition?.Scope, paletteBaseName);

            // This needs the category built above, so that call must come first.
            await ComponentItemHelpers.CreateTypeDefinitionPaletteContentLeavesAsync(AssociatedEnvoy, ownerCategory, paletteBaseName);

            return ownerCategory;
         }
         
         /// <inheritdoc />
         protected override bool ShouldAddChildPaletteItem(Envoy envoy)
         {
            // Only child envoys that are source file references become palette items.
            return SourceFileReferenceServiceHelpers.IsSourceFileReference(envoy);
         }
      }
   }
}
