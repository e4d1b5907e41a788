using System;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

// Written new: no part of this generation declares it. 309's debugging tool shows the control of a probe or breakpoint
// on a wire with it (DebuggingToolViewModel.CreateWireProbeOrBreakpointAdorner), as its node adorner shows it on a node.
namespace NationalInstruments.Design
{
    /// <summary>
    /// Shows the control of a flag (a probe or breakpoint) on a wire: the control stands with its top-left corner on the
    /// point of the wire nearest to the flag's position (where it was placed on the diagram), or on the middle of the
    /// wire's first segment while the flag has no position.
    /// </summary>
    public class ManhattanWireFlagAdorner : ContentAdorner
    {
        /// <summary>Initializes a new instance of the <see cref="ManhattanWireFlagAdorner"/> class.</summary>
        /// <param name="wireControl">The visual of the flagged wire.</param>
        /// <param name="flagControl">The control that shows the flag.</param>
        /// <param name="flag">The flag.</param>
        public ManhattanWireFlagAdorner(WireControl wireControl, FrameworkElement flagControl, DiagramFlag flag)
            : base(wireControl, flagControl)
        {
            WireControl = wireControl;
            FlagControl = flagControl;
            Flag = flag;
        }

        /// <summary>Gets the visual of the flagged wire.</summary>
        public WireControl WireControl { get; }

        /// <summary>Gets the control that shows the flag.</summary>
        public FrameworkElement FlagControl { get; }

        /// <summary>Gets the flag.</summary>
        public DiagramFlag Flag { get; }

        /// <summary>Gets the point of the wire the flag's control stands on, in the wire control's coordinates (the
        /// control's origin when the wire has no segment).</summary>
        public SMPoint AnchorPoint
        {
            get
            {
                var segments = WireControl.Wire?.Segments.ToList();
                if (segments == null || segments.Count == 0)
                {
                    return SMPoint.Empty;
                }
                var position = Flag?.Position ?? SMPoint.InvalidSMPoint;
                SMPoint anchor;
                if (position.IsInvalid)
                {
                    var first = segments[0];
                    anchor = new SMPoint((first.FirstJoint.Point.X + first.SecondJoint.Point.X) / 2, (first.FirstJoint.Point.Y + first.SecondJoint.Point.Y) / 2);
                }
                else
                {
                    anchor = segments.Select(segment => NearestPointOnSegment(segment, position))
                        .OrderBy(point => Math.Pow(point.X - position.X, 2) + Math.Pow(point.Y - position.Y, 2)).First();
                }
                var offset = WireControl.Offset;
                return anchor.OffsetBy(-offset.X, -offset.Y);
            }
        }

        /// <inheritdoc />
        protected override Size MeasureOverride(Size availableSize)
        {
            FlagControl.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return FlagControl.DesiredSize;
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            FlagControl.Arrange(new Rect(AnchorPoint, FlagControl.DesiredSize));
            return finalSize;
        }

        private static SMPoint NearestPointOnSegment(WireSegment segment, SMPoint point)
        {
            var start = segment.FirstJoint.Point;
            var end = segment.SecondJoint.Point;
            double dx = end.X - start.X, dy = end.Y - start.Y;
            var lengthSquared = (dx * dx) + (dy * dy);
            var t = lengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, (((point.X - start.X) * dx) + ((point.Y - start.Y) * dy)) / lengthSquared));
            return new SMPoint(start.X + (t * dx), start.Y + (t * dy));
        }
    }
}
