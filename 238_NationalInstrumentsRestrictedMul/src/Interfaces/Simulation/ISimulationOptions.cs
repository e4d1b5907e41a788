using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Simulation
{
    // These constants are explicitly used in ISimulationOptions.cs
    // when computing the default simulation context
    public enum SimulationContext
    {
        /// <summary>
        /// Interactive is member zero, so an unset context reads as Interactive.
        /// </summary>
        Interactive,

        Programmatic
    }

    // These constants are explicitly used in ISimulationOptions.cs
    // when computing the default simulation mode
    public enum SimulationMode
    {
        /// <summary>
        /// Iterations is member zero, so an unset mode reads as Iterations.
        /// </summary>
        Iterations,

        ConsumeAllData
    }

    /// <summary>
    /// Interface responsible for maintaining simulation options.
    /// </summary>
    public interface ISimulationOptions : IElement
    {
        /// <summary>
        /// Gets the default value for the simulation context option which
        /// is computed in FullSimulationOptions.cs.
        /// </summary>
        SimulationContext Context { get; set; }

        SimulationMode SimulationMode { get; set; }

        int IterationCount { get; set; }

        string QualifiedName { get; }

        /// <summary>
        /// Gets the <see cref="ConnectorPane"/>
        /// </summary>
        ConnectorPane ConnectorPane { get; }
    }
}
