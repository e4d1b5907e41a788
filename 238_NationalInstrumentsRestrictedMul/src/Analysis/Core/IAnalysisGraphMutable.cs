/*
 * Adds the operations that change an analysis graph: grouping vertices into subgraphs under new
 * hierarchical vertices, flattening such a vertex back out, and verifying the graph once it has
 * been constructed.
 */
using System;
using System.Collections.Generic;
using QuikGraph;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// An analysis graph that can be changed (AnalysisGraph).
    /// </summary>
    public interface IAnalysisGraphMutable : IAnalysisGraph, IMutableBidirectionalGraph<IAnalysisVertex, IAnalysisEdge>
    {
        /// <summary>
        /// Both overloads return the new hierarchical vertex and an edge-to-EdgeTree map; one picks
        /// vertices with a predicate, the other takes an explicit collection.
        /// </summary>
        Tuple<IHierarchicalVertex, IDictionary<IAnalysisEdge, EdgeTree>>
            CreateSubGraph(HierarchicalVertexType hierarchicalVertexType, string name, Predicate<IAnalysisVertex> selectVertex);

        Tuple<IHierarchicalVertex, IDictionary<IAnalysisEdge, EdgeTree>>
            CreateSubGraph(HierarchicalVertexType hierarchicalVertexType, string name, ICollection<IAnalysisVertex> vertices);

        IDictionary<IAnalysisEdge, IAnalysisEdge> Flatten(IHierarchicalVertex hierarchicalVertex);

        void GraphConstructVerification();
    }
}
