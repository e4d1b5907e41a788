using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using QuikGraph;
using QuikGraph.Algorithms;
using QuikGraph.Algorithms.TopologicalSort;
using QuikGraph.Predicates;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Class for computing single entry regions in an analysis graph
    /// </summary>
    public class SingleEntryRegions
    {
        /// <summary>
        /// State for a single Compute call. The static Compute builds a fresh instance each time,
        /// so nothing carries over between calls.
        /// </summary>
        private IAnalysisGraph AnalysisGraph { get; set; }
        private Func<IAnalysisVertex, bool> IsCompatibleVertex { get; set; }
        private Func<IAnalysisEdge, bool> IsCompatibleEdge { get; set; }

        /// <summary>
        /// Computes single entry regions
        /// </summary>
        /// <param name="analysisGraph">Graph to compute the regions for</param>
        /// <param name="isCompatibleVertex">Predicate telling whether a vertex may be merged</param>
        /// <param name="isCompatibleEdge">Predicate telling whether an edge may be merged</param>
        /// <returns>Enumerable of regions, each containing the vertices in the region</returns>
        public static IEnumerable<IEnumerable<IAnalysisVertex>> Compute(IAnalysisGraph analysisGraph,
            Func<IAnalysisVertex, bool> isCompatibleVertex,
            Func<IAnalysisEdge, bool> isCompatibleEdge)
        {
            var region = new SingleEntryRegions(analysisGraph, isCompatibleVertex, isCompatibleEdge);
            return region.Compute();
        }

        private SingleEntryRegions(IAnalysisGraph analysisGraph,
            Func<IAnalysisVertex, bool> isCompatibleVertex,
            Func<IAnalysisEdge, bool> isCompatibleEdge)
        {
            AnalysisGraph = analysisGraph;
            IsCompatibleVertex = isCompatibleVertex;
            IsCompatibleEdge = isCompatibleEdge;
        }

        /// <summary>
        /// Computes single entry regions
        /// </summary>
        /// <returns>Enumerable of enumerables (regions), each containing the vertices in the region</returns>
        private IEnumerable<IEnumerable<IAnalysisVertex>> Compute()
        {
            // Maps each vertex to its region's entry vertex, or to null when the vertex can join
            // no region.
            var entryVerticesDictionary = new Dictionary<IAnalysisVertex, IAnalysisVertex>();

            // pcsdf vertices have delay edges with non-zero token count so we ignore them by creating a subgraph
            // also it is important to use topological sort here so that we consider an actor only after we consider all its predecessors
            var acyclicGraph = new FilteredBidirectionalGraph<IAnalysisVertex, IAnalysisEdge, IAnalysisGraph>(
                AnalysisGraph,
                v => true,
                e => e.InitialTokenCount == 0);
            // The vertex filter accepts everything, so every vertex gets an entry. A cycle in
            // which no edge carries initial tokens makes the sort throw.
            foreach (var vertex in acyclicGraph.SourceFirstBidirectionalTopologicalSort(TopologicalSortDirection.Forward))
            {
                entryVerticesDictionary[vertex] = ComputeEntryVertex(vertex, entryVerticesDictionary);
            }

            // making every vertex that returned a non-null entry vertex a part of that entry vertex's region
            // entries in the dictionary are of the form (vertex, entryVertex)
            // for all of these vertices, their entry vertex is part of a SDF region in which they can be merged
            var entryToRegionLookup = new Dictionary<IAnalysisVertex, IList<IAnalysisVertex>>();
            foreach (var pair in entryVerticesDictionary)
            {
                var vertex = pair.Key;
                var entryVertex = pair.Value;
                if (entryVertex != null)  //if entryVertex is null, this vertex is the sibling of another vertex but cannot be merged with it
                {
                    if (!entryToRegionLookup.ContainsKey(entryVertex))
                        entryToRegionLookup[entryVertex] = new List<IAnalysisVertex>();
                    // An entry vertex maps to itself, so it is listed in its own region.
                    entryToRegionLookup[entryVertex].Add(vertex);  //entry vertex is part of the region it merges
                }
            }

            // return regions (excluding those that contain only one vertex, as they cannot be merged)
            return entryToRegionLookup.Values.Where(r => r.Count > 1);
        }

        /// <summary>
        /// Computes the entry vertex of a given vertex
        /// </summary>
        /// <param name="vertex">Given vertex</param>
        /// <param name="entryVerticesDictionary">A dictionary mapping each vertex to its entry vertex</param>
        /// <returns>The entry vertex of the given vertex or null if none can exist</returns>
        private IAnalysisVertex ComputeEntryVertex(IAnalysisVertex vertex, IDictionary<IAnalysisVertex, IAnalysisVertex> entryVerticesDictionary)
        {
            // A null result also stops successors from joining through this vertex; each of them
            // then starts its own region.
            if (!IsCompatibleVertex(vertex) || !vertex.IsSDF())  //only SDF vertices can be merged
                return null;

            // edges without initial tokens
            // source of all such edges must already be visited as we are using topological sort
            var inEdges = AnalysisGraph.InEdges(vertex).ToList();

            //if this vertex has no incoming edges to iterate over, just return itself
            if (inEdges.Count == 0)
            {
                // A vertex with no inputs starts its own region.
                return vertex;
            }

            // temp is to provide to dictionary when retrieving the stored value
            IAnalysisVertex entryVertex = null;

            foreach (var inEdge in inEdges)
            {
                // Any such in-edge makes this vertex the entry of a new region instead of joining
                // its predecessor's.
                if (!IsCompatibleEdge(inEdge) || inEdge.InitialTokenCount != 0 || !inEdge.Source.IsSDF())
                {
                    return vertex;
                }
                // Only configuration 0 is compared. Production and consumption phase lists must
                // match, e.g. [2] feeding [2] can merge but [2] feeding [1] cannot.
                if (!inEdge.ProductionPhaseCount(0).Equals1(inEdge.ConsumptionPhaseCount(0)))
                {
                    return vertex;
                }
                if (entryVerticesDictionary.ContainsKey(inEdge.Source))
                {
                    var temp = entryVerticesDictionary[inEdge.Source];
                    // All predecessors must share one region. Two different entries, or a
                    // predecessor in no region, make this vertex an entry itself.
                    if (temp == null || (entryVertex != null && entryVertex != temp))
                    {
                        return vertex;
                    }
                    entryVertex = temp;
                }
            }
            // Joins the single region shared by all its predecessors.
            return entryVertex ?? vertex;
        }
    }
}
