/*
 * Registers an envoy service factory that supplies a new VIDebugService as the DebugService for
 * envoys bound to the VirtualInstrument model definition type, applied when the envoy is targeted.
 */
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Compiler
{
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(DebugService))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindOnTargeted]
    public sealed class VIDebugServiceInitialization : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
            => new VIDebugService();
    }
}
