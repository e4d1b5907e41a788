using System;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Helpers that classify analysis edges and resolve back edges to the edges they stand for.
    /// </summary>
    public static class IAnalysisEdgeExtensions
    {
        /// <summary>
        /// IsBackEdge - Checks if the edge passed in was a back edge.
        /// </summary>
        /// <param name="edge">Generic Edge</param>
        /// <returns>True if it is a back edge, false otherwise</returns>
        public static bool IsBackEdge(this IAnalysisEdge edge)
        {
            return (edge is BackEdge);
        }

        /// <summary>
        /// RealEdge - Method that returns the underlying edge of a given back edge, and the
        /// same edge if it is not a back edge.
        /// </summary>
        /// <param name="edge">BackEdge</param>
        /// <returns>The pointer to the edge that this backedge represents; or the edge itself
        /// if it is a normal edge</returns>
        public static IAnalysisEdge RealEdge(this IAnalysisEdge edge)
        {
            // A back edge resolves to its wrapped edge; any other edge is returned as is.
            return (edge is BackEdge) ? (edge as BackEdge).RealEdge : edge;
        }

        /// <summary>
        /// Determine whether this edge can consider to be a phony edge
        /// </summary>
        /// <param name="edge">The edge in question</param>
        /// <param name="graph">The graph holding the edge</param>
        /// <returns>True if the edge is phony, false otherwise</returns>
        public static bool IsPhony(this IAnalysisEdge edge, IAnalysisGraph graph)
        {
            var realEdge = edge.RealEdge();
            // Phony edges come from an input port, or go to an output port, a probe or a delay
            // actor. A back edge is judged by its real edge.
            return realEdge.Source.IsInputPort() || realEdge.Target.IsOutputPort() ||
                    (realEdge.Target is ProbeVertex) || realEdge.Target.IsDelayActor(graph);
        }

        /// <summary>
        /// Check if an edge has a sigle parent
        /// </summary>
        /// <param name="edge">
        /// The edge in question
        /// </param>
        /// <returns>
        /// Return whether this is a single parent edge
        /// </returns>
        public static bool HasSingleParent(this IAnalysisEdge edge)
        {
            // This is a reference comparison, so two vertices whose Parent is null also count as
            // sharing a parent.
            return ReferenceEquals(edge.Source.Parent, edge.Target.Parent);
        }

        /// <summary>
        /// Return the single parent of this edge
        /// </summary>
        /// <param name="edge">
        /// The edge in question
        /// </param>
        /// <returns>
        /// Returns the single parent 
        /// </returns>
        public static IHierarchicalVertex SingleParent(this IAnalysisEdge edge)
        {
            if (!edge.HasSingleParent())
            {
                throw new InvalidOperationException("edge does not have a single parent.");
            }
            // This is null when both endpoints are top-level.
            return edge.Source.Parent;
        }
    }
}
