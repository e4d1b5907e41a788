using System.Diagnostics;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// A point with its absolute position and an associated diagram.
    /// </summary>
    [DebuggerDisplay("DiagramPoint, Point = {Point}")]
    public struct DiagramPoint : System.IEquatable<DiagramPoint>
    {
        /// <summary>
        /// The coordinates in _point are relative to _diagram; equality needs both to agree.
        /// </summary>
        private Diagram _diagram;
        private Point _point;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramPoint"/> structure.
        /// </summary>
        /// <param name="d">The diagram.</param>
        /// <param name="p">The point.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public DiagramPoint(Diagram d, Point p)
        {
            _diagram = d;
            _point = p;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramPoint"/> structure.
        /// </summary>
        /// <param name="d">The diagram.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        public DiagramPoint(Diagram d, double x, double y)
        {
            _diagram = d;
            _point = new Point(x, y);
        }

        /// <summary>
        /// Gets the diagram.
        /// </summary>
        public Diagram Diagram
        {
            get { return _diagram; }
        }

        /// <summary>
        /// Gets the point.
        /// </summary>
        public Point Point
        {
            get { return _point; }
        }

        /// <summary>
        /// Checks this point falls within the bounds of its diagram.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "InBounds", Justification = "TODO")]
        public bool InBounds
        {
            get { return _diagram.Contains(_point); }
        }

        /// <summary>
        /// Checks and if it is in bounds, returns the descendant diagram that this point lies within.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "InBounds", Justification = "TODO")]
        public bool InBoundsOfVisibleDiagramDescendant
        {
            // True when PointToVisibleDiagram resolves to a diagram other than this point's own.
            get { return _diagram != _diagram.PointToVisibleDiagram(_point); }
        }

        /// <summary>
        /// If <see cref="InBounds"/> returns the visible diagram that the point lies within, otherwise
        /// it returns the diagram that this point lies within.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "InBounds", Justification = "TODO")]
        public Diagram InBoundsVisibleDiagram
        {
            get { return _diagram.PointToVisibleDiagram(_point); }
        }
        
        /// <summary>
        /// Transforms the point's coordinate space from the this points diagram to the other
        /// specified diagram.
        /// </summary>
        /// <param name="otherDiagram">To the diagram do this point's coordinates to.</param>
        /// <returns>The transformed point.</returns>
        public DiagramPoint TransformTo(Diagram otherDiagram)
        {
            // For the same diagram this point is returned unchanged and the coordinate transform
            // is skipped.
            if (otherDiagram == _diagram)
            {
                return this;
            }

            // The result carries the target diagram, so its coordinates are in that diagram's
            // space.
            return new DiagramPoint(otherDiagram, IViewElementHelper.TransformPoint(_diagram, _point, otherDiagram));
        }

        /// <summary>
        /// Checks if the object is a DiagramPoint and has the same value.
        /// </summary>
        /// <param name="obj">The given object.</param>
        /// <returns>If equal.</returns>
        public override bool Equals(object obj)
        {
            if (obj is DiagramPoint)
            {
                DiagramPoint other = (DiagramPoint)obj;
                // The diagram is compared with == and the coordinates exactly, with no tolerance,
                // so points that differ only by rounding after a transform compare unequal.
                return other._diagram == _diagram && other._point == _point;
            }

            // Any other type compares unequal through ValueType.Equals.
            return base.Equals(obj);
        }

        /// <summary>
        /// Calculates a hash code value for the point.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Casts to a real DiagramPoint and checks.
        /// </summary>
        /// <param name="other">The other DiagramPoint.</param>
        /// <returns>If equal.</returns>
        public bool Equals(DiagramPoint other)
        {
            return other._diagram == _diagram && other._point == _point;
        }
        
        /// <summary>
        /// Compares two instances of DiagramPoints.
        /// </summary>
        /// <param name="lhs">Left hand side of the comparison.</param>
        /// <param name="rhs">Right hand side of the comparison.</param>
        /// <returns>Result of comparison.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator ==(DiagramPoint lhs, DiagramPoint rhs)
        {
            // Both operators go through the typed Equals, which avoids boxing.
            return lhs.Equals(rhs);
        }
        
        /// <summary>
        /// Compares two instances of DiagramPoints.
        /// </summary>
        /// <param name="lhs">Left hand side of the comparison.</param>
        /// <param name="rhs">Right hand side of the comparison.</param>
        /// <returns>Result of comparison.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator !=(DiagramPoint lhs, DiagramPoint rhs)
        {
            return !lhs.Equals(rhs);
        }
    }
}
