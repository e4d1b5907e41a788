using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Defines a structure for holding border node geometry.
    /// </summary>
    public struct BorderNodeGeometry
    {
        private Rect _bounds;
        private BorderNodeDocking _docking;

        /// <summary>   Initializes a new instance of the <see cref="BorderNodeGeometry"/> struct. </summary>
        ///
        /// <param name="bounds">   The bounds. </param>
        /// <param name="docking">  The docking. </param>
        public BorderNodeGeometry(Rect bounds, BorderNodeDocking docking)
        {
            _bounds = bounds;
            _docking = docking;
        }

        /// <summary>
        /// Gets the bounds of the geometry.
        /// </summary>
        public Rect Bounds
        {
            get { return _bounds; }
        }

        /// <summary>
        /// Gets the docking of the geometry.
        /// </summary>
        public BorderNodeDocking Docking
        {
            get { return _docking; }
        }

        /// <summary>
        /// Determines whether the provided object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>True if the objects are equivalent, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (obj is BorderNodeGeometry)
            {
                BorderNodeGeometry rhs = (BorderNodeGeometry)obj;
                // Equality needs both parts: the same rectangle docked on a different side counts
                // as a different geometry.
                return (rhs.Bounds == Bounds) && (rhs.Docking == Docking);
            }
            // Any other type falls through to the boxed value-type comparison, which yields false
            // for a non-geometry object or null.
            return base.Equals(obj);
        }

        /// <summary>
        /// Determines whether two BorderNodeGeometry are different.
        /// </summary>
        /// <param name="lhs">Left BorderNodeGeometry.</param>
        /// <param name="rhs">Right BorderNodeGeometry.</param>
        /// <returns>True if the objects are different, false otherwise.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator !=(BorderNodeGeometry lhs, BorderNodeGeometry rhs)
        {
            // Inequality is defined as the negation of Equals, so the two operators can never
            // disagree.
            return !lhs.Equals(rhs);
        }

        /// <summary>
        /// Determines whether two BorderNodeGeometry are the same.
        /// </summary>
        /// <param name="lhs">Left BorderNodeGeometry.</param>
        /// <param name="rhs">Right BorderNodeGeometry.</param>
        /// <returns>True if the objects are the same, false otherwise.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator ==(BorderNodeGeometry lhs, BorderNodeGeometry rhs)
        {
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // Only the bounds feed the hash, so two geometries with equal bounds but different
            // docking share a hash; that stays consistent with Equals, which also needs the bounds
            // to match.
            return Bounds.GetHashCode();
        }
    }
}
