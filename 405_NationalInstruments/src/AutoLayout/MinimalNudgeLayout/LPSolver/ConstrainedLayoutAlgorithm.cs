using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.AutoLayout.Algorithms.MinimalNudgeLayout;

namespace NationalInstruments.AutoLayout.MinimalNudgeLayout.LPSolver
{
    /// <summary>
    /// Base class for executing the constrained layout algorithm.
    /// </summary>
    public abstract class ConstrainedLayoutAlgorithm : IAutoLayoutAlgorithm
    {
        private readonly ConstrainedSolverOptions _solverOptions = new ConstrainedSolverOptions();
        private readonly HashSet<TerminalNode> _labels = new HashSet<TerminalNode>();
        private readonly HashSet<string> _horizontalStraightEdges = new HashSet<string>();
        private readonly HashSet<string> _verticalStraightEdges = new HashSet<string>();

        /// <summary>
        /// Solver options.
        /// </summary>
        protected ConstrainedSolverOptions SolverOptions
        {
            get { return _solverOptions; }
        }

        /// <summary>
        /// Algorithm implementation specific method to solve  
        /// </summary>
        protected abstract void SolveAsLP(SimpleGraph graph, IEnumerable<SimpleGraph> stackedNestedGraphs,  HashSet<string> horizontalStraightEdges, HashSet<string> verticalStraightEdges);

        /// <summary>
        /// Stores the current container node being collapsed.
        /// </summary>
        protected ContainerNode CurrentContainerNode
        {
            get;
            private set;
        }

        /// <summary>
        /// A hash set of terminal nodes that have been fused into them.
        /// </summary>
        protected HashSet<TerminalNode> Labels
        {
            get { return _labels; }
        }

        /// <summary>
        /// Layouter option class object.
        /// </summary>
        protected MinimalNudgeMonarchLayouter Layouter { get; private set; }

        /// <summary>
        /// IAutoLayoutAlgorithm implementation
        /// </summary>
        public void InitializeAlgorithm(IAutoLayouter layouter)
        {
            Layouter = layouter as MinimalNudgeMonarchLayouter;
            
            var options = Layouter?.AlgorithmOptions;
            if (options != null)
            {
                SolverOptions.LayouterOptions = options;
            }

            var autoLayoutContext = layouter.AutoLayoutContext;
            // Edge ids from the context seed both sets before LayoutGraph adds computed horizontal
            // edges; the sets are cleared on each initialization.
            _horizontalStraightEdges.Clear();
            _verticalStraightEdges.Clear();
            _horizontalStraightEdges.AddRange(autoLayoutContext.HorizontalEdgeIds);
            _verticalStraightEdges.AddRange(autoLayoutContext.VerticalEdgeIds);
        }

        /// <summary>
        /// IAutoLayoutAlgorithm implementation
        /// </summary>
        public LayoutAlgorithmResult LayoutGraph()
        {
            // Resets the container state so the top-level solve uses zero offsets.
            CurrentContainerNode = null;
            var graph = Layouter.Graph as SimpleGraph;
            CollectHorizontalStraightEdges(graph);
            PlaceNodes(graph);
            return LayoutAlgorithmResult.Success;
        }

        /// <summary>
        /// Top level graph.
        /// </summary>
        private void PlaceNodes(SimpleGraph graph)
        {
            // A fresh helper per level, so Expand restores only the labels collapsed at this
            // level.
            var labelHelper = new NodeLabelCollapseHelper();

            // recurse on all the inside out structures first
            CallCleanupOnAllStructures(graph);

            ConsumeLabels(labelHelper, graph);

            // The top level has no stacked diagrams, so SolveAsLP's top-level branch runs.
            SolveAsLP(graph, Enumerable.Empty<SimpleNestedGraph>(), _horizontalStraightEdges, _verticalStraightEdges);

            // marks or clears the previosuly marked edges based one whether the nodes have been moved
            MarkEdgesToBeCleaned(graph, null);

            // Labels are expanded only after edges are marked, so moved checks use the collapsed
            // bounds.
            UnConsumeLabels(labelHelper);
        }

