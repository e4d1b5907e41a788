using System;
using System.Collections.Generic;
using QuikGraph;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Computes repetitions vectors for a hierarchical graph and reports an edge example when the
    /// graph is inconsistent.
    /// </summary>
    internal class ComputeRepetitionsVector
    {
        public delegate ConsistencyResult<T> RepetitionsVectorForComponent<T>(IAnalysisGraph g, int configurationIndex);

        public delegate IDictionary<IAnalysisVertex, T> FlattenRepetitionsVector<T>(IDictionary<IAnalysisVertex, T> repetitionsVector, IAnalysisGraph g, int configurationIndex);

        /// <summary>
        /// Integer instance: unreached vertices get 0 and hierarchical vertices get 1.
        /// </summary>
        public static ConsistencyResult<int> Concrete(IAnalysisGraph g, int configurationIndex)
        {
            return Generic(g, configurationIndex, 
                ConcreteRepetitionsVector.Flatten, 
                ConcreteRepetitionsVector.ForComponent, 
                0, 
                1);
        }

        /// <summary>
        /// We have a strategy for the GraphTheoretic implementation, which does an SCC decomposition of the graph
        /// and runs repsVector on each component. This general method runs each SCC, but we will operate on flattened graph.
        /// 
        /// The issue with the GraphTheoretic algorithm is that it fails to operate when a downsampler takes its input from
        /// an upsampler's output. Since the graph theoretic algorithm can only operate on unique port rates, we'll operate
        /// on a flattened multirate graph instead. Since we do need to return the hierarchy, we will extrapolate it. What makes
        /// this a 'generic' implementation is it will yield the same hierarchal repsVector as a graphTheoretic operation, so
        /// we could use it with graphTheoretic as well.
        /// 
        /// In this way, we are further able to detect if there is a weird case where:
        ///
        ///     A hierarchical vertex is in the RV - i.e. something has been added to the graph after flattening
        ///     A hierarchical vertex is not in the RV - i.e. something was removed after flattening.
        /// </summary>
        public static ConsistencyResult<T> Generic<T>(
            IAnalysisGraph g,  
            int configurationIndex,
            FlattenRepetitionsVector<T> flattenRepetitionsVector,
            RepetitionsVectorForComponent<T> forComponent,
            T zero,
            T one)
        {
            // Once any graph is inconsistent, no later graph is analysed.
            var isConsistent = true;

            IDictionary<IAnalysisVertex, T> repetitionsVector = new Dictionary<IAnalysisVertex, T>();

            IList<IAnalysisEdge> inconsistentExample = new IAnalysisEdge[] {};
            // Visits the nested graphs bottom-up, with the outer graph g itself included.
            foreach (var graph in g.ThisAndUnderlyingGraphsInBottomUpOrder())
            {
                if (isConsistent)
                {
                    var consistencyResult = ForGraph(graph, configurationIndex, forComponent, zero);
                    isConsistent = isConsistent && consistencyResult.IsConsistent;

                    repetitionsVector.Combine(consistencyResult.RepetitionsVector);

                    // Keeps the first non-empty example. Later ones are ignored.
                    inconsistentExample = inconsistentExample.Count == 0 ? consistencyResult.InconsistentExample : inconsistentExample;
                }
                else
                {
                    // Set the rest to zero
                    foreach (var v in graph.Vertices)
                    {
                        // These values are placeholders, not computed rates.
                        repetitionsVector[v] = (v is IHierarchicalVertex) ? one : zero;
                    }
                }
            }
            
            // Both results are expressed against g, so edges passing through hierarchical vertices
            // are expanded into inner edges.
            inconsistentExample = ConsistencyHelpers.FlattenInconsistentExample(g, inconsistentExample);
            repetitionsVector = flattenRepetitionsVector(repetitionsVector, g, configurationIndex);

            return new ConsistencyResult<T>(isConsistent, repetitionsVector, inconsistentExample);
        }

        /// <summary>
        /// Weakly connected components share no edges, so their rates do not constrain each other
        /// and each is solved alone.
        /// </summary>
        public static ConsistencyResult<T> ForGraph<T>(IAnalysisGraph analysisGraph, int configurationIndex, RepetitionsVectorForComponent<T> forComponent, T zero)
        {
            var isConsistent = true;

            IDictionary<IAnalysisVertex, T> repetitionsVector = new Dictionary<IAnalysisVertex, T>();

            IList<IAnalysisEdge> inconsistentExample = new IAnalysisEdge[] { };
            foreach (var wcc in analysisGraph.GetWeaklyConnectedComponents())
            {
                if (isConsistent)
                {
                    if (wcc.VertexCount == 0)
                    {
                        // A component with no vertices cannot come from a valid decomposition, so
                        // it throws rather than returning an empty vector.
                        throw new InvalidOperationException("Invalid quickgraph computation of weakly connected components.  Connected component graph is empty.");
                    }

                    var result = forComponent(wcc, configurationIndex);
                    repetitionsVector.Combine(result.RepetitionsVector);
                    
                    isConsistent = isConsistent && result.IsConsistent;

                    inconsistentExample = inconsistentExample.Count == 0 ? result.InconsistentExample : inconsistentExample;
                }
                else
                {
                    // After the first inconsistent component, forComponent is not called again and
                    // the remaining vertices get zero.
                    foreach (var vertex in wcc.Vertices)
                    {
                        repetitionsVector[vertex] = zero;
                    }
                }
            }

            return new ConsistencyResult<T>(isConsistent, repetitionsVector, inconsistentExample);
        }
    }
}
