using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    /// <summary>
    /// A point the search can expand from, ranked against other escape points by Priority.
    /// </summary>
    [DebuggerDisplay("EscapePoint, Point = {Location}")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    public class EscapePoint : IComparable<EscapePoint>
    {
        /// <summary>
        /// location of escape point
        /// </summary>
        internal Point Location { get; private set; }

        internal SeedPointInfo Goals { get; private set; } // list of goals;

        internal LineListType LineListTypeToBeGenerated { get; private set; }

        internal int GeneratingLineIndex { get; private set; }
        #region Utility Fields
        internal double PathLength { get; private set; }

        internal int BendsCount { get; private set; }

        internal int CrossingCount { get; private set; }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        internal int Penalty { get; private set; }

        internal double Priority { get; private set; }

        internal double Weight { get; private set; }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="EscapePoint"/> class.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="goals">The goals.</param>
        /// <param name="sourceLineList">The source line list.</param>
        /// <param name="sourceLineIndex">Index of the source line.</param>
        /// <param name="pathLength">Length of the path.</param>
        /// <param name="bendsCount">The bends.</param>
        /// <param name="crossingCount">The crossings.</param>
        /// <param name="penalty">The penalty.</param>
        /// <param name="weight">Weight of the face from which this escape point was generated</param>
        /// <param name="autoRouter">router reference</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "penalty", Justification = "TODO")]
        internal EscapePoint(Point location, SeedPointInfo goals, LineListType sourceLineList, int sourceLineIndex,
            double pathLength, int bendsCount, int crossingCount, int penalty, double weight, HightowerRouter autoRouter)
        {
            this.Location = location;
            this.Goals = goals;
            this.LineListTypeToBeGenerated = sourceLineList;
            this.GeneratingLineIndex = sourceLineIndex;
            this.PathLength = pathLength;
            this.BendsCount = bendsCount;
            this.CrossingCount = crossingCount;
            this.Weight = weight;
            // Must run last, because the priority reads Location, Goals, PathLength, BendsCount,
            // CrossingCount and Weight. All of these must already be set.
            ComputePriority(autoRouter);
        }

        /// <summary>
        /// Computes the priority. Called only when there is any change in data members.
        /// </summary>
        internal void ComputePriority(HightowerRouter autoRouter)
        {
            // The path length so far plus Scorer's distance term from this location to the goals,
            // so a point far from its goals ranks lower even with a short path.
            var totalPathLength = this.PathLength + Scorer.DistanceScore(this.Location, this.Goals, autoRouter);
            // The score is negated, so a lower score gives a higher Priority. A score of 80 gives
            // -80, which ranks ahead of a score of 120, which gives -120. The bend count is passed
            // one higher than the stored value.
            Priority = -Scorer.GetScore(totalPathLength, this.BendsCount + 1, this.CrossingCount, this.Penalty, this.Weight, autoRouter, false);
        }

        /// <summary>
        /// Determines whether instances of this class equal another instance of this class.
        /// </summary>
        /// <param name="other">The other instance of this class to compare to.</param>
        /// <returns>
        ///     &gt;0 if this instance is greater than the specified other instance.
        ///     0 if this instance equals the specified other instance.
        ///    &lt;0 if this instance is less than the specified other instance.
        /// </returns>
        public int CompareTo(EscapePoint other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            // A higher Priority compares as smaller, so an ascending sort puts the best-scoring
            // point first. Equal priorities, under exact double equality, compare as 0.
            if (Priority != other.Priority)
            {
                return Priority > other.Priority ? -1 : 1;
            }
            return 0;
        }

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
            // For a class this is Object.Equals, which is reference identity. It agrees with the
            // == operator below.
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
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "b", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "a", Justification = "TODO")]
        public static bool operator ==(EscapePoint a, EscapePoint b)
        {
            // Compares identity, not priority. Two distinct points with the same Priority are not
            // == even though CompareTo returns 0 for them.
            return Object.ReferenceEquals(a, b);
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
        public static bool operator !=(EscapePoint a, EscapePoint b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Implements the operator &lt;.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator <(EscapePoint left, EscapePoint right)
        {
            // A null left operand throws NullReferenceException here. A null right operand throws
            // ArgumentNullException from CompareTo.
            if (left.CompareTo(right) < 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Implements the operator &gt;.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator >(EscapePoint left, EscapePoint right)
        {
            // Same null rules as the < operator: a null left throws NullReferenceException and a
            // null right throws ArgumentNullException.
            if (left.CompareTo(right) > 0)
            {
                return true;
            }
            return false;

        }
        #endregion


    }
}
