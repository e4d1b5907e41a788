/*
 * Extension methods over an analysis graph: Graphviz DOT export, lookup by name, splitting into
 * weakly connected pieces, and walks through the hierarchy of nested subgraphs. The hierarchy
 * walks get each nested graph from SubGraphUnder on a hierarchical vertex. Top-down walks use a
 * queue, so a parent appears before its children. Bottom-up walks use a stack of (vertex, expand)
 * pairs, so children appear before their parent. Other methods rewrite the token counts on a
 * hierarchical vertex's boundary edges from its inner graph, build a copy with back edges for
 * buffered channels, and mark vertices that must not be clumped, walking top down.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using NationalInstruments.Linking;

using QuikGraph;
using QuikGraph.Algorithms.ConnectedComponents;
using QuikGraph.Graphviz;
using QuikGraph.Graphviz.Dot;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    public static class IAnalysisGraphExtensions
    {
        public static string ToDot(this IAnalysisGraph graph)
        {
            // Generate a DOT representation of the Graph
            GraphvizAlgorithm<IAnalysisVertex, IAnalysisEdge> graphViz = new GraphvizAlgorithm<IAnalysisVertex, IAnalysisEdge>(graph);
            // Each vertex becomes a record node whose label has three columns: input ports, the
            // name block, and output ports.
            graphViz.GraphFormat.RankDirection = GraphvizRankDirection.TB;
            graphViz.CommonVertexFormat.Shape = GraphvizVertexShape.Record;
            graphViz.FormatVertex += delegate (object sender, FormatVertexEventArgs<IAnalysisVertex> args)
            {
                IAnalysisVertex v = args.Vertex;
                GraphvizVertex p = args.VertexFormatter;
                // Port names are "i" plus the target terminal index. The port text is the
                // configuration 0 access pattern when there is one, and otherwise the
                // configuration 0 phase counts. Back edges get no port entry.
                string inps = graph.InDegree(v) > 0 ? graph.InEdges(v).Where(e => !e.IsBackEdge()).Select(e => string.Format(CultureInfo.InvariantCulture, "<i{0}> {1}", e.TargetTerminal, e.ConsumptionAccessPattern(0) != null ? e.ConsumptionAccessPattern(0).ToString() : e.ConsumptionPhaseCount(0).ToString1())).ToArray().ToString1("|", "{", "}") : string.Empty;
                string outs = graph.OutDegree(v) > 0 ? graph.OutEdges(v).Where(e => !e.IsBackEdge()).Select(e => string.Format(CultureInfo.InvariantCulture, "<o{0}> {1}", e.SourceTerminal, e.ProductionAccessPattern(0) != null ? e.ProductionAccessPattern(0).ToString() : e.ProductionPhaseCount(0).ToString1())).ToArray().ToString1("|", "{", "}") : string.Empty;
                // A hierarchical vertex is labelled with its hierarchy type instead of its name,
                // followed by "#id" and the model of computation. The "\n" stays literal in the
                // verbatim string for Graphviz to render as a line break.
                string name = string.Format(CultureInfo.InvariantCulture, @"{0}\n#{1}\n{2}", v.IsHierarchical() ? (v as IHierarchicalVertex).Type.ToString() : v.Name, v.Id, v.ModelOfComputation);
                // The doubled braces emit literal braces, so the label becomes
                // "{inputs|name|outputs}". Graphviz reads this as a record with stacked fields.
                string vertex = string.Format(CultureInfo.InvariantCulture, @"{{{0}|{1}|{2}}}", inps, name, outs);
                p.Label = vertex;
            };
            graphViz.FormatEdge += delegate (object sender, FormatEdgeEventArgs<IAnalysisVertex, IAnalysisEdge> args)
            {
                IAnalysisEdge edge = args.Edge;
                GraphvizEdge f = args.EdgeFormatter;
                // Back edges swap port kinds: the head attaches to an "o" port on the target and
                // the tail to an "i" port on the source.
                f.HeadPort = string.Format(CultureInfo.InvariantCulture, @"{0}{1}", edge.IsBackEdge() ? "o" : "i", edge.TargetTerminal);
                f.TailPort = string.Format(CultureInfo.InvariantCulture, @"{0}{1}", edge.IsBackEdge() ? "i" : "o", edge.SourceTerminal);
                // Edge label lines: initial token count, then "[buffer depth|delay]", then data
                // type.
                f.Label.Value = string.Format(CultureInfo.InvariantCulture, @"{0}\n[{1}|{2}]\n{3}", edge.InitialTokenCount, edge.ChannelBufferDepth, edge.Delay, edge.DataType.ToString());
            };
            return graphViz.Generate();
        }

        /// <summary>
        /// Returns the first vertex whose name matches exactly, so with duplicate names the earlier
        /// vertex in enumeration order wins.
        /// </summary>
        public static IAnalysisVertex FindVertex(this IAnalysisGraph graph, string name)
        {
            try
            {
                return graph.Vertices.First(a => a.Name == name);
            }
            catch (InvalidOperationException ex)
            {
                // First throws InvalidOperationException when nothing matches. It is rethrown with
                // a clearer message and the original kept as the inner exception.
                throw new InvalidOperationException("cannot find vertex with the given name", ex);
            }
        }

        /// <summary>
        /// Builds one new AnalysisGraph per weakly connected component, each with the source
        /// graph's configuration count and parent. Each vertex and edge is added to the graph of
        /// its component index.
        /// </summary>
        public static ICollection<IAnalysisGraphMutable> GetWeaklyConnectedComponents(this IAnalysisGraph analysisGraph)
        {
            WeaklyConnectedComponentsAlgorithm<IAnalysisVertex, IAnalysisEdge> alg =
                new WeaklyConnectedComponentsAlgorithm<IAnalysisVertex, IAnalysisEdge>(analysisGraph);
            alg.Compute();

            Dictionary<int, IAnalysisGraphMutable> connectedGraphs =
                new Dictionary<int, IAnalysisGraphMutable>();

            foreach (var v in analysisGraph.Vertices)
            {
                // Components maps each vertex to an integer component index. The first vertex seen
                // with a new index creates that component's graph.
                if (!connectedGraphs.ContainsKey(alg.Components[v]))
                {
                    connectedGraphs[alg.Components[v]] =
                        new AnalysisGraph(analysisGraph.ConfigurationCount, analysisGraph.Parent);
                }

                connectedGraphs[alg.Components[v]].AddVertex(v);
            }

            foreach (var e in analysisGraph.Edges)
            {
                // An edge must lie within a single component. If its source's component has no
                // graph, or its endpoints have different indices, the result would be
                // inconsistent, so the method throws instead of guessing.
                if (!connectedGraphs.ContainsKey(alg.Components[e.Source]) ||
                    ((alg.Components[e.Source] != alg.Components[e.Target])))
                {
                    // ReSharper disable once NotResolvedInText
                    throw new InvalidOperationException("Invalid quickgraph computation of weakly connected components.  Component index assignments are not consistent");
                }

                // The edge is placed by its source's component, which the check above guarantees
                // equals its target's.
                connectedGraphs[alg.Components[e.Source]].AddEdge(e);
            }

            return connectedGraphs.Values;
        }

        /// <summary>
        /// Yields only the hierarchical vertices of graph.Vertices, in enumeration order, without
        /// descending into subgraphs.
        /// </summary>
        public static IEnumerable<IHierarchicalVertex> TopLevelHierarchicalVertices(this IAnalysisGraph graph)
        {
            foreach (var v in graph.Vertices)
            {
                if (v is IHierarchicalVertex)
                {
                    IHierarchicalVertex h = v as IHierarchicalVertex;
                    yield return h;
                }
            }
        }

        // Returns vertices in top down order
        // algorithm: every vertex is yielded then it's parent hierarchy expundent vertices are queued hence processed.  Perform a BFS()
        public static IEnumerable<IAnalysisVertex> VerticesInTopDownOrder(this IAnalysisGraph graph)
        {
            Queue<IHierarchicalVertex> queue = new Queue<IHierarchicalVertex>();
            foreach (var v in graph.Vertices)
            {
                yield return v;
                // If the vertex is a hierarchical vertex then push into queue
                if (v is IHierarchicalVertex)
                {
                    queue.Enqueue(v as IHierarchicalVertex);
                }
            }

            while (queue.Count != 0)
            {
                IHierarchicalVertex h = queue.Dequeue();
                IAnalysisGraph g = graph.SubGraphUnder(h);

                foreach (var v in g.Vertices)
                {
                    yield return v;
                    // If the vertex is a hierarchical vertex then push into queue
                    if (v is IHierarchicalVertex)
                    {
                        queue.Enqueue(v as IHierarchicalVertex);
                    }
                }

            }
        }

        // Returns vertices in bottom up order.  All children appear exactly once before parent
        public static IEnumerable<IAnalysisVertex> VerticesInBottomUpOrder(this IAnalysisGraph graph)
        {
            // Each entry pairs a hierarchical vertex with an expand flag. true means its children
            // have not been visited yet; false means they have, so it can be yielded.
            Stack<Tuple<IHierarchicalVertex, bool>> stack = new Stack<Tuple<IHierarchicalVertex, bool>>();

            foreach (var v in graph.Vertices)
            {
                if (v is IHierarchicalVertex)
                {
                    stack.Push(Tuple.Create(v as IHierarchicalVertex, true));
                }
                else
                {
                    // Non-hierarchical vertices at this level are yielded at once, before any
                    // hierarchical vertex.
                    yield return v;
                }
            }

            while (stack.Count != 0)
            {
                var pair = stack.Pop();
                var v = pair.Item1;
                if (!pair.Item2)
                {
                    yield return v;
                }
                else
                {
                    // The vertex is pushed back with false beneath its children. All its nested
                    // content is therefore popped and yielded first. Example: H1 holding actor a
                    // and H2 yields a, then H2's content, then H2, then H1.
                    stack.Push(Tuple.Create(v, false));
                    IAnalysisGraph g = graph.SubGraphUnder(v);

                    foreach (var c in g.Vertices)
                    {
                        if (c is IHierarchicalVertex)
                        {
                            stack.Push(Tuple.Create(c as IHierarchicalVertex, true));
                        }
                        else
                        {
                            yield return c;
                        }
                    }
                }
            }
        }

        // Returns Hierarchal vertices in bottom up order.  All children hierarchies appear exactly once before parent
        public static IEnumerable<IHierarchicalVertex> HierarchicalVerticesInBottomUpOrder(this IAnalysisGraph graph)
        {
            foreach (var v in graph.VerticesInBottomUpOrder())
            {
                if (v is IHierarchicalVertex)
                {
                    yield return v as IHierarchicalVertex;
                }
            }
        }

        // Returns this graph followed by the underlying graphs in top down order.
        public static IEnumerable<IAnalysisGraph> ThisAndUnderlyingGraphsInTopDownOrder(this IAnalysisGraph graph)
        {
            // Yields the given graph first, then every nested graph breadth first.
            yield return graph;
            foreach (var g in graph.UnderlyingGraphsInTopDownOrder())
            {
                yield return g;
            }

        }

        // Returns underlying graphs in top down order.  Parent graphs appear before their children
        public static IEnumerable<IAnalysisGraph> UnderlyingGraphsInTopDownOrder(this IAnalysisGraph graph)
        {
            // The queue is seeded with this graph's top-level hierarchical vertices. Each subgraph
            // is yielded before its own hierarchical vertices are queued, so graphs come out level
            // by level.
            Queue<IHierarchicalVertex> queue = new Queue<IHierarchicalVertex>(graph.TopLevelHierarchicalVertices());

            while (queue.Count != 0)
            {
                IHierarchicalVertex h = queue.Dequeue();
                IAnalysisGraph g = graph.SubGraphUnder(h);
                yield return g;

                foreach (var v in g.TopLevelHierarchicalVertices())
                {
                    queue.Enqueue(v);
                }
            }
        }

        // Returns graphs in bottom up order.  All children graphs appear exactly once before parents
        public static IEnumerable<IAnalysisGraph> ThisAndUnderlyingGraphsInBottomUpOrder(this IAnalysisGraph graph)
        {
            // Yields every nested graph bottom up, and the given graph last.
            foreach (var g in graph.UnderlyingGraphsInBottomUpOrder())
            {
                yield return g;
            }

            yield return graph;
        }

        /// <summary>
        /// Uses the same (vertex, expand) stack scheme as VerticesInBottomUpOrder, but yields the
        /// subgraph under each hierarchical vertex on its second pop. A nested graph is therefore
        /// always yielded before the graph that contains it.
        /// </summary>
        public static IEnumerable<IAnalysisGraph> UnderlyingGraphsInBottomUpOrder(this IAnalysisGraph graph)
        {
            Stack<Tuple<IHierarchicalVertex, bool>> stack = new Stack<Tuple<IHierarchicalVertex, bool>>();

            foreach (var v in graph.Vertices)
            {
                if (v is IHierarchicalVertex)
                {
                    stack.Push(Tuple.Create(v as IHierarchicalVertex, true));
                }
            }

            while (stack.Count != 0)
            {
                var pair = stack.Pop();
                var v = pair.Item1;
                // SubGraphUnder is called on both pops. On the first pop it supplies the children
                // to push; on the second, the graph to yield.
                var g = graph.SubGraphUnder(v);
                if (!pair.Item2)
                {
                    yield return g;
                }
                else
                {
                    stack.Push(Tuple.Create(v, false));
                    foreach (var h in g.Vertices)
                    {
                        if (h is IHierarchicalVertex)
                        {
                            stack.Push(Tuple.Create(h as IHierarchicalVertex, true));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets every edge into the vertex to consume one token and every edge out of it to produce
        /// one. Each edge must be an AnalysisEdge, because the as-cast gives null for any other
        /// type.
        /// </summary>
        public static void FixTokenCountsOfHomogeneousHierarchicalVertex(this IAnalysisGraph graph, IHierarchicalVertex vertex)
        {
            foreach (var e in graph.InEdges(vertex))
            {
                ((e as AnalysisEdge).ConsumptionCountStructure) = new TokenCount(1);
            }

            foreach (var e in graph.OutEdges(vertex))
            {
                ((e as AnalysisEdge).ProductionCountStructure) = new TokenCount(1);
            }
        }

        /// <summary>
        /// Replaces each boundary edge's token count with the first multi-rate count found by
        /// tracing through the inner graph from the matching port. Single-rate steps are skipped.
        /// The count falls back to one token when the trace stops at a branch, a join, or the far
        /// port.
        /// </summary>
        public static void FixTokenCountsOfSimpleHierarchicalVertex(this IAnalysisGraph graph, IHierarchicalVertex vertex)
        {
            IAnalysisGraph g = graph.SubGraphUnder(vertex);

            foreach (var e in graph.InEdges(vertex))
            {
                TokenCount tc = new TokenCount(1);
                int t = e.TargetTerminal;
                // A terminal index outside the inner graph's input ports keeps the default count
                // of one token.
                if (0 <= t && t < g.InputPortCount)
                {
                    IAnalysisVertex p = g.InputPorts[t];
                    do
                    {
                        // Forward trace until disjoint or actor or multiple rates
                        if (p.IsOutputPort() || g.OutDegree(p) != 1)
                        {
                            break;
                        }

                        var ce = g.OutEdge(p, 0) as AnalysisEdge;
                        var ctc = ce.ConsumptionCountStructure;
                        p = ce.Target;
                        // continue goes to the while test and then to the next step. Reaching an
                        // output port ends the trace at the top check; a single-rate consumption
                        // lets the trace keep going. Example: port to A consumes 1, then A to B
                        // consumes 4, so the edge takes B's count of 4.
                        if (p.IsOutputPort() || ctc.IsSingleRateSDF)
                        {
                            continue;
                        }

                        tc = ctc;
                        break;

                    } while (p != null);

                }

                ((e as AnalysisEdge).ConsumptionCountStructure) = new TokenCount(tc);

            }

            foreach (var e in graph.OutEdges(vertex))
            {
                TokenCount tc = new TokenCount(1);
                int t = e.SourceTerminal;
                // Mirrors the input side: the output terminal index selects the inner output port,
                // and the trace runs backward along production counts.
                if (0 <= t && t < g.OutputPortCount)
                {
                    IAnalysisVertex p = g.OutputPorts[t];
                    do
                    {
                        // Backward trace until disjoint or actor or multiple rates
                        if (p.IsInputPort() || g.InDegree(p) != 1)
                        {
                            break;
                        }


                        var pe = g.InEdge(p, 0) as AnalysisEdge;
                        var ptc = pe.ProductionCountStructure;
                        p = pe.Source;
                        if (p.IsInputPort() || ptc.IsSingleRateSDF)
                        {
                            continue;
                        }

                        tc = ptc;
                        break;

                    } while (p != null);

                }

                ((e as AnalysisEdge).ProductionCountStructure) = new TokenCount(tc);
            }
        }

        /// <summary>
        /// Returns a new graph built from the given one, plus one BackEdge for each edge that has a
        /// buffer depth set. The input graph gets no new edges.
        /// </summary>
        public static IAnalysisGraph CreateBufferedGraph(this IAnalysisGraph graph)
        {
            var bufferedGraph = new AnalysisGraph(graph);

            foreach (var edge in graph.Edges)
            {
                // A depth of -1 or less skips the edge. Zero and above, including zero, get a back
                // edge carrying that depth.
                if (edge.ChannelBufferDepth > -1)
                {
                    var backEdge = new BackEdge(edge, edge.ChannelBufferDepth);
                    bufferedGraph.AddEdge(backEdge);
                }
            }

            return bufferedGraph;
        }

        // DFIR Operation - Called Set Clumpabilities
        // Pseudo-code;
        // First find all VI boundary vertices and set to DoNotClump
        // Find all other vertices that are not SDF, set them to DoNotClump
        // For each ActorWrapper that was set to DoNotClump, set the same Clumpability for each hierarchical parent that is not null
        // As a result, Hierarchical VIs that are at VI boundaries will be set to DoNotClump
        public static void DfirSetClumpabilities(this IAnalysisGraph analysisGraph)
        {
            // Top-down order visits parents before children, but ancestors are marked directly
            // through Parents, so the order does not drive the result. Vertices matching neither
            // rule keep their existing clumpability; nothing is reset to clumpable here.
            foreach (var av in analysisGraph.VerticesInTopDownOrder())
            {
                // Single-rate status is judged by the vertex's edges in the graph directly
                // containing it, which is the subgraph under its parent.
                var g = analysisGraph.SubGraphUnder(av.Parent);

                // VI boundary vertex must be set DoNotClump
                if (av.IsPort())
                {
                    av.Clumpability = Clumpability.DoNotClump;
                }

                // If it's not SDF then make it DoNotClump and all hierarchy as well
                else if (!av.IsSingleRateSDF(g))
                {
                    av.Clumpability = Clumpability.DoNotClump;
                    // Parents ends its chain with null for the root, so the null filter is needed
                    // before each ancestor is marked DoNotClump.
                    av.Parents().Where(p => p != null).ForEach(p => p.Clumpability = Clumpability.DoNotClump);
                }
            }
        }
    }
}
