using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;


namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    public interface ISubdiagramTarget : IMethodCallTarget, IDependencyTargetExport
    {
        ITokenCount PortTokenCount(string portName);

        /// <summary>
        /// Clock frequency in Hertz of the Design Clock for the Subdiagram
        /// </summary>
        ulong DesignClockFrequencyHertz { get; }

        /// <summary>
        /// ExecutionTime and InitiationInterval share the types used by ISDFActorMOC, so a
        /// subdiagram is described with the same timing types as an actor.
        /// </summary>
        IExecutionTime ExecutionTime { get; }

        IInitiationInterval InitiationInterval { get; }
    }
}
