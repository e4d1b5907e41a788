using System.Collections.Generic;
using System.Linq;

// Written new (no part held it; 341's system diagram gives its nodes priorities through it): turns node priorities into
// order constraints of a layout graph.
namespace NationalInstruments.AutoLayout
{
    /// <summary>
    /// Orders a graph's nodes by priority for a layered layout.
    /// </summary>
    public static class AutoLayoutPriorityConstraintCreator
    {
        /// <summary>
        /// Adds to the graph an order constraint between each two successive priorities: the nodes of the lower
        /// priority come before those of the next.
        /// </summary>
        /// <param name="graph">The layout graph.</param>
        /// <param name="priorities">The priority of each node.</param>
        public static void CreateConstraints(SimpleGraph graph, IDictionary<TerminalNode, int> priorities)
        {
            var levels = priorities.GroupBy(pair => pair.Value, pair => pair.Key).OrderBy(level => level.Key).ToList();
            for (var i = 1; i < levels.Count; i++)
            {
                graph.CreateOrderConstraint(levels[i - 1], levels[i], 0, 1);
            }
        }
    }
}
