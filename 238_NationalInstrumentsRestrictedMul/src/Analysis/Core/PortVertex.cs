namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Represents a port node in the graph. Ports are special nodes, used as boundaries of a hierarchical graph.
    /// </summary>
    public class PortVertex : AnalysisVertex, IPortVertex
    {
        /// <summary>
        /// All ports share one model, built from (0, 0).
        /// </summary>
        private static readonly IVertexModelOfComputation _zeroMoC = new SDFVertexModelOfComputation(0, 0);

        public PortVertex(PortDirection direction, string name, IHierarchicalVertex parent, int? id)
            : base(_zeroMoC, name, parent, id)
        {
            Direction = direction;
            // Ports mark hierarchy boundaries, so they are never merged into a clump.
            Clumpability = Clumpability.DoNotClump;
        }

        public PortVertex(PortDirection direction, string name, IHierarchicalVertex parent)
            : this(direction, name, parent, null)
        {
        }

        public PortDirection Direction { get; private set; }
    }
}
