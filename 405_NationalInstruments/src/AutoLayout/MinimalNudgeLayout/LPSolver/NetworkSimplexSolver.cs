using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.AutoLayout.MinimalNudgeLayout.LPSolver
{
    /// <summary>
    /// The managed solver of the minimal nudge layout, one axis at a time (SimplexLayoutAlgorithm calls it for x and
    /// then y). Its problem is the one MonarchGlpSolverAlgorithm hands to GLPK: each node stays at or after where it
    /// is, a node that was wholly before another along the axis (and beside it across the axis) stays before it by at
    /// least the gap they had (and at least the minimum separation), the ends of a straight edge stay level, and the
    /// sum of the positions is the smallest. With only lower bounds and "at least" differences the smallest solution
    /// is the longest path over the constraint graph, which this finds by pushing nodes forward until every
    /// constraint holds; moved positions land on the grid.
    /// </summary>
    internal static class NetworkSimplexSolver
    {
        /// <summary>
        /// Solves one axis of <paramref name="graph"/> (the root diagram, or a container's common diagram of border
        /// nodes when <paramref name="stackedNestedGraphs"/> holds its frames).
        /// </summary>
        /// <param name="graph">The root diagram, or the common diagram of a container.</param>
        /// <param name="stackedNestedGraphs">The frames of the container; empty for the root diagram.</param>
        /// <param name="straightEdges">Identifiers of the edges whose ends stay level along this axis.</param>
        /// <param name="isX">Whether the x axis is solved (else the y axis).</param>
        /// <param name="offset">The container's inset along the axis: frame nodes are offset by it to the border
        /// nodes' coordinates.</param>
        /// <param name="options">The solver options.</param>
        /// <param name="context">The layout context (the bounds before the layout).</param>
        internal static void Solve(SimpleGraph graph, IEnumerable<SimpleGraph> stackedNestedGraphs, HashSet<string> straightEdges, bool isX, int offset, ConstrainedSolverOptions options, StagingAutoLayoutContext context)
        {
            var frames = stackedNestedGraphs.ToList();
            var variables = new Dictionary<INode, Variable>();
            var groups = new List<List<Variable>>();
            var edges = new List<TerminalEdge>();

            if (frames.Count == 0)
            {
                groups.Add(graph.Nodes.Where(IsPlaced).Select(n => GetVariable(variables, n, isX, offset, null, options, context)).ToList());
                edges.AddRange(graph.Edges.OfType<TerminalEdge>());
            }
            else
            {
                foreach (var frame in frames)
                {
                    var frameNode = frame as SimpleNestedGraph;
                    var group = frame.Nodes.Where(IsPlaced).Select(n => GetVariable(variables, n, isX, offset, frameNode, options, context)).ToList();
                    group.AddRange(new ValidNodeGraph(graph, frameNode).ValidNodes.Select(n => GetVariable(variables, n, isX, offset, frameNode, options, context)));
                    groups.Add(group);
                    edges.AddRange(frame.Edges.OfType<TerminalEdge>());
                }
                edges.AddRange(graph.Edges.OfType<TerminalEdge>());
            }

            var separations = new List<Separation>();
            foreach (var group in groups)
            {
                for (int i = 0; i < group.Count; i++)
                {
                    for (int j = i + 1; j < group.Count; j++)
                    {
                        AddSeparation(separations, group[i], group[j], options);
                    }
                }
            }

            var alignments = new List<Tuple<Variable, double, Variable, double>>();
            foreach (var edge in edges.Where(e => straightEdges.Contains(e.Identifier)))
            {
                Variable source, destination;
                if (variables.TryGetValue(edge.Source, out source) && variables.TryGetValue(edge.Destination, out destination)
                    && !ReferenceEquals(source, destination))
                {
                    double sourceOffset = isX ? edge.SourceTerminal.Offset.X : edge.SourceTerminal.Offset.Y;
                    double destinationOffset = isX ? edge.DestinationTerminal.Offset.X : edge.DestinationTerminal.Offset.Y;
                    alignments.Add(Tuple.Create(source, sourceOffset, destination, destinationOffset));
                }
            }

            int gridSize = Math.Max(1, ((frames.FirstOrDefault() ?? graph)?.GridSize) ?? 1);
            Push(variables.Values.ToList(), separations, alignments, gridSize);

            foreach (var variable in variables.Values)
            {
                if (variable.Value != variable.Start)
                {
                    variable.Extractor.UpdateValue(variable.Value - variable.Inset);
                }
            }
        }

        // A label folded into its node (NodeLabelCollapseHelper) moves with it, so it is not placed on its own.
        private static bool IsPlaced(INode node)
        {
            var terminalNode = node as TerminalNode;
            if (terminalNode == null || !terminalNode.IsLabelNode)
            {
                return true;
            }
            var host = terminalNode.PairingInfo.First(p => p.Method == PairingMethod.LabelPairing).GetTheOtherPairedNode(terminalNode);
            return !host.Bounds.Contains(terminalNode.Bounds);
        }

        private static Variable GetVariable(Dictionary<INode, Variable> variables, INode node, bool isX, int offset, SimpleNestedGraph frame, ConstrainedSolverOptions options, StagingAutoLayoutContext context)
        {
            Variable variable;
            if (!variables.TryGetValue(node, out variable))
            {
                ValueExtractor extractor = isX
                    ? (ValueExtractor)new ValueExtractorX(node, offset, frame, options, context)
                    : new ValueExtractorY(node, offset, frame, options, context);
                variable = new Variable(node, extractor, node is TerminalBorderNode ? 0 : offset, IsFixed(node, isX));
                variables.Add(node, variable);
            }
            return variable;
        }

        // A border node moves only along its border: across the axis of its side it is held.
        private static bool IsFixed(INode node, bool isX)
        {
            var borderNode = node as TerminalBorderNode;
            if (borderNode == null)
            {
                return false;
            }
            bool onVerticalSide = borderNode.Affinity == BorderAffinity.Left || borderNode.Affinity == BorderAffinity.Right;
            bool onHorizontalSide = borderNode.Affinity == BorderAffinity.Top || borderNode.Affinity == BorderAffinity.Bottom;
            return isX ? onVerticalSide : onHorizontalSide;
        }

        private static void AddSeparation(List<Separation> separations, Variable first, Variable second, ConstrainedSolverOptions options)
        {
            if (ReferenceEquals(first, second) || !first.Extractor.InOverlappingRange(second.Extractor))
            {
                return;
            }
            // The gap the two had before the layout decides their order; overlapping nodes get no constraint.
            double gapAfterFirst = second.Extractor.GetOriginalMinMaxDiff(first.Extractor);
            double gapAfterSecond = first.Extractor.GetOriginalMinMaxDiff(second.Extractor);
            if (gapAfterFirst >= 0)
            {
                separations.Add(new Separation(first, second, Math.Max(gapAfterFirst, first.Extractor.MinSeparation)));
            }
            else if (gapAfterSecond >= 0)
            {
                separations.Add(new Separation(second, first, Math.Max(gapAfterSecond, first.Extractor.MinSeparation)));
            }
        }

        private static void Push(List<Variable> variables, List<Separation> separations, List<Tuple<Variable, double, Variable, double>> alignments, int gridSize)
        {
            // Each pass can only move nodes forward; a bound on the passes stops a set of straight edges that can't all
            // be met from pushing for ever.
            int maximumPasses = (variables.Count + alignments.Count + 1) * 4;
            for (int pass = 0; pass < maximumPasses; pass++)
            {
                bool changed = false;
                foreach (var separation in separations.OrderBy(s => s.Before.Value))
                {
                    double required = separation.Before.Value + separation.Before.Extractor.Size + separation.Gap;
                    changed |= separation.After.MoveTo(required, gridSize);
                }
                foreach (var alignment in alignments)
                {
                    double source = alignment.Item1.Value + alignment.Item2;
                    double destination = alignment.Item3.Value + alignment.Item4;
                    if (source < destination)
                    {
                        changed |= alignment.Item1.MoveTo(destination - alignment.Item2, 1);
                    }
                    else if (destination < source)
                    {
                        changed |= alignment.Item3.MoveTo(source - alignment.Item4, 1);
                    }
                }
                if (!changed)
                {
                    return;
                }
            }
        }

        private sealed class Variable
        {
            public Variable(INode node, ValueExtractor extractor, double inset, bool isFixed)
            {
                Node = node;
                Extractor = extractor;
                Inset = inset;
                IsFixed = isFixed;
                Start = extractor.ValueMin;
                Value = Start;
            }

            public INode Node { get; }

            public ValueExtractor Extractor { get; }

            public double Inset { get; }

            public bool IsFixed { get; }

            public double Start { get; }

            public double Value { get; private set; }

            // Moves forward to at least the value (on the grid); nodes never move back, and held nodes not at all.
            public bool MoveTo(double value, int gridSize)
            {
                if (IsFixed || value <= Value + 1e-6)
                {
                    return false;
                }
                Value = DiagramConstants.CeilToGrid((float)(value - Inset), gridSize) + Inset;
                return true;
            }
        }

        private sealed class Separation
        {
            public Separation(Variable before, Variable after, double gap)
            {
                Before = before;
                After = after;
                Gap = gap;
            }

            public Variable Before { get; }

            public Variable After { get; }

            public double Gap { get; }
        }
    }
}