        /// <summary>
        /// A container node with common diagram and stacked diagrams.
        /// </summary>
        private void PlaceNodes(ContainerNode structure)
        {
            // Saved and restored because PlaceNodes recurses through nested containers; an
            // exception skips the restore.
            var storeContainer = CurrentContainerNode;
            CurrentContainerNode = structure;

            var labelHelper = new NodeLabelCollapseHelper();

            // recurse on all the inside out structures first
            CallCleanupOnAllStructures(structure.NestedGraphs);

            foreach (var nestedGraph in structure.NestedGraphs)
            {
                ConsumeLabels(labelHelper, nestedGraph);
            }

            // The common diagram and all stacked diagrams are solved together so border nodes stay
            // consistent between them.
            SolveAsLP(structure.CommonNodeDiagram, structure.NestedGraphs, _horizontalStraightEdges, _verticalStraightEdges);

            // marks or clears the previosuly marked edges based one whether the nodes have been moved
            MarkEdgesToBeCleaned(structure.CommonNodeDiagram, structure);
            foreach (var nestedGraph in structure.NestedGraphs)
            {
                MarkEdgesToBeCleaned(nestedGraph, structure);
            }

            UnConsumeLabels(labelHelper);

            CurrentContainerNode = storeContainer;
        }

        /// <summary>
        /// Mark whether the given edge should be cleaned
        /// </summary>
        private void MarkEdgesToBeCleaned(SimpleGraph simpleGraph, ContainerNode parentNode)
        {
            foreach (var edge in simpleGraph.Edges)
            {
                CheckAndMarkAsCleanupNeeded(edge as TerminalEdge);
            }
        }

        private void CheckAndMarkAsCleanupNeeded(TerminalEdge edge)
        {
            if (edge == null)
            {
                return;
            }

            // Any exact bounds difference from the original counts as moved, however small.
            edge.NeedsCleanup = IsMoved(edge.Source) || IsMoved(edge.Destination);
        }

        private bool IsMoved(INode node)
        {
            var originalBounds = GetOriginalBounds(node);
            var postLayoutBounds = node.Bounds;
            return originalBounds != postLayoutBounds;
        }

        /// <summary>
        /// Each container is placed and then resized before the next, so its border nodes move to
        /// its new border.
        /// </summary>
        private void CallCleanupOnAllStructures(SimpleGraph graph)
        {
            foreach (var container in graph.Nodes.Where(n => n is ContainerNode).Cast<ContainerNode>())
            {
                PlaceNodes(container);

                // set the bounds of each structure - at this point because the output terminals and input terminals have
                // moved
                MinimalNudgeHelper.SetStructureBoundsForCleanedGraphs(container);
                MinimalNudgeHelper.MoveBorderNodesToStructureBorder(container);
            }
        }

        private void CallCleanupOnAllStructures(IEnumerable<SimpleGraph> graphs)
        {
            foreach (var graph in graphs)
            {
                CallCleanupOnAllStructures(graph);
            }
        }

        /// <summary>
        /// Containers are visited before the graph itself; nested graphs recurse, but only one
        /// level of common diagram is read directly.
        /// </summary>
        private void CollectHorizontalStraightEdges(SimpleGraph graph)
        {
            foreach (var container in graph.Nodes.Where(n => n is ContainerNode).Cast<ContainerNode>())
            {
                GetHorizontalStraightEdges(container.CommonDiagramGraph);
                foreach (var nestedGraph in container.NestedGraphs)
                {
                    CollectHorizontalStraightEdges(nestedGraph);
                }
            }

            GetHorizontalStraightEdges(graph);
        }

        protected SMRect GetOriginalBounds(INode node)
        {
            return MinimalNudgeHelper.GetOriginalBounds(node, Layouter.AutoLayoutContext);
        }

        private void ConsumeLabels(NodeLabelCollapseHelper labelHelper, SimpleGraph graph)
        {
            if (!_solverOptions.ShouldCollapseLabels)
            {
                return;
            }
            labelHelper.CollapseNodeLabels(graph.Nodes);
            GetLabelNodes(graph);
        }

        private void UnConsumeLabels(NodeLabelCollapseHelper labelHelper)
        {
            if (!_solverOptions.ShouldCollapseLabels)
            {
                return;
            }
            labelHelper.ExpandNodeLabels();
        }

