/*
 * Exports an envoy service factory for envoys bound to the live-system model definition type. It
 * answers requests for a wiring behavior with a LiveSystemCableWiringBehavior instance that the
 * host creates.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
   [ExportEnvoyServiceFactory(typeof(IWiringBehavior)), BindsToModelDefinitionType(LiveSystemDefinition.ModelDefinitionTypeString)]
   class LiveSystemCableWiringBehaviorFactory : EnvoyServiceFactory
   {
      protected override EnvoyService CreateService()
      {
         return Host.CreateInstance<LiveSystemCableWiringBehavior>();
      }
   }
}
