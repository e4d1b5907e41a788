using System.Threading.Tasks;
using System.Windows.Threading;

using NationalInstruments.Compiler;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Simulation
{
    // <summary>
    // Service which is invoked as part of the SVE project deployment and interactive execution cycle in LabVIEW.
    // </summary>
    [ExportEnvoyServiceFactory(typeof(IInteractiveRunPreparationService))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel")]
    public sealed class SimulationPreparationServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Each call creates a new service instance.
            return new SimulationPreparationService();
        }

        private class SimulationPreparationService : EnvoyService, IInteractiveRunPreparationService
        {
            /// <summary>
            /// Returns Success without doing anything; all simulation preparation happens after
            /// deployment.
            /// </summary>
            public Task<InteractiveRunPreparationResult> PreDeployActionAsync(Envoy topLevelEnvoy)
            {
                // No simulation-specific logic required for actions triggered by Prepare for Run button until after deployment
                // as referenced model hierarchy may have changed.
                return Task.FromResult(InteractiveRunPreparationResult.Continue);
            }

            public async Task<InteractiveRunPreparationResult> PostDeployActionAsync(ITopLevelExecutable executable)
            {
                // The manager is looked up by the envoy's absolute qualified name as a string.
                var simulationManager = SimulationOperations.GetSimulationManager(this.AssociatedEnvoy.MakeAbsoluteQualifiedName().ToString());

                if (simulationManager != null)
                {
                    // The manager's preparation result is returned unchanged.
                    return await simulationManager.PrepareForInteractiveRunAsync(executable);
                }

                Log.Assert(1758004600, simulationManager != null, "SimulationManager instance is null.");
                // Without a manager registered under this name, the interactive run preparation
                // reports Failure.
                return InteractiveRunPreparationResult.HaltTargetNotReady;
            }
        }
    }
}
