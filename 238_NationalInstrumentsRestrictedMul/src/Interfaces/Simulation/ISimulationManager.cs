using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Simulation
{
    /// <summary>
    /// Interface definition for a simulation manager for MDSDF diagrams.
    /// </summary>
    public interface ISimulationManager
    {
        /// <summary>
        /// Unsigned and settable, so the owner assigns the session number from outside.
        /// </summary>
        uint SessionIdentifier { get; set; }

        /// <summary>
        /// Both this manager and its SimulationOptions expose a QualifiedName.
        /// </summary>
        string QualifiedName { get; }

        ISimulationOptions SimulationOptions { get; }

        /// <summary>
        /// Update value of data probe.
        /// </summary>
        /// <param name="serializedProbeId">Serialized output port ID.</param>
        /// <param name="probeValues">Serialized version of an <see cref="OutputPortValuesDescriptor"/>.</param>
        void UpdateDataProbe(string serializedProbeId, byte[] probeValues);

        /// <summary>
        /// Update iteration count after each iteration.
        /// </summary>
        /// <param name="iterationCount">Current iteration count.</param>
        void UpdateIterationCount(int iterationCount);

        /// <summary>
        /// Log underflow/overflow node statuses detected by simulation textfree diagram artifact.
        /// </summary>
        /// <param name="serializedNodeId">Serialized node id.</param>
        /// <param name="code">Associated status code of the error or warning generated.</param>
        /// <param name="abortSimulation">Whether the simulation should be aborted.</param>
        /// <param name="message">Associated message of the error or warning generated.</param>
        void LogStatus(string serializedNodeId, int code, bool abortSimulation, string message);

        /// <summary>
        /// Enable data probes in the simulation result engine.
        /// </summary>
        void EnableDataProbes();
        /// <summary>
        /// Asynchronous: the preparation result is only available once the returned task completes.
        /// </summary>
        Task<InteractiveRunPreparationResult> PrepareForInteractiveRunAsync(ITopLevelExecutable executableFunction);
    }
}
