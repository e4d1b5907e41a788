namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Analysis Vertex that represents a probe
    /// </summary>
    public class ProbeVertex : AnalysisVertex
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ProbeVertex(IVertexModelOfComputation modelOfComputation, string name, IHierarchicalVertex parent)
            : base(modelOfComputation, name, parent)
        {
        }
    }
}
