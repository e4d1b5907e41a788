/*
 * Sorts items so that an item comes before every item that greaterThan ranks above it. It builds a
 * graph with an edge from each lesser item to each greater one, then runs a depth-first search
 * that stamps each vertex with a finish time, and finally orders the items by finish time, latest
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Extensions for topological sorting.
    /// </summary>
    public static class TopologicalSortExtensions
    {
        /// <summary>
        /// Sort an enumerable using topological sorting.
        /// </summary>
        /// <typeparam name="T">Type contained in collection.</typeparam>
        /// <param name="items">Enumerable containing items to sort.</param>
        /// <param name="greaterThan">Function used to compare two items.</param>
        /// <returns>A topologically sorted list of the input enumerable</returns>
        public static IEnumerable<T> TopologicalSort<T>(this IEnumerable<T> items, Func<T, T, bool> greaterThan)
        {
            var vertices = new List<Vertex<T>>(items.Select(x => new Vertex<T>(x)));
            for (int i = 0; i < vertices.Count; i++)
            {
                for (int j = 0; j < vertices.Count; j++)
                {
                    // Every ordered pair is tested, so n items cost n*(n-1) calls. An edge from j
                    // to i means j must come before i.
                    if (j != i && greaterThan(vertices[i].Value, vertices[j].Value))
                    {
                        vertices[j].OutEdges.Add(vertices[i]);
                    }
                }
            }
            int time = 0;
            foreach (var u in vertices)
            {
                if (u.Color == VertexColor.White)
                {
                    DfsVisit(u, ref time);
                }
            }
            // A vertex finishes only after all its successors, so it lands ahead of them. For
            // example, with greaterThan(b, a), the edge runs from a to b: b finishes at 1 and a at
            // 2, which yields a, b.
            return vertices.OrderByDescending(vertex => vertex.FinishTime)
                           .Select(vertex => vertex.Value);
        }
        
        // depth-first visit utility function for topological sort.
        private static void DfsVisit<T>(Vertex<T> vertex, ref int time)
        {
            vertex.Color = VertexColor.Gray;
            foreach (var successor in vertex.OutEdges)
            {
                // A Gray successor is still on the current path, so this edge closes a cycle. The
                // loop then skips it, since it is not White.
                Log.Assert(3765417291, successor.Color != VertexColor.Gray, "Dependency cycle detected in topological sort.");
                if (successor.Color == VertexColor.White)
                {
                    DfsVisit(successor, ref time);
                }
            }
            vertex.Color = VertexColor.Black;
            // Incrementing first makes finish times unique and start at 1, so 0 means unfinished.
            vertex.FinishTime = ++time;
        }

        private class Vertex<T>
        {
            public Vertex(T value)
            {
                Value = value;
                OutEdges = new HashSet<Vertex<T>>();
                Color = VertexColor.White;
                FinishTime = 0;
            }
            public HashSet<Vertex<T>> OutEdges { get; private set; }
            public int FinishTime { get; set; }
            public VertexColor Color { get; set; }
            public T Value { get; set; }
        }

        /// <summary>
        /// White is unvisited, Gray is in progress, and Black is finished.
        /// </summary>
        private enum VertexColor 
        { 
            White = 0, 
            Gray, 
            Black 
        }
    }
}
