using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A point in the coordinates of a diagram.
    /// </summary>
    public struct DiagramPoint
    {
        /// <summary>Initializes a new instance of the <see cref="DiagramPoint"/> struct.</summary>
        /// <param name="diagram">The diagram whose coordinates the point is in.</param>
        /// <param name="point">The point.</param>
        public DiagramPoint(Diagram diagram, SMPoint point)
        {
            Diagram = diagram;
            Point = point;
        }

        /// <summary>Gets the diagram whose coordinates the point is in.</summary>
        public Diagram Diagram { get; }

        /// <summary>Gets the point.</summary>
        public SMPoint Point { get; }

        /// <summary>Answers whether two diagram points are the same point of the same diagram.</summary>
        public static bool operator ==(DiagramPoint left, DiagramPoint right) => left.Diagram == right.Diagram && left.Point.Equals(right.Point);

        /// <summary>Answers whether two diagram points differ in their diagram or their point.</summary>
        public static bool operator !=(DiagramPoint left, DiagramPoint right) => !(left == right);

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is DiagramPoint other && this == other;

        /// <inheritdoc />
        public override int GetHashCode() => ((Diagram?.GetHashCode() ?? 0) * 397) ^ Point.GetHashCode();

        /// <summary>
        /// Gets the same place in the coordinates of another diagram: through the bounds of the diagrams and of the
        /// view elements that hold them (a diagram that is no view element lies at the origin of its holder).
        /// </summary>
        public DiagramPoint TransformTo(Diagram otherDiagram)
        {
            if (otherDiagram == Diagram)
            {
                return this;
            }
            var from = FindViewElement(Diagram);
            var to = FindViewElement(otherDiagram);
            var rect = from.TransformRect(new SMRect(Point.X, Point.Y, 0, 0), to);
            return new DiagramPoint(otherDiagram, new SMPoint(rect.X, rect.Y));
        }

        private static IViewElement FindViewElement(Element element)
        {
            return element?.GetFirstSelfAndAncestorOfType<IViewElement>();
        }
    }
}
