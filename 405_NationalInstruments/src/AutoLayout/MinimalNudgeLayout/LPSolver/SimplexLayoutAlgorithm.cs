using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.AutoLayout.MinimalNudgeLayout.LPSolver
{
    /// <summary>
    /// Executes LP solver approach for minimal nudge. Applies LP solver for both horizontal and vertical
    /// constraints together.
    /// </summary>
    public class SimplexLayoutAlgorithm : ConstrainedLayoutAlgorithm
    {
        /// <summary>
        /// If we have a container node with horizontal diagram order for its child diagrams,
        /// then solve for X first for each diagram and them solve for Y. If we have a container
        /// node with vertical diagram order or if we are solving for the top level diagram, solve
        /// for Y first and then solve for X.
        /// </summary>
        protected override void SolveAsLP(SimpleGraph graph, IEnumerable<SimpleGraph> stackedNestedGraphs, HashSet<string> horizontalStraightEdges, HashSet<string> verticalStraightEdges)
        {
            // A null container means the top-level diagram, which has no inset, so both offsets
            // are zero.
            int offsetX = CurrentContainerNode == null ? 0 : CurrentContainerNode.Inset.Left;
            int offsetY = CurrentContainerNode == null ? 0 : CurrentContainerNode.Inset.Top;

            var nestedGraph = graph as SimpleNestedGraph;
            var parentNode = nestedGraph?.ParentNode as ContainerNode;
            // Unspecified diagram order and the top-level graph both take this branch, which
            // solves X and then Y across all stacked diagrams together.
            if (parentNode == null || (parentNode.DiagramOrder != DiagramOrder.Horizontal &&
                parentNode.DiagramOrder != DiagramOrder.Vertical))
            {
                NetworkSimplexSolver.Solve(graph, stackedNestedGraphs, verticalStraightEdges, true, offsetX, SolverOptions, Layouter.AutoLayoutContext);
                NetworkSimplexSolver.Solve(graph, stackedNestedGraphs, horizontalStraightEdges, false, offsetY, SolverOptions, Layouter.AutoLayoutContext);
            }
            else if (parentNode.DiagramOrder == DiagramOrder.Horizontal)
            {
                // Side-by-side diagrams are solved for X one at a time, so no diagram's X is
                // constrained against another's; Y is then solved across all of them at once.
                foreach (var nestedDiagram in stackedNestedGraphs)
                {
                    NetworkSimplexSolver.Solve(graph, new List<SimpleGraph> { nestedDiagram }, verticalStraightEdges, true, offsetX, SolverOptions, Layouter.AutoLayoutContext);
                }
                NetworkSimplexSolver.Solve(graph, stackedNestedGraphs, horizontalStraightEdges, false, offsetY, SolverOptions, Layouter.AutoLayoutContext);
            }
            else
            {
                // Stacked diagrams share one X solve but get a Y solve each, mirroring the
                // horizontal case.
                NetworkSimplexSolver.Solve(graph, stackedNestedGraphs, verticalStraightEdges, true, offsetX, SolverOptions, Layouter.AutoLayoutContext);
                foreach (var nestedDiagram in stackedNestedGraphs)
                {
                    NetworkSimplexSolver.Solve(graph, new List<SimpleGraph> { nestedDiagram }, horizontalStraightEdges, false, offsetY, SolverOptions, Layouter.AutoLayoutContext);
                }
            }
        }
    }
}
