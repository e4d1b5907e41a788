/*
 * Reads and writes one axis of a node's bounds for the constrained layout solver: ValueExtractorX
 * maps a rectangle to its left/right span and ValueExtractorY to its top/bottom span, and each
 * uses the other axis as the orthogonal span. The constructor fixes the node's original bounds
 * from the staging layout context, or takes its current bounds when none are found. The solver
 * then reads current values and sizes, compares separations through the GetOriginal*Diff methods,
 * tests orthogonal overlap, and writes a solved coordinate back through UpdateValue.
 */
using System;
using System.Diagnostics;
using NationalInstruments.Core;

namespace NationalInstruments.AutoLayout.MinimalNudgeLayout.LPSolver
{
    /// <summary>
    /// Extracts values from nodes to help generate CS and constraints.
    /// </summary>
    [DebuggerDisplay("OriginalBounds: {OriginalBounds}, MinValue: {ValueMin}, MaxValue: {ValueMax}")]
    internal abstract class ValueExtractor
    {
        private readonly INode _node;
        private readonly ConstrainedSolverOptions _solverOptions;
        /// <summary>
        /// Source of the target bounds and model mapping that the constructor and
        /// OffsetOriginalFrameIfRequired consult.
        /// </summary>
        private readonly StagingAutoLayoutContext _layoutContext;
        private readonly bool _originalBoundsInitialized;
        /// <summary>
        /// True only when the layout context held target bounds for this node; the diff methods use
        /// it to decide between original and current separations.
        /// </summary>
        private readonly bool _originalBoundsFound;
        private readonly SMRect _originalBounds;
        private readonly bool _isExtractingXValue;
        /// <summary>
        /// Added to ValueMin and ValueMax but not to Size; it is zero for any TerminalBorderNode.
        /// </summary>
        private readonly float _inset;
        /// <summary>
        /// Frame being solved; null means the top-level graph, and then every node counts as
        /// belonging to it.
        /// </summary>
        private readonly SimpleNestedGraph _currentFrame;

        /// <summary>
        /// Returns the (min, max) span of a rectangle along the extracted axis.
        /// </summary>
        internal abstract Tuple<double, double> GetMinMaxValues(SMRect bounds);
        /// <summary>
        /// Returns the (min, max) span on the axis perpendicular to the extracted one, which is
        /// used for overlap tests.
        /// </summary>
        internal abstract Tuple<double, double> GetMinMaxOrthogonalValues(SMRect bounds);

        private SMRect OriginalBounds
        {
            get { return _originalBounds; }
        }

        internal double OriginalValueMin
        {
            get { return GetMinMaxValues(OriginalBounds).Item1; }
        }

        internal double OriginalValueMax
        {
            get { return GetMinMaxValues(OriginalBounds).Item2; }
        }

        private SMRect NodeBounds
        {
            get
            {
                // Nodes of the current diagram report their real bounds; the later cases apply
                // only to sequence border nodes seen from a frame other than their main diagram.
                if (DoesNodeBelongToCurrentDiagram())
                {
                    return _node.Bounds;
                }

                var parentStructure = _currentFrame.ParentNode as ContainerNode;
                if (parentStructure == null)
                {
                    return _node.Bounds;
                }

                // When the frames are laid out side by side, the coordinate along that axis is
                // zeroed, so a border node seen from another frame starts at that frame's origin
                // (X for Horizontal, Y for Vertical).
                if (_isExtractingXValue && parentStructure.DiagramOrder == DiagramOrder.Horizontal)
                {
                    return new SMRect(0, _node.Bounds.Y, _node.Bounds.Width, _node.Bounds.Height);
                }

                if (!_isExtractingXValue && parentStructure.DiagramOrder == DiagramOrder.Vertical)
                {
                    return new SMRect(_node.Bounds.X, 0, _node.Bounds.Width, _node.Bounds.Height);
                }

                return _node.Bounds;
            }
        }

        internal bool OriginalBoundsFound
        {
            get { return _originalBoundsFound; }
        }

        /// <summary>
        /// Measured on the possibly adjusted current bounds and without the inset, e.g. Left 40 and
        /// Right 70 give 30.
        /// </summary>
        internal double Size
        {
            get
            {
                var minMax = GetMinMaxValues(NodeBounds);
                return minMax.Item2 - minMax.Item1;
            }
        }

        internal double OriginalSize
        {
            get { return OriginalValueMax - OriginalValueMin; }
        }

        /// <summary>
        /// Example: with Left 40 and an inset of 5, ValueMin is 45; the inset shifts both edges
        /// equally.
        /// </summary>
        internal double ValueMin
        {
            get { return GetMinMaxValues(NodeBounds).Item1 + _inset; }
        }

