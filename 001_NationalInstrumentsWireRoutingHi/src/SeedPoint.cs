using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    /// <summary>
    /// A candidate goal point. It is a struct, so copies taken from a list are independent, and
    /// changing a copy does not change the list entry.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    public struct SeedPoint
    {
        #region Public Properties

        /// <summary>
        /// Gets the hint.
        /// </summary>
        internal LineListType Hint { get; set; }

        /// <summary>
        /// Gets the point.
        /// </summary>
        public Point Point { get; set; }

        /// <summary>
        /// Gets the location.
        /// </summary>
        internal PointLocation Location { get; set; }

        /// <summary>
        /// Gets the penalty.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        internal int Penalty { get; set; }

        #endregion

        #region Overridden methods
        #region Object

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        /// <exception cref="T:System.NullReferenceException">
        /// The <paramref name="obj"/> parameter is null.
        /// </exception>
        public override bool Equals(object obj)
        {
            // For a struct this is ValueType.Equals, which compares every field. Those fields are
            // the same four values the == operator checks.
            return base.Equals(obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #endregion

        #region Operators

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="a">A.</param>
        /// <param name="b">The b.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "a", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "b", Justification = "TODO")]
        public static bool operator ==(SeedPoint a, SeedPoint b)
        {
            // Two seed points are equal only when hint, point, penalty and location all match.
            return a.Hint == b.Hint && a.Point == b.Point && a.Penalty == b.Penalty && a.Location == b.Location;
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="a">A.</param>
        /// <param name="b">The b.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "a", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "b", Justification = "TODO")]
        public static bool operator !=(SeedPoint a, SeedPoint b)
        {
            return !(a == b);
        }
        #endregion
    }

    /// <summary>
    /// Holds a hot point and the candidate goal points. Sort orders those candidates for a given
    /// wire point.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    public class SeedPointInfo
    {
        internal const int MaxTypeOfLines = 4;

        Point _wirePoint;


        #region Constructor
        internal SeedPointInfo()
        {
            this.HotPoint = new Point();
            // The list starts empty. Sort on an empty list does nothing.
            this.SeedPoints = new List<SeedPoint>();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the hot point.
        /// </summary>
        internal Point HotPoint { get; set; }


        #endregion
        #region Utility Fields
        #region List of seed points

        internal List<SeedPoint> SeedPoints { get; set; }

        #endregion
        #endregion
        /// <summary>
        /// Sorts the specified wire point.
        /// </summary>
        /// <param name="wirePoint">The wire point.</param>
        internal void Sort(Point wirePoint)
        {
            // The comparison delegate reads the wire point from this field, so it must be stored
            // before sorting starts.
            this._wirePoint = wirePoint;
            this.SeedPoints.Sort(this.ComparePoints);
        }

        /// <summary>
        /// Compares the points according to points order.
        /// </summary>
        /// <param name="p1">The p1.</param>
        /// <param name="p2">The p2.</param>
        /// <returns></returns>
        int ComparePoints(SeedPoint p1, SeedPoint p2)
        {
            // Points with different hints are ordered by hint alone: SourceVertical or
            // DestinationVertical comes first, and any other pair ties. Points with the same hint
            // are ordered by their distance to the wire point.
            if (p1.Hint != p2.Hint &&
                (p1.Hint != LineListType.InvalidDirection ||
                 p2.Hint != LineListType.InvalidDirection))
            {
                if ((p1.Hint == LineListType.SourceVertical ||
                     p1.Hint == LineListType.DestinationVertical) &&
                    p2.Hint != LineListType.SourceVertical &&
                    p2.Hint != LineListType.DestinationVertical)
                {
                    return -1;
                }
                if ((p2.Hint == LineListType.SourceVertical ||
                     p2.Hint == LineListType.DestinationVertical) &&
                    p1.Hint != LineListType.SourceVertical &&
                    p1.Hint != LineListType.DestinationVertical)
                {
                    return 1;
                }
                return 0;
            }
            else
            {
                // Squared distances are compared, with no square root, because squaring keeps the
                // order of non-negative distances. For wire point (0,0), p1 = (3,4) gives 25 and
                // p2 = (0,6) gives 36, so p1 sorts first.
                var d1 = (p1.Point.X - this._wirePoint.X) * (p1.Point.X - this._wirePoint.X) +
                         (p1.Point.Y - this._wirePoint.Y) * (p1.Point.Y - this._wirePoint.Y);
                var d2 = (p2.Point.X - this._wirePoint.X) * (p2.Point.X - this._wirePoint.X) +
                         (p2.Point.Y - this._wirePoint.Y) * (p2.Point.Y - this._wirePoint.Y);

                var diff = d1 - d2;
                if (diff < 0.0)
                {
                    return -1;
                }
                if (diff > 0.0)
                {
                    return 1;
                }
                else
                {
                    // Points at equal squared distance tie, and List.Sort may then leave them in
                    // either order.
                    return 0;
                }
            }
        }
    }
}
