/*
 * Supplies the debug service for DSP diagram models. The factory creates a DspDiagramDebugService
 * when its envoy is targeted, and that service builds probe value observers only for multirate
 * probes, passing the host dispatcher and the clone path on to MultirateProbeValueObserver.Create.
 */
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.MultirateDiagram.Services
{
    [ExportEnvoyServiceFactory(typeof(NationalInstruments.MocCommon.Execution.DebugService))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel")]
    [BindOnTargeted]
    public class DspDiagramDebugServiceInitialization : NationalInstruments.SourceModel.Envoys.EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override NationalInstruments.SourceModel.Envoys.EnvoyService CreateService()
        {
            // Each call of this factory method creates a new service instance.
            return new DspDiagramDebugService();
        }
    }

    public class DspDiagramDebugService : NationalInstruments.MocCommon.Execution.DebugService
    {
        /// <inheritdoc />
        protected override NationalInstruments.MocCommon.Execution.ProbeValueObserver CreateProbeValueObserver(NationalInstruments.MocCommon.SourceModel.Probe probe, NationalInstruments.MocCommon.Execution.ClonePath clonePath, NationalInstruments.DataManagement.SourceModel.IDataValueProcessorFactory factory)
        {
            // Checks that the probe is a MultirateProbe, because the cast on the next line depends
            // on it.
            NationalInstruments.Verifier.VerifyArgumentIsOfType<NationalInstruments.Restricted.MultirateDiagram.SourceModel.MultirateProbe>(probe, "probe");
            return MultirateProbeValueObserver.Create(Host.Dispatcher, ((Restricted.MultirateDiagram.SourceModel.MultirateProbe)probe), clonePath);
        }
    }
}
