using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NationalInstruments
{
    /// <summary>
    /// Topological sort extension
    /// </summary>
    public static class TopologicalSortExtensions
    {
        /// <summary>
        /// Topological Sort
        /// </summary>
        /// <param name="vertices">Items to sort</param>
        /// <param name="greaterThan">Delegate taking two items, returning true if the first item is
        /// higher in the sorted list than the second item.</param>
        /// <typeparam name="T">List type</typeparam>
        /// <returns>Sorted items</returns>
        public static List<T> TopologicalSort<T>(this List<T> vertices, Func<T, T, bool> greaterThan)
        {
            // Each pair is (greater, lesser). Comparing every ordered pair makes n*(n-1) calls to
            // greaterThan, so the cost grows with the square of the count.
            var edges = new Collection<KeyValuePair<T, T>>();

            // build edges, this isn't pretty, but it works
            for (int i = 0; i < vertices.Count; i++)
            {
                for (int c = 0; c < vertices.Count; c++)
                {
                    // The c != i check stops an item from being compared with itself, which would
                    // add a self edge.
                    if (c != i && greaterThan(vertices[i], vertices[c]))
                    {
                        edges.Add(new KeyValuePair<T, T>(vertices[i], vertices[c]));
                    }
                }
            }

            var startNodes = new Collection<T>();
            for (int i = 0; i < vertices.Count; i++)
            {
                // Start nodes are items that nothing is greater than. Matching uses Equals, so
                // equal duplicates share incoming edges.
                if (!(edges.Any(pair => pair.Value.Equals(vertices[i]))))
                {
                    startNodes.Add(vertices[i]);
                }
            }

            var ret = new List<T>();

            // topological sort
            while (startNodes.Any())
            {
                var node = startNodes.First();
                startNodes.Remove(node);
                // Nodes are inserted at the front, so the result ends with the earliest processed
                // node. For example, if a is greater than b, b comes before a.
                ret.Insert(0, node);

                for (int c = 0; c < edges.Count; c++)
                {
                    var p = edges[c];
                    if (p.Key.Equals(node))
                    {
                        var dest = edges[c].Value;
                        // Stepping c back after RemoveAt keeps the loop from skipping the edge
                        // that shifted into this slot.
                        edges.RemoveAt(c);
                        c--;
                        // A destination becomes a start node only after its last incoming edge is
                        // removed. Items on a cycle never reach this point and are left out of the
                        // result.
                        if (!(edges.Any(pair => pair.Value.Equals(dest))))
                        {
                            startNodes.Add(dest);
                        }
                    }
                }
            }

            // An empty input gives an empty list. The result can be shorter than the input when
            // greaterThan forms a cycle.
            return ret;
        }

        /// <summary>
        /// Topological sort of the graph reached from <paramref name="root"/> through <paramref name="getChildren"/>,
        /// by <see cref="TopologicalSort{T}"/> (Kahn's algorithm): each item comes after its children.
        /// </summary>
        /// <param name="root">The item the graph is walked from; it is in the result.</param>
        /// <param name="getChildren">Gives an item's direct children.</param>
        /// <typeparam name="T">Item type</typeparam>
        /// <returns>Sorted items, each reachable item once</returns>
        public static List<T> TopologicalSortUsingKahnsAlgorithm<T>(this T root, Func<T, IEnumerable<T>> getChildren)
        {
            // Each item's children are asked for once.
            var children = new Dictionary<T, List<T>>();
            var pending = new Stack<T>();
            pending.Push(root);
            while (pending.Count > 0)
            {
                var item = pending.Pop();
                if (!children.ContainsKey(item))
                {
                    children[item] = getChildren(item).ToList();
                    children[item].ForEach(pending.Push);
                }
            }
            return children.Keys.ToList().TopologicalSort((parent, child) => children[parent].Contains(child));
        }
    }
}