        private void GetLabelNodes(SimpleGraph graph)
        {
            foreach (var node in graph.Nodes)
            {
                var terminalNode = node as TerminalNode;
                if (terminalNode != null && terminalNode.IsLabelNode && terminalNode.PairingInfo.FirstOrDefault() != null)
                {
                    _labels.Add(terminalNode);
                }
            }
        }

        /// <summary>
        /// The layout context knows wether an edge was straight or not. As input edges to sub structures are modelled
        /// with output terminals on them the setup code will only consider them as straight edges if they were originally
        /// straight (this produced a bug in older versions). We check for straightness in both directions now needed
        /// if our input structure already has those input nodes falling on the same side as the output node:
        /// 
        /// O---D      OO-DD
        ///    /         \
        ///    S      or  SS
        ///     \          \
        ///      -D         DD
        /// </summary>
        private bool WasStraightHorizontally(IEdge edge)
        {
            // This info will be received from the layout context.
            if (Layouter.AutoLayoutContext.IsMarkedAsHorizontalEdge(edge.Identifier))
            {
                return true;
            }
            // Edges already marked by the context are kept even when evaluation is off.
            if (!SolverOptions.EvaluateStraightedges)
            {
                return false;
            }

            // Otherwise we will do the calculation on our own as we did before.
            var terminalEdge = edge as TerminalEdge;
            // Assumes terminal edges with Terminal ends; other edge types would throw here.
            var sourceLocation = (terminalEdge.SourceTerminal as Terminal).DiagramOffset;
            var destinationLocation = (terminalEdge.DestinationTerminal as Terminal).DiagramOffset;

            if (terminalEdge.Source is TerminalBorderNode && IsEdgeStructureOutputEdge(terminalEdge))
            {
                var borderNode = edge.Source as TerminalBorderNode;
                var container = borderNode.ParentContainerNode;
                // input to a structures are now output on the borders for the subdiagrams
                // hence we will flip this for an output edge
                var localEdgeY = terminalEdge.SourcePoint.Y - container.Inset.Top;
                sourceLocation.Y = container.Bounds.Y + localEdgeY;
            }
            else if (terminalEdge.Destination is TerminalBorderNode && IsEdgeStructureInputEdge(terminalEdge))
            {
                var borderNode = edge.Destination as TerminalBorderNode;
                var container = borderNode.ParentContainerNode;
                // input to a structures are now output on the borders for the subdiagrams
                // hence we will flip this for an output edge
                var localEdgeY = terminalEdge.DestinationPoint.Y - container.Inset.Top;
                destinationLocation.Y = container.Bounds.Y + localEdgeY;
            }

            // Inclusive tolerance: with the default of 10, a difference of exactly 10 still counts
            // as straight.
            return Math.Abs(sourceLocation.Y - destinationLocation.Y) <= _solverOptions.EdgeStraightnessTolerance;
        }

        private void GetHorizontalStraightEdges(SimpleGraph graph)
        {
            foreach (var edge in graph.Edges)
            {
                if (WasStraightHorizontally(edge))
                {
                    _horizontalStraightEdges.Add(edge.Identifier);
                }
            }
        }

        /// <summary>
        /// border node to an output terminal
        /// </summary>
        protected bool IsEdgeStructureOutputEdge(TerminalEdge edge)
        {
            var borderNode = edge.Source as TerminalBorderNode;
            Log.Assert(2664130235u, borderNode != null, "Source is expected to be a border node");
            var owner = borderNode.ParentContainerNode;
            var nestedGraph = edge.ParentGraph as SimpleNestedGraph;
            // An edge outside a nested graph is treated as crossing the structure boundary.
            if (nestedGraph == null)
            {
                return true;
            }
            // An edge in a diagram of some other container leaves its owner's structure.
            return owner.Identifier != nestedGraph.ParentNode.Identifier;
        }

        /// <summary>
        /// border node to an input terminal
        /// </summary>
        protected bool IsEdgeStructureInputEdge(TerminalEdge edge)
        {
            var borderNode = edge.Destination as TerminalBorderNode;
            Log.Assert(1584212857u, borderNode != null, "Destination is expected to be a border node");
            var owner = borderNode.ParentContainerNode;
            var nestedGraph = edge.ParentGraph as SimpleNestedGraph;
            if (nestedGraph == null)
            {
                return true;
            }
            return owner.Identifier != nestedGraph.ParentNode.Identifier;
        }
    }
}
