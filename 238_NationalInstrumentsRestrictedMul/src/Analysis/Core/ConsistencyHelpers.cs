using System;
using System.Collections.Generic;
using System.Linq;
using QuikGraph;
using QuikGraph.Algorithms;
using QuikGraph.Predicates;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Methods that help compute inconsistency determinations for Multirate Graphs
    /// </summary>
    public static class ConsistencyHelpers
    {
        /// <summary>
        /// We know that the reps vector is inconsistent if we have 2 outgoing edges of a vertex with 
        /// different numbers of rates. This will define a single pass through.
        /// </summary>
        /// <param name="inconsistentEdges">Subset of edges that provide an initial inconsistent edge query</param>
        public static IList<IAnalysisEdge> DeduceInconsistentExample(
            IAnalysisGraph analysisGraph,
            ICollection<IAnalysisEdge> inconsistentEdges)
        {
            // Hides the candidate edges, so any path found between an edge's endpoints avoids
            // them. That edge plus the path closes a cycle.
            var fbg = new FilteredBidirectionalGraph<IAnalysisVertex, IAnalysisEdge, IAnalysisGraph>(
                analysisGraph,
                v => true,
                e => !inconsistentEdges.Contains(e));

            var inconsistentExample = new List<IAnalysisEdge>();
            foreach (var inconsistentEdge in inconsistentEdges)
            {
                // Each candidate restarts the example. Empty input returns an empty list. If no
                // candidate has a path, the result is the last candidate alone.
                inconsistentExample = new List<IAnalysisEdge> {inconsistentEdge};

                var path = fbg.FindPathUndirected(inconsistentEdge.Source, inconsistentEdge.Target);
                inconsistentExample.AddRange(path);

                // More than one edge means a path was found, so the first such cycle is kept.
                if (inconsistentExample.Count > 1)
                {
                    break;
                }
            }

            return inconsistentExample;
        }

        /// <summary>
        /// Deduces the set of edges that demonstrate inconsistency (which would need to be flattened)
        /// </summary>
        public static IList<IAnalysisEdge> FlattenInconsistentExample(this IAnalysisGraph analysisGraph, 
            IList<IAnalysisEdge> inconsistentExample)
        {
            // The example is walked as a cycle: edge i is paired with edge i+1, and the last edge
            // wraps to the first.
            var flattenedInconsistentExample = new List<IAnalysisEdge>(inconsistentExample.Count);

            IAnalysisVertex previous = null;
            for (var i = 0; i < inconsistentExample.Count; i++ )
            {
                var c = inconsistentExample[i];
                var n = inconsistentExample[(i+1)%inconsistentExample.Count];

                flattenedInconsistentExample.Add(c);

                // Seeds the walk with the vertex the first edge shares with the next one. If they
                // share none, it stays null.
                if (previous == null)
                {
                    if (c.Source == n.Source || c.Source == n.Target)
                    {
                        previous = c.Source;
                    }
                    else if (c.Target == n.Source || c.Target == n.Target)
                    {
                        previous = c.Target;
                    }
                }
                
                var entered = false;
                IAnalysisVertex newEntrance = null;
                // The far end of the next edge becomes the shared vertex for the following step.
                if (previous == n.Source)
                {
                    entered = true;
                    newEntrance = n.Target;
                }
                else if (previous == n.Target)
                {
                    entered = true;
                    newEntrance = n.Source;
                }

                // When the walk passes through a hierarchical vertex, the path inside its subgraph
                // between the two ports is inserted after the current edge. That inner path is
                // flattened recursively.
                if (entered && previous is IHierarchicalVertex)
                {
                    var subGraph = analysisGraph.SubGraphUnder((IHierarchicalVertex) previous);

                    // An edge leaving the vertex maps to the output port at its source terminal.
                    // An edge entering it maps to the input port at its target terminal.
                    var ci = (c.Source == previous) ? subGraph.OutputPorts[c.SourceTerminal] : subGraph.InputPorts[c.TargetTerminal];
                    var ni = (n.Source == previous) ? subGraph.OutputPorts[n.SourceTerminal] : subGraph.InputPorts[n.TargetTerminal];

                    var innerPath = subGraph.FindPathUndirected(ci, ni).ToList();

                    var flattened = subGraph.FlattenInconsistentExample(innerPath);
                    flattenedInconsistentExample.AddRange(flattened);
                }
                previous = newEntrance;
            }

            return flattenedInconsistentExample;
        }

        /// <summary>
        /// There is currently no local search shortest path finding in QG, we were
        /// not sure if QuickGraph would even let us pass in something other than a graph.  So, we do a full shortest path search.
        /// 
        /// Returns an empty collection if no path can be found.
        /// </summary>
        public static IEnumerable<TEdge> FindPathUndirected<TVertex, TEdge>(this IBidirectionalGraph<TVertex, TEdge> graph,
            TVertex source, TVertex target)
            where TEdge : IEdge<TVertex>
        {
            // Direction is ignored, and every edge costs 1, so Dijkstra returns a path with the
            // fewest edges.
            var ubg = new UndirectedBidirectionalGraph<TVertex, TEdge>(graph);

            IEnumerable<TEdge> path;
            ubg.ShortestPathsDijkstra(e => 1, source).Invoke(target, out path);
            
            // No path gives an empty sequence.
            return path ?? Enumerable.Empty<TEdge>();
        }

        /// <summary>
        /// Empty repetitions vector, since in multirate analysis, we do this we
        /// are consistent, this happens when we have a graph with no edges.
        /// </summary>
        public static IList<IDictionary<IAnalysisVertex, int>> EmptyRepetitionsVectors(int numberOfConfigurations)
        {
            // One dictionary instance fills every slot, so a change through any slot shows in all
            // of them. Zero configurations give an empty array.
            var emptyRepetitionsVector = new Dictionary<IAnalysisVertex, int>();
            var emptyRepetitionsVectors = new IDictionary<IAnalysisVertex, int>[numberOfConfigurations];
            for (var i = 0; i < numberOfConfigurations; i++)
            {
                emptyRepetitionsVectors[i] = emptyRepetitionsVector;
            }

            return emptyRepetitionsVectors;
        }
    }
}
