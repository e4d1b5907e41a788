using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// A factory for constructing common analysis vertices
    /// </summary>
    public static class VertexFactory
    {
        /// <summary>
        /// Construct an analysis vertex for the given execution time, initiation interval, name, and id
        /// </summary>
        public static IAnalysisVertex SDFVertex(int executionTime, int initiationInterval, string name = "sdfvertex", int? id = null)
        {
            // A null id is passed on unchanged.
            return new AnalysisVertex(new SDFVertexModelOfComputation(executionTime, initiationInterval), name, id);
        }

        /// <summary>
        /// Construct an analysis vertex for the given PortDirection, name, parent/heirarechial resource, and id.
        /// </summary>
        public static IAnalysisVertex PortVertex(PortDirection direction, string name = "port", IHierarchicalVertex parent = null, int? id = null)
        {
            // Parent and id default to null and are passed on unchanged.
            return new PortVertex(direction, name, parent, id);
        }


    }
}
