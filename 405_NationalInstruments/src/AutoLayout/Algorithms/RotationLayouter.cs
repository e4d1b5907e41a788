using NationalInstruments.Core;

// Written new (no part held it): the layout stage that turns a graph a quarter or three quarters round, so that a
// layouter that lays out left to right lays out top to bottom between two turns (the hierarchy viewer's stages).
namespace NationalInstruments.AutoLayout.Algorithms
{
    /// <summary>The angle a <see cref="RotationLayouter"/> turns a graph by.</summary>
    public enum RotationAngle
    {
        /// <summary>A quarter turn: a point (x, y) goes to (y, -x).</summary>
        Degree90,

        /// <summary>Three quarter turns, the inverse of <see cref="Degree90"/>: a point (x, y) goes to (-y, x).</summary>
        Degree270,
    }

    /// <summary>
    /// Turns the nodes and bend points of a graph about the origin.
    /// </summary>
    public class RotationLayouter : AutoLayouterBase
    {
        /// <summary>Initializes a new instance of the <see cref="RotationLayouter"/> class.</summary>
        /// <param name="angle">The angle the graph is turned by.</param>
        public RotationLayouter(RotationAngle angle)
        {
            Angle = angle;
        }

        /// <summary>Gets the angle the graph is turned by.</summary>
        public RotationAngle Angle { get; }

        /// <inheritdoc />
        public override IAutoLayouterOptions DefaultOptions => null;

        /// <inheritdoc />
        public override LayoutAlgorithmResult LayoutGraph()
        {
            foreach (var node in Graph.Nodes)
            {
                var b = node.Bounds;
                node.Bounds = Angle == RotationAngle.Degree90
                    ? new SMRect(b.Y, -b.X - b.Width, b.Height, b.Width)
                    : new SMRect(-b.Y - b.Height, b.X, b.Height, b.Width);
            }
            foreach (var edge in Graph.Edges)
            {
                foreach (var bendPoint in (edge as TerminalEdge)?.BendPoints ?? new BendPoint[0])
                {
                    var p = bendPoint.Location;
                    bendPoint.Location = Angle == RotationAngle.Degree90 ? new SMPoint(p.Y, -p.X) : new SMPoint(-p.Y, p.X);
                }
            }
            return LayoutAlgorithmResult.Success;
        }
    }
}
