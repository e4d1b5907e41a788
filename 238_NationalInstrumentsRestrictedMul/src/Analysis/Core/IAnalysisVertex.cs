using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// An actor of the analysis graph: its timing per phase and configuration comes from its model of computation
    /// (AnalysisVertex, HierarchicalVertex, PortVertex).
    /// </summary>
    public interface IAnalysisVertex
    {
        int Id { get; }

        string Name { get; }

        Clumpability Clumpability { get; set; }

        bool IsSymbolic { get; set; }

        bool HasHarness { get; set; }

        IHierarchicalVertex Parent { get; set; }

        IVertexModelOfComputation ModelOfComputation { get; set; }

        IList<int> ExecutionTime(int configurationIndex);

        IList<int> InitiationInterval(int configurationIndex);

        int NumberOfPhases(int configurationIndex);

        int NumberOfPhasesForGraphML { get; }

        IList<int> ExecutionTimeForGraphML { get; }

        IList<int> InitiationIntervalForGraphML { get; }

        double DelayForGraphML { get; }
    }
}
