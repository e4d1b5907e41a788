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
