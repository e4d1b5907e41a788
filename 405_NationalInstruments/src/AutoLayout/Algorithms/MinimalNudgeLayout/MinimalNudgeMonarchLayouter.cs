using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.AutoLayout.Algorithms.MinimalNudgeLayout.LPSolver;
using NationalInstruments.AutoLayout.MinimalNudgeLayout.LPSolver;
using NationalInstruments.Core;

// The minimal nudge layouter (206's cache exports it as "MinimalNudgeMonarchLayouter") and the helpers its solvers
// call: written from ConstrainedLayoutAlgorithm, MonarchGlpSolverAlgorithm, the hybrid layouter and 133's user, as no
// part held them.
namespace NationalInstruments.AutoLayout.Algorithms.MinimalNudgeLayout
{
    /// <summary>
    /// Moves the nodes of a diagram as little as it can so that they keep their separations after an edit (a node
    /// grew or was dropped in), keeping straight wires straight.
    /// </summary>
    [Export(typeof(IAutoLayouter))]
    [AutoLayouterMetadata("MinimalNudgeMonarchLayouter", 0, LayouterDescriptions.DiagramLayout)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MinimalNudgeMonarchLayouter : AutoLayouterBase
    {
        /// <summary>
        /// Gets the options of the layout.
        /// </summary>
        public MinimalNudgeMonarchLayouterOptions AlgorithmOptions => Options as MinimalNudgeMonarchLayouterOptions;

        /// <inheritdoc />
        public override IAutoLayouterOptions DefaultOptions => new MinimalNudgeMonarchLayouterOptions();

        /// <inheritdoc />
        protected override IAutoLayouterOptions InitializeLayouter()
        {
            return Options as MinimalNudgeMonarchLayouterOptions ?? DefaultOptions;
        }

        /// <inheritdoc />
        protected override IAutoLayoutAlgorithm CreateAlgorithm()
        {
            // The linear program goes to the native GLPK solver when asked; the managed solver needs no native code.
            if (AlgorithmOptions?.UseGlpkSolver == true)
            {
                return new MonarchGlpSolverAlgorithm();
            }
            return new SimplexLayoutAlgorithm();
        }
    }

    /// <summary>
    /// The options of the <see cref="MinimalNudgeMonarchLayouter"/>.
    /// </summary>
    public class MinimalNudgeMonarchLayouterOptions : BaseAutoLayouterOptions
    {
        /// <summary>
        /// Gets or sets whether the layout's linear program is solved by the native GLPK library
        /// (<see cref="MonarchGlpSolverAlgorithm"/>) rather than the managed solver (<see cref="SimplexLayoutAlgorithm"/>).
        /// </summary>
        public bool UseGlpkSolver { get; set; }

        /// <inheritdoc />
        public override bool SetOption(string name, string value)
        {
            if (name == nameof(UseGlpkSolver))
            {
                bool useGlpk;
                if (bool.TryParse(value, out useGlpk))
                {
                    UseGlpkSolver = useGlpk;
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Bounds helpers of the minimal nudge solvers.
    /// </summary>
    public static class MinimalNudgeHelper
    {
        /// <summary>
        /// Gets the bounds <paramref name="node"/> had before the layout: its target bounds in
        /// <paramref name="context"/>, else its current bounds.
        /// </summary>
        public static SMRect GetOriginalBounds(INode node, StagingAutoLayoutContext context)
        {
            SMRect bounds;
            if (context != null && context.TryGetTargetBounds(node.Identifier, out bounds))
            {
                return bounds;
            }
            return node.Bounds;
        }

        /// <summary>
        /// Grows <paramref name="container"/> so that its inner area holds the content of its frames (frames in
        /// sequence add up along their order); it never shrinks.
        /// </summary>
        public static void SetStructureBoundsForCleanedGraphs(ContainerNode container)
        {
            double innerWidth = 0;
            double innerHeight = 0;
            foreach (var frame in container.NestedGraphs)
            {
                double right = frame.Nodes.Count == 0 ? 0 : frame.Nodes.Max(n => (double)n.Bounds.Right);
                double bottom = frame.Nodes.Count == 0 ? 0 : frame.Nodes.Max(n => (double)n.Bounds.Bottom);
                switch (container.DiagramOrder)
                {
                    case DiagramOrder.Horizontal:
                        innerWidth += right;
                        innerHeight = Math.Max(innerHeight, bottom);
                        break;
                    case DiagramOrder.Vertical:
                        innerWidth = Math.Max(innerWidth, right);
                        innerHeight += bottom;
                        break;
                    default:
                        innerWidth = Math.Max(innerWidth, right);
                        innerHeight = Math.Max(innerHeight, bottom);
                        break;
                }
            }
            int gridSize = (container.ParentGraph as SimpleGraph)?.GridSize ?? 1;
            var inset = container.Inset;
            double width = Math.Max(container.Bounds.Width, Math.Max(container.MinimumSize.Width,
                DiagramConstants.CeilToGrid((float)(innerWidth + inset.Left + inset.Right), gridSize)));
            double height = Math.Max(container.Bounds.Height, Math.Max(container.MinimumSize.Height,
                DiagramConstants.CeilToGrid((float)(innerHeight + inset.Top + inset.Bottom), gridSize)));
            container.Bounds = new SMRect(container.Bounds.X, container.Bounds.Y, width, height);
        }

        /// <summary>
        /// Puts each border node of <paramref name="container"/> back on the border its affinity names (border nodes
        /// are placed relative to the container's top left: the left border is x = 0, the right one x = width less
        /// the node's width).
        /// </summary>
        public static void MoveBorderNodesToStructureBorder(ContainerNode container)
        {
            var size = container.Bounds;
            foreach (var borderNode in container.CommonDiagramGraph.Nodes.OfType<TerminalBorderNode>())
            {
                var bounds = borderNode.Bounds;
                double x = bounds.X;
                double y = bounds.Y;
                switch (borderNode.Affinity)
                {
                    case BorderAffinity.Left:
                        x = 0;
                        break;
                    case BorderAffinity.Right:
                        x = size.Width - bounds.Width;
                        break;
                    case BorderAffinity.Top:
                        y = 0;
                        break;
                    case BorderAffinity.Bottom:
                        y = size.Height - bounds.Height;
                        break;
                }
                // A node along a side stays within the container's length of that side.
                if (borderNode.Affinity == BorderAffinity.Left || borderNode.Affinity == BorderAffinity.Right)
                {
                    y = Math.Max(0, Math.Min(y, size.Height - bounds.Height));
                }
                else if (borderNode.Affinity == BorderAffinity.Top || borderNode.Affinity == BorderAffinity.Bottom)
                {
                    x = Math.Max(0, Math.Min(x, size.Width - bounds.Width));
                }
                borderNode.Bounds = new SMRect(x, y, bounds.Width, bounds.Height);
            }
        }
    }

    /// <summary>
    /// Folds the labels of nodes into their nodes for a layout, so that a node and its label move as one, and
    /// unfolds them after it.
    /// </summary>
    public class NodeLabelCollapseHelper
    {
        private readonly List<CollapsedLabel> _collapsed = new List<CollapsedLabel>();

        /// <summary>
        /// Grows each of <paramref name="nodes"/> that has its label among them to the union of the two.
        /// </summary>
        public void CollapseNodeLabels(IEnumerable<INode> nodes)
        {
            var nodeList = nodes.ToList();
            foreach (var node in nodeList.OfType<TerminalNode>())
            {
                var label = node.AttachedLabel;
                if (label == null || !nodeList.Contains(label))
                {
                    continue;
                }
                var union = SMRect.Union(node.Bounds, label.Bounds);
                _collapsed.Add(new CollapsedLabel(node, label, node.Bounds, label.Bounds, union));
                node.Bounds = union;
            }
        }

        /// <summary>
        /// Gives the collapsed nodes back their own size and puts their labels where they were relative to them.
        /// </summary>
        public void ExpandNodeLabels()
        {
            foreach (var collapsed in _collapsed)
            {
                var moved = collapsed.Node.Bounds;
                float dx = moved.X - collapsed.Union.X;
                float dy = moved.Y - collapsed.Union.Y;
                collapsed.Node.Bounds = collapsed.NodeBounds.Offseted(dx, dy);
                collapsed.Label.Bounds = collapsed.LabelBounds.Offseted(dx, dy);
            }
            _collapsed.Clear();
        }

        private sealed class CollapsedLabel
        {
            public CollapsedLabel(TerminalNode node, TerminalNode label, SMRect nodeBounds, SMRect labelBounds, SMRect union)
            {
                Node = node;
                Label = label;
                NodeBounds = nodeBounds;
                LabelBounds = labelBounds;
                Union = union;
            }

            public TerminalNode Node { get; }

            public TerminalNode Label { get; }

            public SMRect NodeBounds { get; }

            public SMRect LabelBounds { get; }

            public SMRect Union { get; }
        }
    }
}