        internal double ValueMax
        {
            get { return GetMinMaxValues(NodeBounds).Item2 + _inset; }
        }

        /// <summary>
        /// Defaults from ConstrainedSolverOptions are 10 for X and 5 for Y.
        /// </summary>
        internal double MinSeparation
        {
            get { return _isExtractingXValue ? _solverOptions.MinXSeparation : _solverOptions.MinYSeparation; }
        }

        protected ValueExtractor(INode node, bool isExtractingXValue, float inset, SimpleNestedGraph currentFrame, ConstrainedSolverOptions solverOptions, StagingAutoLayoutContext layoutContext)
        {
            _node = node;
            _solverOptions = solverOptions;
            _layoutContext = layoutContext;

            _isExtractingXValue = isExtractingXValue;
            // Border nodes sit on the structure edge, so they take no inset.
            _inset = node is TerminalBorderNode ? 0 : inset;
            _currentFrame = currentFrame;

            if (!_originalBoundsInitialized)
            {
                _originalBoundsInitialized = true;
                if (_node != null)
                {
                    // A missing target leaves _originalBoundsFound false, and the current bounds
                    // then stand as the original.
                    _originalBoundsFound = _layoutContext.TryGetTargetBounds(_node.Identifier, out _originalBounds);
                    _originalBounds = _originalBoundsFound ? OffsetOriginalFrameIfRequired() : NodeBounds;
                }
            }
        }

        /// <summary>
        /// Shifts the original bounds of a sibling border node seen from a frame other than its
        /// SecondDiagram by the extent of the frame whose bounds are looked up. Example: a frame
        /// width of 200 moves an original X of 30 to 230.
        /// </summary>
        private SMRect OffsetOriginalFrameIfRequired()
        {
            // offset the second frame of a terminal border node from a previous layout
            var borderNode = _node as TerminalSequenceSiblingBorderNode;
            if (_currentFrame == null || borderNode == null || ReferenceEquals(borderNode.SecondDiagram, _currentFrame))
            {
                return _originalBounds;
            }
            var parentStructure = _currentFrame != null ? _currentFrame.ParentNode as ContainerNode : null;
            if (parentStructure == null || parentStructure.DiagramOrder == DiagramOrder.Unspecified)
            {
                return _originalBounds;
            }
            // skip offsetting in orthogonal direction
            var extractingXOnHorizontalDiagram = parentStructure.DiagramOrder == DiagramOrder.Horizontal;
            // Continues only when the extracted axis runs along the diagram order: X for
            // Horizontal, Y for any other specified order.
            if (_isExtractingXValue != extractingXOnHorizontalDiagram)
            {
                return _originalBounds;
            }
            if (!_layoutContext.IsMappedFromSourceModel(parentStructure.Identifier))
            {
                return _originalBounds;
            }
            SMRect firstFrame;
            // try get bounds of first frame
            if (!_layoutContext.TryGetTargetBounds(parentStructure.Identifier, borderNode.SecondDiagram.DiagramId, out firstFrame))
            {
                return _originalBounds;
            }

            // Only the extracted axis is offset, by the frame's width for X or its height for Y.
            var offset = _isExtractingXValue ? new SMPoint(firstFrame.Width, 0) : new SMPoint(0, firstFrame.Height);
            return _originalBounds.Offseted(offset);
        }

        /// <summary>
        /// Writes a solved coordinate into the extracted axis and keeps the other axis and the
        /// size. Nodes owned by another frame are left unchanged, so each border node is moved only
        /// by its main diagram.
        /// </summary>
        internal void UpdateValue(double value)
        {
            if (DoesNodeBelongToCurrentDiagram())
            {
                var locX = _isExtractingXValue ? value : NodeBounds.X;
                var locY = _isExtractingXValue ? NodeBounds.Y : value;
                _node.Bounds = new SMRect(locX, locY, NodeBounds.Width, NodeBounds.Height);
            }
        }

        private bool DoesNodeBelongToCurrentDiagram()
        {
            var borderNode = _node as TerminalSequenceBorderNode;
            // Ordinary nodes and a null frame always count as belonging; a sequence border node
            // belongs only to its MainDiagram.
            return _currentFrame == null || borderNode == null || ReferenceEquals(borderNode.MainDiagram, _currentFrame);
        }

        internal Tuple<double, double> GetMinMaxValues(SMPoint point)
        {
            // A zero-size rectangle at the point, so both returned values equal the point's
            // coordinate on the axis.
            return GetMinMaxValues(new SMRect(point, new SMSize(0, 0)));
        }

        /// <summary>
        /// Compares this node's orthogonal span with the other node's current orthogonal span.
        /// </summary>
        internal bool InOverlappingRange(ValueExtractor other)
        {
            var orthoMinMax = GetMinMaxOrthogonalValues(other.NodeBounds);
            return InOverlappingRange(orthoMinMax.Item1, orthoMinMax.Item2);
        }

