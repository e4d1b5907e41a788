/*
 * Extension methods that classify a single vertex by its model of computation, its edges in a
 * given graph, or its kind (port or hierarchy type). Others walk its chain of hierarchical
 * ancestors. Ancestor questions, such as IsUnder, common parents and CommonParent, are all built
 * on Parents. Its chain always ends with a null entry that stands for the root.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    public static class IAnalysisVertexExtensions
    {
        public static string ToStringShort(this IAnalysisVertex vertex)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} {1}", vertex.Id, vertex.Name);
        }

        public static bool IsSingleRateSDF(this IAnalysisVertex vertex, IAnalysisGraph graph)
        {
            // Only the first phase of configuration 0 is checked on each edge, and a vertex with
            // no edges passes when it is SDF.
            return vertex.IsSDF() && graph.InEdges(vertex).All(e => e.ConsumptionPhaseCount(0)[0] == 1) &&
                   graph.OutEdges(vertex).All(e => e.ProductionPhaseCount(0)[0] == 1);
        }

        public static bool IsSDF(this IAnalysisVertex vertex)
        {
            return vertex.ModelOfComputation.Type == ModelOfComputation.SDF;
        }

        public static bool IsPCSDF(this IAnalysisVertex vertex)
        {
            return vertex.ModelOfComputation.Type == ModelOfComputation.PCSDF;
        }

        public static bool IsDelayActor(this IAnalysisVertex vertex, IAnalysisGraph graph)
        {
            // A delay actor has exactly one input and one output, and its output edge starts with
            // at least one initial token.
            return graph.InDegree(vertex) == 1 && graph.OutDegree(vertex) == 1 && graph.OutEdge(vertex, 0).InitialTokenCount > 0;
        }

        public static bool IsZeroDelay(this IAnalysisVertex vertex)
        {
            // Checks only the first phase of configuration 0's execution time.
            return vertex.IsSDF() && vertex.ExecutionTime(0)[0] == 0;
        }

        public static bool IsZeroDelaySource(this IAnalysisVertex vertex, IAnalysisGraph graph)
        {
            return graph.InDegree(vertex) == 0 && vertex.IsZeroDelay();
        }

        public static bool IsPort(this IAnalysisVertex vertex)
        {
            return vertex is IPortVertex;
        }

        public static bool IsInputPort(this IAnalysisVertex vertex)
        {
            return vertex is IPortVertex && (vertex as IPortVertex).Direction == PortDirection.Input;
        }

        public static bool IsOutputPort(this IAnalysisVertex vertex)
        {
            return vertex is IPortVertex && (vertex as IPortVertex).Direction == PortDirection.Output;
        }

        public static bool IsHierarchical(this IAnalysisVertex vertex)
        {
            return vertex is IHierarchicalVertex;
        }

        public static bool IsHomogeneousClump(this IAnalysisVertex vertex)
        {
            return vertex is IHierarchicalVertex &&
                ((vertex as IHierarchicalVertex).Type == HierarchicalVertexType.DSPDHomogeneous ||
                 (vertex as IHierarchicalVertex).Type == HierarchicalVertexType.HLSHomogeneous);
        }

        public static bool IsSimpleClump(this IAnalysisVertex vertex)
        {
            return vertex is IHierarchicalVertex &&
                (vertex as IHierarchicalVertex).Type == HierarchicalVertexType.Simple;
        }

        public static bool IsUnder(this IAnalysisVertex vertex, IAnalysisVertex hierarchicalVertex)
        {
            // Reference comparison is used, so a distinct but value-equal vertex does not count as
            // an ancestor. Because the chain ends with null, passing null returns true.
            return  vertex.Parents().Contains(hierarchicalVertex, ReferenceEqualityComparer<IAnalysisVertex>.Instance);
        }

        public static bool IsEqualOrUnder(this IAnalysisVertex vertex, IAnalysisVertex hierarchicalVertex)
        {
            return vertex == hierarchicalVertex || vertex.IsUnder(hierarchicalVertex);
        }

        /// <summary>
        /// Yields each ancestor from the nearest upward, including a final null. Example: v in H2
        /// inside top-level H1 yields H2, H1, null.
        /// </summary>
        public static IEnumerable<IHierarchicalVertex> Parents(this IAnalysisVertex vertex)
        {
            while (vertex != null)
            {
                yield return vertex.Parent;
                vertex = vertex.Parent;
            }
        }

        public static IList<IHierarchicalVertex> CommonParents(this IAnalysisVertex first, IAnalysisVertex second)
        {
            return first.CommonUncommonParents(second).Item1;
        }

        /// <summary>
        /// Narrows a running common ancestor vertex by vertex, and returns null for an empty
        /// sequence.
        /// </summary>
        public static IHierarchicalVertex CommonParent(this IEnumerable<IAnalysisVertex> vertices)
        {
            if (vertices == null)
            {
                throw new ArgumentNullException(nameof(vertices), @"CommonParent got null enumeration");
            }
            IHierarchicalVertex parent = null;
            bool first = true;
            foreach (var vertex in vertices)
            {
                if (vertex == null)
                {
                    throw new ArgumentException(@"CommonParent got null vertex", nameof(vertices));
                }
                if (first)
                {
                    parent = vertex.Parent;
                    first = false;
                }

                // When the vertex is neither a direct child nor a descendant of the current
                // candidate, the candidate moves to the nearest ancestor the vertex shares with
                // it. That is the first entry of CommonParents, because chains run nearest first.
                if (vertex.Parent != parent && (!vertex.IsUnder(parent)))
                {
                    parent = vertex.CommonParents(parent).First();
                }
            }
            return parent;
        }

        // Returns the common, uncommon parents for 'first' and 'second'.
        // if the two have no common parents (different sandboxes, they return empty arrays)
        public static Tuple<IList<IHierarchicalVertex>, IList<IHierarchicalVertex>, IList<IHierarchicalVertex>>
            CommonUncommonParents(this IAnalysisVertex first, IAnalysisVertex second)
        {
            IList<IHierarchicalVertex> empty = new IHierarchicalVertex[0];

            // A vertex shares its whole chain with itself, so both uncommon lists are empty.
            if (first == second)
            {
                return Tuple.Create(
                    (IList<IHierarchicalVertex>)first.Parents().ToArray(),
                    empty,
                    empty);
            }
            var firstParentsArray = first.Parents().ToArray();
            var secondParentsArray = second.Parents().ToArray();

            int firstParentsLength = firstParentsArray.Length;
            int secondParentsLength = secondParentsArray.Length;

            int common = Math.Min(firstParentsLength, secondParentsLength);

            int i;
            // Compares both chains from their root end inward; i becomes the length of the shared
            // tail. Example: [A, R, null] and [B, R, null] give i = 2. That yields common [R,
            // null], uncommon first [A] and second [B].
            for (i = 0; i < common; ++i)
            {
                int j = firstParentsLength - i - 1;
                int k = secondParentsLength - i - 1;
                if (firstParentsArray[j] != secondParentsArray[k])
                {
                    break;
                }
            }

            var commonParents = (i == 0) ? empty :
                firstParentsArray.SubArray(firstParentsLength - i);
            var uncommonFirstParents = (firstParentsLength == 0) ? empty :
                firstParentsArray.SubArray(0, firstParentsLength - i);
            var uncommonSecondParents = (secondParentsLength == 0) ? empty :
                secondParentsArray.SubArray(0, secondParentsLength - i);

            return Tuple.Create(
                commonParents,
                uncommonFirstParents,
                uncommonSecondParents);
        }
    }
}
