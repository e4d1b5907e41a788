using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// This class/attributes specifies that we wish to export an EnvoyServiceFactory that
   /// provides a cache to a target SourceModel that is a VI.
   /// </summary>
   [Foundation.Preserve(AllMembers = true)]
   [ExportEnvoyServiceFactory(typeof(IMethodCallTarget))]
   [ProvidedInterface(typeof(IDependencyTargetExport))]
   [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
   [BindOnLoaded]
   public class VIFunctionSignatureCacheServiceFactory : EnvoyServiceFactory
   {
      /// <summary>
      /// Creates the Specified Service.
      /// </summary>
      /// <returns>Envoy service.</returns>
      protected override EnvoyService CreateService()
      {
         // Each bound VI target gets its own new cache service instance.
         return new VIFunctionSignatureCacheService();
      }
   }
}
