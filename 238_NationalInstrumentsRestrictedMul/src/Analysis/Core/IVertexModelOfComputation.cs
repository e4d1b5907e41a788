using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// A vertex's model of computation.
    /// </summary>
    public interface IVertexModelOfComputation
    {
        ModelOfComputation Type { get; }
    }

    /// <summary>
    /// Parameterized cyclo-static: timing per phase for each configuration.
    /// </summary>
    public interface IPCSDFVertexModelOfComputation : IVertexModelOfComputation
    {
        int ConfigurationCount { get; }

        IList<int> ExecutionTimeForConfiguration(int configurationIndex);

        IList<int> InitiationIntervalForConfiguration(int configurationIndex);

        int NumberOfPhasesForConfiguration(int configurationIndex);
    }

    /// <summary>
    /// Cyclo-static: timing per phase.
    /// </summary>
    public interface ICSDFVertexModelOfComputation : IPCSDFVertexModelOfComputation
    {
        IList<int> ExecutionTimeForPhases { get; }

        IList<int> InitiationIntervalForPhases { get; }

        int NumberOfPhases { get; }
    }

    /// <summary>
    /// Synchronous: one phase.
    /// </summary>
    public interface ISDFVertexModelOfComputation : ICSDFVertexModelOfComputation
    {
        int ExecutionTime { get; }

        int InitiationInterval { get; }
    }
}