        internal bool InOverlappingRange(double rangeMin, double rangeMax)
        {
            var orthoMinMax = GetMinMaxOrthogonalValues(NodeBounds);
            // Inclusive overlap test: spans 10..20 and 20..30 touch at 20 and count as
            // overlapping.
            return !(orthoMinMax.Item2 < rangeMin || orthoMinMax.Item1 > rangeMax);
        }

        // between self's min and other's min
        internal double GetOriginalMinMinDiff(ValueExtractor other)
        {
            if (other == null)
            {
                // With no other node, the original min itself is returned as the separation
                // measured from zero.
                return GetMinMaxValues(OriginalBounds).Item1;
            }
            // Original separations are used when both or neither node has target bounds (for
            // neither, both originals are the bounds captured at construction), or when the node
            // that lacks them lies strictly between the other's current and original edge;
            // otherwise current values including inset are used.
            if (_originalBoundsFound == other._originalBoundsFound ||
                 (_originalBoundsFound ? IsMinAcrossValues(other.ValueMin) : other.IsMinAcrossValues(ValueMin)))
            {
                // similar relative positions
                return OriginalValueMin - other.OriginalValueMin;
            }
            return ValueMin - other.ValueMin;
        }

        // between self's min and other's max 
        internal double GetOriginalMinMaxDiff(ValueExtractor other)
        {
            // Same rule as the min-min case, testing self's min against the other's max edge.
            if (_originalBoundsFound == other._originalBoundsFound ||
                 (_originalBoundsFound ? IsMinAcrossValues(other.ValueMax) : other.IsMaxAcrossValues(ValueMin)))
            {
                // similar relative positions
                return OriginalValueMin - other.OriginalValueMax;
            }
            return ValueMin - other.ValueMax;
        }

        // between self's max and other's max
        internal double GetOriginalMaxMaxDiff(ValueExtractor other)
        {
            // Same rule, comparing max edges on both sides.
            if (_originalBoundsFound == other._originalBoundsFound ||
                 (_originalBoundsFound ? IsMaxAcrossValues(other.ValueMax) : other.IsMaxAcrossValues(ValueMax)))
            {
                // similar relative positions
                return OriginalValueMax - other.OriginalValueMax;
            }
            return ValueMax - other.ValueMax;
        }

        /// <summary>
        /// Tells whether a value falls strictly between this node's current min and its original
        /// min, i.e. whether the node has moved past it.
        /// </summary>
        private bool IsMinAcrossValues(double value)
        {
            return IsAcrossValues(value, GetMinMaxValues(NodeBounds).Item1, GetMinMaxValues(OriginalBounds).Item1);
        }

        private bool IsMaxAcrossValues(double value)
        {
            return IsAcrossValues(value, GetMinMaxValues(NodeBounds).Item2, GetMinMaxValues(OriginalBounds).Item2);
        }

        private static bool IsAcrossValues(double value, double value1, double value2)
        {
            // Strict on both ends: with bounds 30 and 50, the value 40 is across but 30 and 50 are
            // not.
            return Math.Min(value1, value2) < value && value < Math.Max(value1, value2);
        }
    }

    /// <summary>
    /// Extracts an X value from a node.
    /// </summary>
    internal class ValueExtractorX : ValueExtractor
    {
        internal ValueExtractorX(INode node, float inset, SimpleNestedGraph currentFrame, ConstrainedSolverOptions solverOptions, StagingAutoLayoutContext layoutContext) :
            base(node, true, inset, currentFrame, solverOptions, layoutContext)
        {
        }

        internal override Tuple<double, double> GetMinMaxValues(SMRect bounds)
        {
            return new Tuple<double, double>(bounds.Left, bounds.Right);
        }

        internal override Tuple<double, double> GetMinMaxOrthogonalValues(SMRect bounds)
        {
            return new Tuple<double, double>(bounds.Top, bounds.Bottom);
        }
    }

    /// <summary>
    /// Extracts a Y value from a node.
    /// </summary>
    internal class ValueExtractorY : ValueExtractor
    {
        internal ValueExtractorY(INode node, float inset, SimpleNestedGraph currentFrame, ConstrainedSolverOptions solverOptions, StagingAutoLayoutContext layoutContext) :
            base(node, false, inset, currentFrame, solverOptions, layoutContext)
        {
        }

        internal override Tuple<double, double> GetMinMaxValues(SMRect bounds)
        {
            return new Tuple<double, double>(bounds.Top, bounds.Bottom);
        }

        internal override Tuple<double, double> GetMinMaxOrthogonalValues(SMRect bounds)
        {
            return new Tuple<double, double>(bounds.Left, bounds.Right);
        }
    }
}
