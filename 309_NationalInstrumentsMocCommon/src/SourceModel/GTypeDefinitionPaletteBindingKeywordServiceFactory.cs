using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
   /// <summary>
   /// Envoy service factory to get a type definition's associated palette binding keyword service
   /// </summary>
   [ExportEnvoyServiceFactory(typeof(IPaletteBindingKeywordProvider))]
   [BindsToModelDefinitionType("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
   public class GTypeDefinitionPaletteBindingKeywordServiceFactory : EnvoyServiceFactory
   {
      /// <inheritdoc />
      protected override EnvoyService CreateService()
      {
         // Each call creates a new stateless service. The service has no state of its own, so
         // instances are interchangeable.
         return new GTypeDefinitionPaletteBindingKeywordService();
      }

      /// <summary>
      /// Envoy Service for retrieving the binding keywords
      /// </summary>
      private sealed class GTypeDefinitionPaletteBindingKeywordService : EnvoyService, IPaletteBindingKeywordProvider
      {
         #region Properties

         /// <inheritdoc />
         public IEnumerable<NationalInstruments.Core.BindingKeyword> BindingKeywords
         {
            // This is the only keyword ever yielded. Palette items bound to it are offered for any
            // type definition envoy, whatever the type.
            get { yield return new NationalInstruments.Core.BindingKeyword("NationalInstruments.MocCommon.SourceModel.GTypeControlDefinition"); }
         }
         #endregion
      }
   }
}
