using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new (309's data items find the node their accessor is wired to through it): the elements a connectable's
    // wiring reaches.

    /// <summary>
    /// Walks the wiring of connectables.
    /// </summary>
    public static class ConnectableGraphExtensions
    {
        /// <summary>
        /// Enumerates a connectable and the connectables its wiring reaches, breadth first: each through its terminals'
        /// connections (a node reaches its wires, a wire the nodes at its other ends), each connectable once.
        /// </summary>
        /// <param name="start">The connectable to start from (the first one enumerated).</param>
        /// <returns>The connectables reached.</returns>
        public static IEnumerable<Connectable> EnumerateBreadthFirstGraph(this Connectable start)
        {
            var visited = new HashSet<Connectable> { start };
            var queue = new Queue<Connectable>();
            queue.Enqueue(start);
            while (queue.Count > 0)
            {
                var connectable = queue.Dequeue();
                yield return connectable;
                foreach (var terminal in connectable.Terminals.ToList())
                {
                    var other = terminal.ConnectedTerminal?.Connectable;
                    if (other != null && visited.Add(other))
                    {
                        queue.Enqueue(other);
                    }
                }
            }
        }
    }
}
