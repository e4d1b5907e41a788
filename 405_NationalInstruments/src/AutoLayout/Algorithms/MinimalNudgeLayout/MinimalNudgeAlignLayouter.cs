using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;

// Written new (declared in no part; the interactive auto layout service lays a diagram out with the layouter it names
// "MinimalNudgeAlignLayouter" and sets these options from these preferences): the alignment of two nodes a new wire joins.
namespace NationalInstruments.AutoLayout.Algorithms.MinimalNudgeLayout
{
    /// <summary>The user's choices of the alignment of nodes a new wire joins.</summary>
    public static class MinimalNudgeLayoutUserPreferences
    {
        /// <summary>Gets or sets whether the alignment only straightens the wire (moves the node across it).</summary>
        public static bool AutoAlignOnlyStraightenWire { get; set; } = true;

        /// <summary>Gets or sets whether only the node at the wire's end moves.</summary>
        public static bool AutoAlignOnlyConnectedNode { get; set; } = true;

        /// <summary>Gets or sets the widest horizontal distance between the two terminals that is still aligned.</summary>
        public static double AutoAlignConstantsMaximumX { get; set; } = 200;

        /// <summary>Gets or sets the longest move across the wire that is still made.</summary>
        public static double AutoAlignConstantsMaximumY { get; set; } = 50;

        /// <summary>Gets or sets the room kept free around the moved node.</summary>
        public static double FreeRadiusAroundNode { get; set; } = 10;

        /// <summary>Sets every choice back to its default (381's auto layout options reset them so).</summary>
        public static void ResetToDefaults()
        {
            AutoAlignOnlyStraightenWire = AutoAlignOnlyConnectedNode = true;
            AutoAlignConstantsMaximumX = 200;
            AutoAlignConstantsMaximumY = 50;
            FreeRadiusAroundNode = 10;
        }
    }

    /// <summary>The options of the <see cref="MinimalNudgeAlignLayouter"/>.</summary>
    public class MinimalNudgeAlignLayouterOptions : BaseAutoLayouterOptions
    {
        /// <summary>Gets or sets whether the alignment only straightens the wire.</summary>
        public bool AlignToStraightenWire { get; set; } = true;

        /// <summary>Gets or sets whether only the node at the wire's end moves (else the node at its start moves too,
        /// each half the way).</summary>
        public bool AlignOnlyConnectedNode { get; set; } = true;

        /// <summary>Gets or sets the widest horizontal distance between the two terminals that is still aligned.</summary>
        public double MaximumAllowedXToAlign { get; set; } = double.MaxValue;

        /// <summary>Gets or sets the longest move across the wire that is still made.</summary>
        public double MaximumAllowedYToAlign { get; set; } = double.MaxValue;

        /// <summary>Gets or sets the room that must stay free between a moved node and the others.</summary>
        public double MinimumDistanceBetweenNodes { get; set; }

        /// <inheritdoc />
        public override bool SetOption(string name, string value)
        {
            return false;
        }
    }

    /// <summary>
    /// Aligns the terminals of the pairs its context names (<see cref="StagingAutoLayoutContext.AlignedTerminalPairs"/>):
    /// the node of each pair's second terminal moves across the wire so that the two terminals line up and the wire between
    /// them is straight, when the move is within the options' limits and leaves the node clear of the others.
    /// </summary>
    [Export(typeof(IAutoLayouter))]
    [AutoLayouterMetadata("MinimalNudgeAlignLayouter", 0, LayouterDescriptions.Incremental)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MinimalNudgeAlignLayouter : AutoLayouterBase
    {
        /// <inheritdoc />
        public override IAutoLayouterOptions DefaultOptions => new MinimalNudgeAlignLayouterOptions();

        /// <inheritdoc />
        protected override IAutoLayouterOptions InitializeLayouter()
        {
            return Options as MinimalNudgeAlignLayouterOptions ?? DefaultOptions;
        }

        /// <inheritdoc />
        protected override IAutoLayoutAlgorithm CreateAlgorithm()
        {
            return new AlignAlgorithm();
        }

        private sealed class AlignAlgorithm : IAutoLayoutAlgorithm
        {
            private IAutoLayouter _layouter;

            public void InitializeAlgorithm(IAutoLayouter layouter)
            {
                _layouter = layouter;
            }

            public LayoutAlgorithmResult LayoutGraph()
            {
                var options = (MinimalNudgeAlignLayouterOptions)_layouter.Options;
                var result = LayoutAlgorithmResult.NoChange;
                foreach (var pair in _layouter.AutoLayoutContext.AlignedTerminalPairs)
                {
                    var fixedNode = pair.Key.ParentNode;
                    var movedNode = pair.Value.ParentNode;
                    if (fixedNode == null || movedNode == null || fixedNode == movedNode)
                    {
                        continue;
                    }
                    var fixedPoint = new SMPoint(fixedNode.Bounds.X + pair.Key.Offset.X, fixedNode.Bounds.Y + pair.Key.Offset.Y);
                    var movedPoint = new SMPoint(movedNode.Bounds.X + pair.Value.Offset.X, movedNode.Bounds.Y + pair.Value.Offset.Y);
                    var dy = fixedPoint.Y - movedPoint.Y;
                    if (dy == 0)
                    {
                        continue;
                    }
                    if (Math.Abs(fixedPoint.X - movedPoint.X) > options.MaximumAllowedXToAlign || Math.Abs(dy) > options.MaximumAllowedYToAlign)
                    {
                        return LayoutAlgorithmResult.Failed;
                    }
                    var fixedShift = options.AlignOnlyConnectedNode ? 0 : -dy / 2;
                    var movedShift = dy + fixedShift;
                    var newMoved = Shift(movedNode.Bounds, movedShift);
                    var newFixed = Shift(fixedNode.Bounds, fixedShift);
                    if (Collides(newMoved, movedNode, fixedNode, options.MinimumDistanceBetweenNodes)
                        || (fixedShift != 0 && Collides(newFixed, fixedNode, movedNode, options.MinimumDistanceBetweenNodes)))
                    {
                        return LayoutAlgorithmResult.Failed;
                    }
                    movedNode.Bounds = newMoved;
                    fixedNode.Bounds = newFixed;
                    result = LayoutAlgorithmResult.Success;
                }
                return result;
            }

            private static SMRect Shift(SMRect bounds, double dy)
            {
                return new SMRect(bounds.X, bounds.Y + dy, bounds.Width, bounds.Height);
            }

            private bool Collides(SMRect bounds, INode node, INode partner, double freeRadius)
            {
                var inflated = new SMRect(bounds.X - freeRadius, bounds.Y - freeRadius, bounds.Width + (2 * freeRadius), bounds.Height + (2 * freeRadius));
                return (node.ParentGraph?.Nodes ?? Enumerable.Empty<INode>())
                    .Where(other => other != node && other != partner)
                    .Any(other => inflated.IntersectsWith(other.Bounds));
            }
        }
    }
}
