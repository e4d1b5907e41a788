using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Placing nodes on a diagram: finding room for a node, and putting a node beside another's terminal, wired to it.
    /// Written new: declared in no part of this generation (094's IViewDiagramHelpers.FindOpenSpace is the older
    /// generation's copy of the search, on its own diagram model); 309's data accessors and constants call it.
    /// </summary>
    public static class DiagramHelpers
    {
        /// <summary>How far each step of the search moves the candidate place (two grid units).</summary>
        private const float SearchStep = 14f;

        /// <summary>The room left between an element placed beside a terminal and the terminal.</summary>
        private const float AlignmentGap = 14f;

        /// <summary>
        /// Looks for a place on the diagram where a node fits without overlapping another element, starting at the
        /// node's own place and going round it in a widening spiral; the place must lie on the sides given (a side that
        /// is not given keeps the place from moving that way; with none given, any place will do).
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="element">The node to find room for (it does not count as an obstacle).</param>
        /// <param name="toLook">The sides to look on.</param>
        /// <returns>The top left corner of the place found.</returns>
        public static SMPoint FindOpenSpace(this Diagram diagram, Node element, RelativeLocation toLook)
        {
            var start = element.Bounds;
            var location = start;
            var obstacles = diagram.Components.OfType<IViewElement>()
                .Where(other => !ReferenceEquals(other, element))
                .Select(other => other.Bounds)
                .ToList();
            bool left = (toLook & RelativeLocation.Left) != 0;
            bool right = (toLook & RelativeLocation.Right) != 0;
            bool above = (toLook & RelativeLocation.Above) != 0;
            bool below = (toLook & RelativeLocation.Below) != 0;

            // The spiral starts upward when Above is asked for, else downward, else left, else right; its legs grow
            // by one step after every two turns (1, 1, 2, 2, 3, 3 ...).
            var direction = above ? RelativeLocation.Above : below ? RelativeLocation.Below : left ? RelativeLocation.Left : RelativeLocation.Right;
            int legLength = 1;
            int stepsInLeg = 0;
            int turns = 0;
            while (true)
            {
                bool inSearchArea = !(left || right || above || below)
                    || ((left || location.X >= start.X)
                    && (right || location.X <= start.X)
                    && (above || location.Y >= start.Y)
                    && (below || location.Y <= start.Y));
                if (inSearchArea && !obstacles.Any(bounds => bounds.Overlaps(location)))
                {
                    return new SMPoint(location.X, location.Y);
                }

                stepsInLeg++;
                bool turn = stepsInLeg == legLength;
                if (turn)
                {
                    stepsInLeg = 0;
                    turns++;
                    if (turns == 2)
                    {
                        legLength++;
                        turns = 0;
                    }
                }

                // The spiral turns Left, Above, Right, Below.
                switch (direction)
                {
                    case RelativeLocation.Left:
                        location = new SMRect(location.X - SearchStep, location.Y, location.Width, location.Height);
                        direction = turn ? RelativeLocation.Above : direction;
                        break;
                    case RelativeLocation.Above:
                        location = new SMRect(location.X, location.Y - SearchStep, location.Width, location.Height);
                        direction = turn ? RelativeLocation.Right : direction;
                        break;
                    case RelativeLocation.Right:
                        location = new SMRect(location.X + SearchStep, location.Y, location.Width, location.Height);
                        direction = turn ? RelativeLocation.Below : direction;
                        break;
                    default:
                        location = new SMRect(location.X, location.Y + SearchStep, location.Width, location.Height);
                        direction = turn ? RelativeLocation.Left : direction;
                        break;
                }
            }
        }

        /// <summary>
        /// Places the node of a terminal beside another terminal, on the side given, with the two terminals' hotspots
        /// level, and wires the two terminals when they are not wired to each other yet.
        /// </summary>
        /// <param name="diagram">The diagram of both nodes.</param>
        /// <param name="anchor">The terminal that stays where it is.</param>
        /// <param name="moving">The terminal whose node is placed.</param>
        /// <param name="location">The side of <paramref name="anchor"/> the node of <paramref name="moving"/> goes on (Middle: right of it, the
        /// node's middle level with it).</param>
        /// <returns>The wire between the terminals.</returns>
        public static Wire WireBetweenAndAlign(this Diagram diagram, WireableTerminal anchor, WireableTerminal moving, RelativeLocation location)
        {
            if (moving.Owner is Node node)
            {
                var anchorPoint = anchor.TransformActualHotspot(diagram);
                var bounds = node.Bounds;
                var top = location == RelativeLocation.Middle ? anchorPoint.Y - bounds.Height / 2 : anchorPoint.Y - moving.Hotspot.Y;
                var leftEdge = (location & RelativeLocation.Left) != 0
                    ? anchorPoint.X - AlignmentGap - bounds.Width
                    : anchorPoint.X + AlignmentGap;
                node.Bounds = new SMRect(leftEdge, top, bounds.Width, bounds.Height);
            }
            if (moving.GetOppositeTerminal() == anchor)
            {
                return moving.ConnectedWire;
            }
            var source = moving.Direction == Direction.Output ? moving : anchor;
            var destination = ReferenceEquals(source, moving) ? anchor : moving;
            return diagram.WireBetween(source, destination);
        }
    }
}
