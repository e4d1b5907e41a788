using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Extensions for <see cref="Envoy"/> and <see cref="FunctionDefinitionSignatureCacheService"/>.
   /// </summary>
   public static class FunctionDefinitionSignatureCacheServiceExtensions
   {
      /// <summary>
      /// Gets the function definition signature cache servics.
      /// </summary>
      /// <param name="envoy">The envoy.</param>
      /// <returns>Instance of <see cref="FunctionDefinitionSignatureCacheService"/>.</returns>
      public static FunctionDefinitionSignatureCacheService GetFunctionDefinitionSignatureCacheService(this Envoy envoy)
      {
         // Null if the envoy has no basic cache service of this type; if several exist, the first
         // one is returned.
         return envoy.GetBasicCacheServices().OfType<FunctionDefinitionSignatureCacheService>().FirstOrDefault();
      }
   }
}
