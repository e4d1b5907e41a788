using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (309's wire segment context palette drops an item onto the segment under the mouse and inserts it into the
    // wire): the view model of one segment of a wire, the segment near the mouse, and the insertion of a node into a wire.

    /// <summary>
    /// The view model of one segment of a wire.
    /// </summary>
    public class WireSegmentViewModel : ViewModelBase
    {
        /// <summary>Initializes a new instance of the <see cref="WireSegmentViewModel"/> class.</summary>
        /// <param name="segment">The segment.</param>
        public WireSegmentViewModel(WireSegment segment)
            : base(segment)
        {
            Segment = segment;
        }

        /// <summary>Gets the segment.</summary>
        public WireSegment Segment { get; }
    }

    public partial class WireViewModel
    {
        /// <summary>How far from a segment the mouse may be for the segment to count as under it.</summary>
        private const double NearSegmentDistance = 4;

        /// <summary>Gets the segment of the wire under the mouse (within a few units of it), or null.</summary>
        public WireSegment MouseNearSegment
        {
            get
            {
                var wireControl = View.AsUIElement as WireControl;
                var wire = Wire;
                if (wireControl == null || wire == null)
                {
                    return null;
                }
                // A point of the control plus the control's offset is the point of the wire's diagram.
                var inControl = UIPosition.GetCurrentMousePosition(View).GetPosition(View);
                var offset = wireControl.Offset;
                double x = inControl.X + offset.X;
                double y = inControl.Y + offset.Y;
                return wire.Segments
                    .Select(segment => new { Segment = segment, Distance = DistanceToSegment(x, y, segment) })
                    .Where(candidate => candidate.Distance <= NearSegmentDistance)
                    .OrderBy(candidate => candidate.Distance)
                    .Select(candidate => candidate.Segment)
                    .FirstOrDefault();
            }
        }

        private static double DistanceToSegment(double x, double y, WireSegment segment)
        {
            double x1 = segment.FirstJoint.X, y1 = segment.FirstJoint.Y, x2 = segment.SecondJoint.X, y2 = segment.SecondJoint.Y;
            double dx = x2 - x1, dy = y2 - y1;
            double lengthSquared = (dx * dx) + (dy * dy);
            double t = lengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, (((x - x1) * dx) + ((y - y1) * dy)) / lengthSquared));
            double px = x1 + (t * dx) - x, py = y1 + (t * dy) - y;
            return Math.Sqrt((px * px) + (py * py));
        }
    }

    public partial class PlacementViewModel
    {
        /// <summary>
        /// Inserts a node into a wire, in one user transaction: the factory makes the node, which goes into the wire's diagram
        /// at the position; the wire is replaced by a wire from its source to the node's first input and wires from the node's
        /// first output to each of the wire's sinks. The placement is then told as <see cref="Place"/> tells it.
        /// </summary>
        /// <param name="createElement">Makes the node (in the transaction).</param>
        /// <param name="segment">The segment of the wire the node goes into.</param>
        /// <param name="position">Where the node goes, or the invalid position to leave it where the factory put it.</param>
        public void InsertIntoWire(Func<Element> createElement, WireSegmentViewModel segment, UIPosition position)
        {
            var designer = Designer;
            var wire = segment?.Segment?.Wire;
            var diagram = wire?.GetFirstAncestorOfType<Diagram>();
            if (designer == null || diagram == null)
            {
                return;
            }
            var source = wire.ConnectedWireableTerminals.FirstOrDefault(terminal => terminal.Direction == Direction.Output);
            var sinks = wire.ConnectedWireableTerminals.Where(terminal => terminal.Direction == Direction.Input).ToList();
            Element element = null;
            diagram.TransactionManager.TransactUser("Insert into wire", () =>
            {
                element = createElement();
                var node = element as Node;
                if (node == null)
                {
                    return;
                }
                if (node.Owner != diagram)
                {
                    (node.Owner as Diagram)?.RemoveChild(node);
                    diagram.AddChild(node);
                }
                if (position != UIPosition.InvalidPosition)
                {
                    var point = position.GetPosition(designer.EditPanel);
                    node.Left = point.X;
                    node.Top = point.Y;
                }
                var terminals = node.Components.OfType<NodeTerminal>().ToList();
                var input = terminals.FirstOrDefault(terminal => terminal.Direction == Direction.Input);
                var output = terminals.FirstOrDefault(terminal => terminal.Direction == Direction.Output);
                if (input == null && output == null)
                {
                    return;
                }
                diagram.RemoveWire(wire);
                if (source != null && input != null)
                {
                    diagram.WireBetween(source, input);
                }
                if (output != null)
                {
                    foreach (var sink in sinks)
                    {
                        diagram.WireBetween(output, sink);
                    }
                }
            });
            if (element != null)
            {
                FirePlacementRelease(designer, PlacementStatus.Placed, new[] { element }, false);
            }
        }
    }
}
