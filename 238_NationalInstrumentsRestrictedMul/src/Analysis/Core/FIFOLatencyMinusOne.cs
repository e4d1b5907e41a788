using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.FIFOHandling;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// For use with AWBs. Latency captures the fact that data is available one cycle after read, although the
    /// interface's Valid flag currently high
    /// The extra one-cycle "latency" comes in addition to the pira pipeline latency, so we must adjust for that
    /// </summary>
    internal class FIFOLatencyMinusOne : IFIFOLatency
    {
        public FIFOLatencyMinusOne(IAnalysisGraph analysisGraph, IBufferDepth bufferDepth)
        {
            _depth = bufferDepth;
            _analysisGraph = analysisGraph;
        }

        /// <summary>
        /// Depth is read at each lookup, so the latency tracks depth changes. Phony edges get 0,
        /// and other edges get one less than the FIFO latency, so 3 becomes 2.
        /// </summary>
        public int this[IAnalysisEdge edge]
        {
            get
            {
                // No fifo latency on phony edges
                if (edge.IsPhony(_analysisGraph)) return 0;

                // this is not external, go to the HDL for the value
                return (int) FIFOHelpers.Latency((uint)_depth[edge]) - 1;
            }
            set { throw new System.InvalidOperationException("FIFO latency property is read-only."); }
        }

        /// <summary>
        /// Without ConsiderFIFOLatency, every edge has zero latency.
        /// </summary>
        public static IFIFOLatency Get(ImplementationOptions implementationOptions, IAnalysisGraph analysisGraph, IBufferDepth bufferDepth)
        {
            if (implementationOptions.ConsiderFIFOLatency) return new FIFOLatencyMinusOne(analysisGraph, bufferDepth);
            return new ZeroForEveryEdge();
        }

        IBufferDepth _depth;
        IAnalysisGraph _analysisGraph;
    }
}
