using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

// Written new (declared in no part): the two adorners a dataflow diagram control puts on a wire while execution is
// highlighted (381's DataflowDiagramControl hands them to 309's DebuggingToolViewModel.HighlightWire): the value that
// flowed through the wire, and a mark that moves along the wire from its source to its sinks.
namespace NationalInstruments.Design
{
    /// <summary>
    /// An adorner that shows, beside the source end of a wire, the value that flowed through it.
    /// </summary>
    public class ManhattanWireExecutionValueAdorner : Adorner
    {
        private const double Padding = 2;
        private string _text;

        /// <summary>Initializes a new instance of the <see cref="ManhattanWireExecutionValueAdorner"/> class.</summary>
        /// <param name="wireControl">The wire's visual.</param>
        public ManhattanWireExecutionValueAdorner(WireControl wireControl)
            : base(wireControl)
        {
            WireControl = wireControl;
        }

        /// <summary>Gets the wire's visual.</summary>
        protected WireControl WireControl { get; }

        /// <summary>Gets or sets the value's text; the adorner is drawn again when it changes.</summary>
        public string Text
        {
            get { return _text; }
            set
            {
                if (_text != value)
                {
                    _text = value;
                    InvalidateVisual();
                }
            }
        }

        /// <inheritdoc />
        protected override void OnRender(DrawingContext drawingContext)
        {
            var source = ManhattanWireExecutionHighlightAdorner.GetSourceJoint(WireControl.Wire);
            if (string.IsNullOrEmpty(Text) || source == null)
            {
                return;
            }
            var text = new FormattedText(Text, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                new Typeface(SystemFonts.MessageFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
                SystemFonts.MessageFontSize, SystemColors.InfoTextBrush);
            var offset = WireControl.Offset;
            var origin = new Point(source.Location.X - offset.X + Padding, source.Location.Y - offset.Y - text.Height - Padding);
            var box = new Rect(origin.X - Padding, origin.Y - Padding, text.Width + 2 * Padding, text.Height + 2 * Padding);
            drawingContext.DrawRectangle(SystemColors.InfoBrush, new Pen(SystemColors.ControlDarkBrush, 1), box);
            drawingContext.DrawText(text, origin);
        }
    }

    /// <summary>
    /// An adorner that draws a mark on each route of a wire from its source to a sink, at the fraction of the route's
    /// length that <see cref="WireLocationProperty"/> gives (0 at the source, 1 at the sink); animating it moves the
    /// marks along the wire.
    /// </summary>
    public class ManhattanWireExecutionHighlightAdorner : Adorner
    {
        /// <summary>The fraction of each route the marks stand at, from 0 (the source) to 1 (the sinks).</summary>
        public static readonly DependencyProperty WireLocationProperty = DependencyProperty.Register(
            nameof(WireLocation),
            typeof(double),
            typeof(ManhattanWireExecutionHighlightAdorner),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        private const double MarkRadius = 3;
        private static readonly Duration DefaultDuration = new Duration(TimeSpan.FromMilliseconds(500));

        /// <summary>Initializes a new instance of the <see cref="ManhattanWireExecutionHighlightAdorner"/> class.</summary>
        /// <param name="wireControl">The wire's visual.</param>
        public ManhattanWireExecutionHighlightAdorner(WireControl wireControl)
            : base(wireControl)
        {
            WireControl = wireControl;
        }

        /// <summary>Gets the wire's visual.</summary>
        protected WireControl WireControl { get; }

        /// <summary>Gets or sets the fraction of each route the marks stand at (<see cref="WireLocationProperty"/>).</summary>
        public double WireLocation
        {
            get { return (double)GetValue(WireLocationProperty); }
            set { SetValue(WireLocationProperty, value); }
        }

        /// <summary>
        /// Creates the animation of <see cref="WireLocationProperty"/> that moves the marks once from the source to the
        /// sinks.
        /// </summary>
        /// <returns>The animation.</returns>
        public AnimationTimeline CreateDefaultAnimation()
        {
            return new DoubleAnimation(0.0, 1.0, DefaultDuration);
        }

        /// <inheritdoc />
        protected override void OnRender(DrawingContext drawingContext)
        {
            var wire = WireControl.Wire;
            var source = GetSourceJoint(wire);
            if (source == null)
            {
                return;
            }
            var offset = WireControl.Offset;
            var sinks = wire.Terminals.Where(terminal => terminal.Direction == Direction.Output).Select(terminal => terminal.Joint);
            foreach (var sink in sinks.Where(joint => joint != null && joint != source))
            {
                var route = WirePath.GetWirePath(source, sink).BendPoints;
                if (route.Count > 0)
                {
                    var point = PointAlong(route, WireLocation);
                    drawingContext.DrawEllipse(SystemColors.HighlightBrush, null, new Point(point.X - offset.X, point.Y - offset.Y), MarkRadius, MarkRadius);
                }
            }
        }

        /// <summary>Gets the joint at a wire's source end (where the node's output it is wired to feeds it).</summary>
        /// <param name="wire">The wire.</param>
        /// <returns>The joint, or null when the wire has no source end.</returns>
        internal static WireJoint GetSourceJoint(Wire wire)
        {
            return wire?.SourceTerminal?.Joint;
        }

        private static SMPoint PointAlong(IReadOnlyList<SMPoint> route, double fraction)
        {
            var lengths = route.Zip(route.Skip(1), (from, to) => Math.Abs(to.X - from.X) + Math.Abs(to.Y - from.Y)).ToList();
            var remaining = lengths.Sum() * Math.Max(0.0, Math.Min(1.0, fraction));
            for (int i = 0; i < lengths.Count; ++i)
            {
                if (remaining <= lengths[i] && lengths[i] > 0)
                {
                    var ratio = remaining / lengths[i];
                    return new SMPoint(route[i].X + (route[i + 1].X - route[i].X) * ratio, route[i].Y + (route[i + 1].Y - route[i].Y) * ratio);
                }
                remaining -= lengths[i];
            }
            return route[route.Count - 1];
        }
    }
}
