using System.Collections.Generic;
using QuikGraph;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// The analysis graph (AnalysisGraph): actors and channels, its ports and the hierarchical vertex it stands under.
    /// </summary>
    public interface IAnalysisGraph : IBidirectionalGraph<IAnalysisVertex, IAnalysisEdge>
    {
        int ConfigurationCount { get; }

        int InputPortCount { get; }

        int OutputPortCount { get; }

        IList<IPortVertex> InputPorts { get; }

        IList<IPortVertex> OutputPorts { get; }

        IHierarchicalVertex Parent { get; }

        IAnalysisGraph SubGraphUnder(IHierarchicalVertex vertex);
    }
}
