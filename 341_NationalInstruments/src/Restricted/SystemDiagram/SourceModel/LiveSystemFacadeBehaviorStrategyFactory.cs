/*
 * Exports, for live-system envoys, a facade strategy that decides whether a piece of system model
 * content may be removed, based on how its hardware was detected.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
   [ExportEnvoyServiceFactoryAttribute(typeof(FacadeBehaviorStrategy))]
   [BindsToModelDefinitionTypeAttribute(LiveSystemDefinition.ModelDefinitionTypeString)]
   internal class LiveSystemFacadeBehaviorStrategyFactory : EnvoyServiceFactory
   {
      protected override EnvoyService CreateService()
      {
         return new LiveSystemFacadeBehaviorStrategy();
      }

      private class LiveSystemFacadeBehaviorStrategy : FacadeBehaviorStrategy
      {
         public override bool CanRemove(ISystemModelContent content)
         {
            // Content with no detection setting counts as Automatic, so it can't be removed.
            // Manual content can always be removed, and Assisted content only when its
            // SupportsItemDelete value is true.
            var type = DiscoveryUtilities.GetHardwareDetectionOrDefault(content, HardwareDetection.Automatic);
            switch (type)
            {
               case HardwareDetection.Manual:
                  return true;
               case HardwareDetection.Assisted:
                  return content.CheckValueIsTrue(DiscoverySymbols.SupportsItemDelete);
               default:
                  return false;
            }
         }
      }
   }
}
